-- One paper: 40 single-choice questions, four 五选四 questions of five blanks, one 五选二 question.
insert into jft_exam (Number, Time) values ('EX01', 90);
insert into jft_problemtype (Id, Name) values (1, '单选题'), (351, '五选四'), (352, '五选二');
with recursive n(i) as (select 1 union all select i + 1 from n where i < 40)
insert into jft_problem (id, examnumber, ProblemType, ResID, Answer, answer2, Score, F_Type, F_Context, F_Choice,
    F_TestAnswer, F_Explain, F_Analysis, F_ImageGuid, F_Guid)
select '1_EX01', 'EX01', 1, 1000 + i, 'key' || i, '', 1.5, '231', 'Question ' || i,
    'first|&|second|&|third|&|fourth', '', '', 'key' || i, 'img1' || i, 'g1' || i from n;
with recursive n(i) as (select 1 union all select i + 1 from n where i < 4)
insert into jft_problem (id, examnumber, ProblemType, ResID, Answer, answer2, Score, F_Type, F_Context, F_Choice,
    F_TestAnswer, F_Explain, F_Analysis, F_ImageGuid, F_Guid)
select '351_EX01', 'EX01', 351, 2000 + i, '', 'ant|bee|cat|dog|elk', 10, '321',
    'Text ' || i || ': %Path%\ one %Path%\ two %Path%\ three %Path%\ four %Path%\ five', '', '', '', '', 'img2' || i, 'g2' || i from n;
insert into jft_problem (id, examnumber, ProblemType, ResID, Answer, answer2, Score, F_Type, F_Context, F_Choice,
    F_TestAnswer, F_Explain, F_Analysis, F_ImageGuid, F_Guid)
values ('352_EX01', 'EX01', 352, 3001, '', 'fig|gum', 0, '353', 'Pick two: %Path%\ and %Path%\', '', '', '', '', 'img31', 'g31');

create table if not exists jft_problem (id TEXT, examnumber TEXT, ProblemType INTEGER, ResID INTEGER, Answer TEXT, answer2 TEXT,
    Score REAL, F_Type TEXT, F_Context TEXT, F_Choice TEXT, F_TestAnswer TEXT, F_Explain TEXT, F_Analysis TEXT,
    F_ImageGuid TEXT, F_Guid TEXT);
create table if not exists jft_exam (Number TEXT, Time INTEGER);
create table if not exists jft_problemtype (Id INTEGER, Name TEXT);
create table if not exists jft_match (ExamNumber TEXT, ProblemTypeId INTEGER, MatchExamNumber TEXT);
create table if not exists jft_record (ResId INTEGER, ExamId TEXT, AddTime TEXT, Totals INTEGER, IfRight INTEGER, Wrongs INTEGER);
create table if not exists jft_memory (ResId INTEGER, AddTime TEXT, MemoryStep INTEGER);
create table if not exists jft_examlog (ExamNumber TEXT, Name TEXT, ResIds TEXT, Answers TEXT, Score REAL, AddTime TEXT,
    IsSubmit INTEGER, ElapsedTime TEXT, TotalGoal INTEGER);
create table if not exists jft_note (ResId INTEGER, Content TEXT);

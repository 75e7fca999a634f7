/*
 * Checks how a paper is loaded into Common.UserAnswer and Common.TestAnswer: one answer slot per
 * blank, the keys, the per-question score, question images, narrowing by jft_match, skipping a
 * question whose key has the wrong number of parts, and splitting a terminal off the course sign.
 * Each test's trailing SQL statement changes the jft_problem or jft_match rows its check depends
 * on.
 */
using System.Linq;
using JFTUtility;
using Xunit;

namespace TelteVio.Tests
{
    /// <summary>The paper load: jft_match filter, jft_problem rows, keys and answer slots.</summary>
    public class PaperTests
    {
        [Fact]
        public void PaperLoadsKeysAndOneSlotPerBlank()
        {
            Ui.Run(delegate ()
            {
                Ui.OpenExam();
                // The 45 questions hold one slot for a single-choice question, five for
                // five-choose-four and two for five-choose-two.
                Assert.Equal(45, Common.UserAnswer.Count);
                Assert.Equal(new[] { 1, 5, 2 }, new[] { "1001", "2001", "3001" }.Select(id => Common.UserAnswer.Single(t => t.ResID == id).Answers.Length));
                // After the Answer column of 1001 is replaced, the key read for it must still be
                // key1, and the first question's score must be 1.5.
                Assert.Equal("key1", Common.TestAnswer.Single(t => t.ResID == "1001").Answers[0]);
                Assert.Equal(new[] { "ant", "bee", "cat", "dog", "elk" }, Common.TestAnswer.Single(t => t.ResID == "2001").Answers);
                Assert.Equal(1.5, Common.TestAnswer[0].Score);
            }, "update jft_problem set Answer = 'AkeyB1CD' where ResID = 1001");
        }

        [Fact]
        public void ChoiceQuestionImageLoadsFromItsPath()
        {
            Ui.Run(delegate ()
            {
                Common.CurrentCourse.Sign = "demo";
                System.Data.DataTable dt = new SystemHelpLibrary.BLL.JFT_Problem().GetProblemById("1001");
                // The image path is built from the base directory, Image, the course sign and the
                // file name, and the html must not contain img11.
                string html = new CreatePage().CreateBody(dt.Rows[0], 1, new[] { "" }, new[] { "A.png" });
                Assert.Contains("<img src='" + System.AppDomain.CurrentDomain.BaseDirectory + "Image/demo/A.png' />", html);
                Assert.DoesNotContain("img11", html);
            });
        }

        [Fact]
        public void MatchRowsNarrowThePaperToTheMatchedIds()
        {
            Ui.Run(delegate ()
            {
                Ui.OpenExam();
                // The match rows keep types 1 and 351 for EX01, while the row for type 352 has
                // ExamNumber OTHER, so the one type 352 question drops out and 44 of 45 remain.
                Assert.Equal(44, Common.UserAnswer.Count);
                Assert.DoesNotContain(Common.UserAnswer, t => t.ProblemTypeId == 352);
            }, "insert into jft_match values ('EX01', 1, 'EX01'), ('EX01', 351, 'EX01'), ('OTHER', 352, 'EX01')");
        }

        [Fact]
        public void FiveChooseFourKeyWithoutFivePartsIsReportedAndSkipped()
        {
            Ui.Run(delegate ()
            {
                Ui.OpenExam();
                // Cutting answer2 of 2001 to two parts makes its five-choose-four key invalid: a
                // message names the question, it is left out of both lists, and the two lists keep
                // the same length.
                Assert.Contains("提示|题目的选项有误！2001", Ui.Dialogs);
                Assert.DoesNotContain(Common.UserAnswer, t => t.ResID == "2001");
                Assert.Equal(Common.UserAnswer.Count, Common.TestAnswer.Count);
            }, "update jft_problem set answer2 = 'ant|bee' where ResID = 2001");
        }

        [Fact]
        public void TerminalInTheSignIsSplitOffAndHidesTheNotes()
        {
            Ui.Run(delegate ()
            {
                // A sign of demo|7 is split into the course sign demo and terminal 7, and with
                // that terminal pcAnSave is hidden; a part that is not a number, such as x, leaves
                // iTerminal at -1.
                ChoiceFrm frm = new ChoiceFrm("EX01", "demo|7", true, "", null);
                frm.Show();
                Assert.Equal(7, Common.iTerminal);
                Assert.Equal("demo", Common.CurrentCourse.Sign);
                Assert.False(Ui.Get<System.Windows.Forms.PictureBox>(frm, "pcAnSave").Visible);
                frm.Close();
                new ChoiceFrm("EX01", "demo|x", true, "", null).Dispose();
                Assert.Equal(-1, Common.iTerminal);
            });
        }
    }
}

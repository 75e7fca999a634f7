/*
 * Covers the end of an exam: the countdown on the timer tick, submitting into ExamRerultFrm, the
 * per-question grading shown there, and the jft_examlog row written on the final submit. Submit
 * confirms every dialog with OK and returns the single result form, while Answer writes answers
 * straight into Common.UserAnswer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JFTUtility;
using Xunit;

namespace TelteVio.Tests
{
    /// <summary>Countdown, grading on the result screen and the exam log.</summary>
    public class EndingTests
    {
        private static ExamRerultFrm Submit(ChoiceFrm frm)
        {
            Ui.Answer = f => DialogResult.OK;
            Ui.Call(frm, "SubmitExam_Click", null, EventArgs.Empty);
            return Application.OpenForms.OfType<ExamRerultFrm>().Single();
        }

        private static void Answer(string resId, params string[] answers)
        {
            TiMuInfo ti = Common.UserAnswer.Single(t => t.ResID == resId);
            for (int i = 0; i < answers.Length; i++)
            {
                ti.Answers[i] = answers[i];
                // An empty string marks that blank unanswered; blanks beyond the given answers
                // keep their current state.
                ti.isAnswered[i] = answers[i].Length > 0;
            }
        }

        [Fact]
        public void CountdownWarnsAtFiveMinutesAndSubmitsAtZero()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                // From 302 seconds, the first tick leaves 301, shown as 5 minutes and 1 second
                // with no dialog yet; the second tick brings it to 300 and the five-minute warning
                // appears.
                Common.TestTimeleft = 302;
                Ui.Call(frm, "myTimer_Tick", null, EventArgs.Empty);
                Assert.Equal("5: 1", Ui.Get<Label>(frm, "label8").Text);
                Assert.Empty(Ui.Dialogs);
                Ui.Call(frm, "myTimer_Tick", null, EventArgs.Empty);
                Assert.Equal(new[] { "错误消息|剩余时间还有5分钟，请抓紧时间" }, Ui.Dialogs);
                // With one second left, the next tick runs the time out, so the exam form must end
                // up disposed and exactly one result form open.
                Common.TestTimeleft = 1;
                // Once the time has run out, Cancel on the confirmation submits all the same.
                Ui.Answer = f => DialogResult.Cancel;
                Ui.Call(frm, "myTimer_Tick", null, EventArgs.Empty);
                Assert.True(frm.IsDisposed);
                Assert.Single(Application.OpenForms.OfType<ExamRerultFrm>());
            });
        }

        [Fact]
        public void ResultScreenGradesEachTypeAndTotals()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                // 1001 gets its key, 1002 the same text, which item 1 shows as wrong; 2001 has
                // three of five blanks filled, BEE in capitals, 2002 matches its whole key, and
                // 3001 has one wrong blank.
                Answer("1001", "key1");
                Answer("1002", "key1");
                Answer("2001", "ant", "BEE", "cow", "", "");
                Answer("2002", "ant", "bee", "cat", "dog", "elk");
                Answer("3001", "pear", "");
                ExamRerultFrm result = Submit(frm);
                ListView list = Ui.Get<ListView>(result, "lvResultAnswer");
                // All 45 questions are listed, in paper order: index 40 is 2001, index 41 is 2002
                // and index 44 is the five-choose-two question 3001.
                Assert.Equal(45, list.Items.Count);
                Assert.Equal(System.Drawing.Color.Blue, list.Items[0].ForeColor);
                Assert.Equal(System.Drawing.Color.Red, list.Items[1].ForeColor);
                Assert.Equal(System.Drawing.Color.Red, list.Items[40].ForeColor);
                Assert.Equal("4", list.Items[40].SubItems[list.Items[40].SubItems.Count - 1].Text);
                Assert.Equal(System.Drawing.Color.Blue, list.Items[41].ForeColor);
                Assert.Equal("10", list.Items[41].SubItems[list.Items[41].SubItems.Count - 1].Text);
                Assert.Equal("0", list.Items[44].SubItems[list.Items[44].SubItems.Count - 1].Text);
                // The total is the sum of the last-column scores: 1.5 for 1001, 4 for 2001, 10 for
                // 2002 and 0 for 3001 make 15.5.
                Assert.Equal(15.5f, Ui.Get<float>(result, "ExamScore"));
                Assert.Equal("370215.53236", Ui.Get<Label>(result, "lblScoreMessage").Text);
                Assert.NotNull(Ui.Get<WebBrowser>(result, "webTestAnswer").Document);
                Assert.NotNull(Ui.Get<WebBrowser>(result, "webResultAnswer").Document);
            });
        }

        [Fact]
        public void SubmitPictureWritesTheExamLogAndCloses()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                Answer("1001", "key1");
                ExamRerultFrm result = Submit(frm);
                Ui.Call(result, "btnSubmit_Click", null, EventArgs.Empty);
                Assert.True(result.IsDisposed);
                // Exactly one log row is expected, with score 1.5 from the one correct answer to
                // 1001 and the submit flag stored as 1.
                Assert.Equal(1L, Ui.Scalar("select count(*) from jft_examlog"));
                Assert.Equal("EX01|1.5|1|100", Ui.Scalar("select ExamNumber || '|' || Score || '|' || IsSubmit || '|' || TotalGoal from jft_examlog"));
                // ResIds and Answers are each one string, checked only at the start: the paper's
                // first question ids and the single answer given.
                Assert.StartsWith("10014741002474", (string)Ui.Scalar("select ResIds from jft_examlog"));
                Assert.StartsWith("key1474474", (string)Ui.Scalar("select Answers from jft_examlog"));
            });
        }
    }
}

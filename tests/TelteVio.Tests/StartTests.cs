/*
 * Tests that start the application through its real entry point with exam arguments and check the
 * first exam screen it shows. Each test body runs inside Ui.Run, so it gets a fresh database and
 * the shared WinForms thread. Start polls for the screen with a timer, because the entry point
 * does not return until every form is closed. The check callback inspects the screen and must then
 * close it, or close whatever follows it, so that Start can return.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JFTUtility;
using Xunit;

namespace TelteVio.Tests
{
    public class StartTests
    {
        /// <summary>Runs Program.Main with the arguments; check is called once the first screen is open.</summary>
        private static void Start(string[] args, Action<Form> check)
        {
            // This WinForms timer can only tick while the entry point pumps messages on this
            // thread; it checks for a visible ChoiceFrm every 100 ms.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += delegate
            {
                Form frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ChoiceFrm && f.Visible);
                if (frm != null)
                {
                    // The timer is stopped before check runs, so a check that opens dialogs and
                    // pumps messages is not entered a second time.
                    timer.Stop();
                    check(frm);
                }
            };
            timer.Start();
            // This call blocks until the entry point returns, which happens once the forms opened
            // by check are closed.
            typeof(ChoiceFrm).Assembly.EntryPoint.Invoke(null, new object[] { args });
            timer.Dispose();
        }

        [Fact]
        public void PlainExamShowsTheSampleAndEndsWithTheResultScreen()
        {
            Ui.Run(delegate ()
            {
                bool resultStayed = false;
                Start(new[] { "EX01", "demo" }, delegate (Form exam)
                {
                    // The sample paper is expected to fill panel6 with 40 child controls.
                    Assert.Equal(40, Ui.Get<Panel>(exam, "panel6").Controls.Count);
                    Assert.False(Ui.Get<Panel>(exam, "panel7").Visible);
                    // The check allows up to 10 of the 7200 units to pass between opening the
                    // screen and the timer tick.
                    Assert.True(Common.TestTimeleft > 7190 && Common.TestTimeleft <= 7200);
                    // Every confirmation shown during the submit is answered OK.
                    Ui.Answer = f => DialogResult.OK;
                    Ui.Call(exam, "SubmitExam_Click", null, null);
                    // After 300 ms the result screen should be the only open form and the exam
                    // form disposed; closing the result lets Start return.
                    Timer later = new Timer() { Interval = 300 };
                    later.Tick += delegate
                    {
                        later.Stop();
                        Form result = Application.OpenForms.Cast<Form>().Single();
                        resultStayed = result is ExamRerultFrm && exam.IsDisposed;
                        result.Close();
                    };
                    later.Start();
                });
                Assert.True(resultStayed);
                Assert.Empty(Application.OpenForms.Cast<Form>());
            });
        }

        [Fact]
        public void PracticeShowsItsToolsAndTakesTheTimeFromTheExam()
        {
            Ui.Run(delegate ()
            {
                Start(new[] { "EX01", "demo", "practice" }, delegate (Form exam)
                {
                    Assert.Equal(40, Ui.Get<Panel>(exam, "panel6").Controls.Count);
                    Assert.True(Ui.Get<Panel>(exam, "panel7").Visible);
                    Assert.True(Ui.Get<PictureBox>(exam, "pcAnSave").Visible);
                    // 2700 is 45 × 60, which follows from the Time = 45 that the extra SQL sets.
                    Assert.True(Common.TestTimeleft > 2690 && Common.TestTimeleft <= 2700);
                    Common.TestTimeleft = 61;
                    Ui.Call(exam, "practiceTimer_Tick", null, EventArgs.Empty);
                    // With 61 left, one tick of the practice timer is expected to show "1: 0".
                    Assert.Equal("1: 0", Ui.Get<Label>(exam, "label8").Text);
                    exam.Close();
                });
            }, "update jft_exam set Time = 45");
        }
    }
}

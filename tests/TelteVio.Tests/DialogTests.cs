/*
 * Opens an exam or practice ChoiceFrm and triggers the handlers named SaveProgress_Click,
 * SubmitExam_Click, Notes_Click, NextProblem_Click and Video_Click to check what each dialog
 * shows: the progress counts per question type, the exam surviving a cancelled submit, notes kept
 * separately per question, and the video player or the no-video message.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JFTUtility;
using Xunit;

namespace TelteVio.Tests
{
    /// <summary>The progress, submit confirmation, notes and video dialogs opened by the exam screen.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Joins the text of the visible top-level controls with semicolons, so a hidden control
        /// such as the OK button of a progress-only dialog leaves nothing in the result.
        /// </summary>
        private static string Texts(Form frm)
        {
            return string.Join(";", frm.Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Text));
        }

        [Fact]
        public void ProgressCountsAnsweredBlanksPerType()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                // The sample paper has 40 one-blank single-choice questions at indexes 0 to 39, so
                // filling indexes 0 and 3 gives 2/40; index 41 is the second five-choose-four
                // question, and its fifth blank gives 1/20 for that type.
                Common.UserAnswer[0].isAnswered[0] = true;
                Common.UserAnswer[3].isAnswered[0] = true;
                Common.UserAnswer[41].isAnswered[4] = true;
                string shown = null;
                Ui.Answer = f => { shown = Texts(f); return DialogResult.Cancel; };
                Ui.Call(frm, "SaveProgress_Click", null, EventArgs.Empty);
                Assert.Contains("单选题：2/40", shown);
                Assert.Contains("五选四：1/20", shown);
                Assert.Contains("五选二：0/2", shown);
                // No text may contain 确定, which rules out both the confirmation heading and a
                // visible OK button, so the handler must open the progress-only layout.
                Assert.DoesNotContain("确定", shown);
            });
        }

        [Fact]
        public void CancelOnTheSubmitConfirmationKeepsTheExam()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                Ui.Call(frm, "SubmitExam_Click", null, EventArgs.Empty);
                // Exactly one dialog is expected; afterwards the exam form must still be open,
                // with its timer running and no result window created.
                Assert.Single(Ui.Dialogs);
                Assert.False(frm.IsDisposed);
                Assert.True(Ui.Get<Timer>(frm, "myTimer").Enabled);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ExamRerultFrm);
            });
        }

        [Fact]
        public void NoteIsSavedForItsQuestionOnly()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenPractice();
                string shown = null;
                Ui.Answer = delegate (Form f)
                {
                    // The first pass types a note and clicks OK; the second pass only reads
                    // txtContent back, so it shows what the first pass saved for the same
                    // question.
                    f.Controls["txtContent"].Text = "remember this";
                    ((Button)f.Controls["btnOK"]).PerformClick();
                    return DialogResult.OK;
                };
                Ui.Call(frm, "Notes_Click", null, EventArgs.Empty);
                Ui.Answer = f => { shown = f.Controls["txtContent"].Text; return DialogResult.Cancel; };
                Ui.Call(frm, "Notes_Click", null, EventArgs.Empty);
                Assert.Equal("remember this", shown);
                // After moving to the next question the note box must come back empty, showing the
                // note belongs to the question it was written for.
                Ui.Call(frm, "NextProblem_Click", null, EventArgs.Empty);
                Ui.Call(frm, "Notes_Click", null, EventArgs.Empty);
                Assert.Equal("", shown);
            });
        }

        [Fact]
        public void VideoShowsThePlayerOrNoVideo()
        {
            // The video folder lies under the run's base directory for the course sign demo; the
            // whole cache tree is deleted once the run finishes.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache", "packExam", "demo", "resources", "video");
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenPractice();
                Ui.Call(frm, "Video_Click", null, EventArgs.Empty);
                // Before any file exists, the only dialog text expected is the no-video message.
                Assert.Equal(new[] { "|无视频！！！" }, Ui.Dialogs);
                Directory.CreateDirectory(dir);
                // An empty file named 1001.mp4 is enough for the player form ProblemSyn to open,
                // with that file name as its visible text.
                File.WriteAllText(Path.Combine(dir, "1001.mp4"), "");
                string shown = null;
                Ui.Answer = f => { shown = f.GetType().Name + ":" + Texts(f); return DialogResult.Cancel; };
                Ui.Call(frm, "Video_Click", null, EventArgs.Empty);
                Assert.Equal("ProblemSyn:1001.mp4", shown);
            });
            Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache"), true);
        }
    }
}

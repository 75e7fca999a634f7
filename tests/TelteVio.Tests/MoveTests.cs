/*
 * Checks navigation in the sample exam paper, 40 single-choice questions followed by the
 * five-choose-four type 351 and the five-choose-two type 352, by triggering ChoiceFrm's click
 * handlers by name and reading currentNumber and currentProblemType. The assertions show panel6
 * holding one card per blank of the current type: 20 for type 351 and 2 for type 352.
 * currentNumber is the number of the current question's first blank, so type 351 questions start
 * at 41, 46, 51 and 56, and type 352 starts at 61.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelteVio.Tests
{
    /// <summary>Moving through the sample paper: cards, previous/next, type labels and the side bar.</summary>
    public class MoveTests
    {
        private static int Current(ChoiceFrm frm)
        {
            return Ui.Get<int>(frm, "currentNumber");
        }

        private static int Type(ChoiceFrm frm)
        {
            return Ui.Get<int>(frm, "currentProblemType");
        }

        private static void ClickCard(ChoiceFrm frm, string number)
        {
            // The card in panel6 whose SetText equals the number is passed as the sender; Single
            // throws if the current type has no such card.
            Ui.Call(frm, "Card_Click", Ui.Get<Panel>(frm, "panel6").Controls.Cast<BtnCard>().Single(c => c.SetText == number), EventArgs.Empty);
        }

        private static void ClickLabel(ChoiceFrm frm, string label)
        {
            // The label itself is the sender; in these tests label5 leads to single choice, label7
            // to type 351 and label13 to type 352.
            Ui.Call(frm, "ProblemTypeLabel_Click", Ui.Get<Label>(frm, label), EventArgs.Empty);
        }

        private static void Next(ChoiceFrm frm, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Ui.Call(frm, "NextProblem_Click", null, EventArgs.Empty);
            }
        }

        private static void Previous(ChoiceFrm frm)
        {
            Ui.Call(frm, "PreviousProblem_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void CardClickWritesThatQuestionsPage()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                WebBrowser browser = Ui.Get<WebBrowser>(frm, "webBrowser1");
                int completed = 0;
                // Counting DocumentCompleted shows the card click reloads the browser, and the
                // stored pageHtml must then appear in the rendered body.
                browser.DocumentCompleted += delegate { completed++; };
                ClickCard(frm, "5");
                Assert.Equal(5, Current(frm));
                Assert.True(completed > 0);
                Assert.Contains(Ui.Get<string>(frm, "pageHtml"), browser.Document.Body.OuterHtml);
                ClickLabel(frm, "label7");
                ClickCard(frm, "48");
                // Card 48 lies in the question whose blanks are numbered 46 to 50, so
                // currentNumber becomes 46, not 48.
                Assert.Equal(46, Current(frm));
            });
        }

        [Fact]
        public void NextAndPreviousStepWithinAType()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                // Previous on the first question stays at 1, and pictureBox1 shows the Default
                // cursor there, turning to Hand once a step back is possible.
                Previous(frm);
                Assert.Equal(1, Current(frm));
                Assert.Equal(Cursors.Default, Ui.Get<PictureBox>(frm, "pictureBox1").Cursor);
                Next(frm, 2);
                Assert.Equal(3, Current(frm));
                Assert.Equal(Cursors.Hand, Ui.Get<PictureBox>(frm, "pictureBox1").Cursor);
                Previous(frm);
                Assert.Equal(2, Current(frm));
                ClickLabel(frm, "label7");
                // In type 351 each question spans five numbers, so two Next steps from 41 reach 46
                // and then 51, and Previous from 51 returns to 46.
                Next(frm, 2);
                Assert.Equal(51, Current(frm));
                Previous(frm);
                Assert.Equal(46, Current(frm));
            });
        }

        [Fact]
        public void NextAndPreviousCrossBetweenTypes()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                // Forty Next steps from 1 run past the last single-choice question into type 351
                // at 41, and panel6 is rebuilt with that type's 20 cards.
                Next(frm, 40);
                Assert.Equal(351, Type(frm));
                Assert.Equal(41, Current(frm));
                Assert.Equal(20, Ui.Get<Panel>(frm, "panel6").Controls.Count);
                // Previous from the first question of a type crosses back to the last question of
                // the type before it, here 40.
                Previous(frm);
                Assert.Equal(1, Type(frm));
                Assert.Equal(40, Current(frm));
                // From 40, four steps go 41, 46, 51 and 56; one more crosses to type 352 at 61,
                // where panel6 holds two cards and pictureBox2 shows the Default cursor on the
                // paper's last question.
                Next(frm, 4);
                Assert.Equal(56, Current(frm));
                Next(frm, 1);
                Assert.Equal(352, Type(frm));
                Assert.Equal(61, Current(frm));
                Assert.Equal(2, Ui.Get<Panel>(frm, "panel6").Controls.Count);
                Assert.Equal(Cursors.Default, Ui.Get<PictureBox>(frm, "pictureBox2").Cursor);
                Previous(frm);
                Assert.Equal(351, Type(frm));
                Assert.Equal(56, Current(frm));
            });
        }

        [Fact]
        public void TypeLabelsComeBackToTheLastCardOfEachType()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                // Each type label returns to the question last visited in that type: 41 on first
                // entry into type 351, 7 back in single choice after card 7, and 51 after card 52
                // was clicked; the active label's BackColor is White.
                ClickCard(frm, "7");
                ClickLabel(frm, "label7");
                Assert.Equal(41, Current(frm));
                Assert.Equal(System.Drawing.Color.White, Ui.Get<Label>(frm, "label7").BackColor);
                ClickCard(frm, "52");
                ClickLabel(frm, "label13");
                Assert.Equal(61, Current(frm));
                ClickLabel(frm, "label5");
                Assert.Equal(7, Current(frm));
                ClickLabel(frm, "label7");
                Assert.Equal(51, Current(frm));
            });
        }

        [Fact]
        public void SideBarPictureHidesAndShowsTheTypePanel()
        {
            Ui.Run(delegate ()
            {
                ChoiceFrm frm = Ui.OpenExam();
                // Hiding panel2 moves pictureBox5 into panel9, so the toggle stays visible while
                // panel2's children are hidden; the second click shows panel2 and moves the toggle
                // back.
                PictureBox toggle = Ui.Get<PictureBox>(frm, "pictureBox5");
                Ui.Call(frm, "SideBarToggle_Click", toggle, EventArgs.Empty);
                Assert.False(Ui.Get<Panel>(frm, "panel2").Visible);
                Assert.Same(Ui.Get<Panel>(frm, "panel9"), toggle.Parent);
                Ui.Call(frm, "SideBarToggle_Click", toggle, EventArgs.Empty);
                Assert.True(Ui.Get<Panel>(frm, "panel2").Visible);
                Assert.Same(Ui.Get<Panel>(frm, "panel2"), toggle.Parent);
            });
        }
    }
}

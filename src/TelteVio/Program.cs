/*
 * Starts the exam or practice window from the command-line arguments and keeps the process running
 * until the last open form closes, not just the first one.
 */
using System;
using System.Windows.Forms;
using JFTUtility;

namespace TelteVio
{
    static class Program
    {
        /// <summary>
        /// TelteVio.exe EXAMNUMBER SIGN 做考试；TelteVio.exe EXAMNUMBER SIGN practice 做练习
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form frm;
            // Practice mode passes the exam number and sign straight to the ChoiceFrm constructor,
            // while exam mode stores them in Common first and uses the constructor with no
            // arguments; with fewer than two arguments, args[0] or args[1] throws
            // IndexOutOfRangeException.
            if (args.Length > 2 && args[2] == "practice")
            {
                frm = new ChoiceFrm(args[0], args[1], true, "", null);
            }
            else
            {
                Common.ExamNumber = args[0];
                Common.CurrentCourse.Sign = args[1];
                frm = new ChoiceFrm();
            }
            Application.Run(new LastFormContext(frm));
        }

        /// <summary>
        /// 交卷后考试窗口关闭而成绩窗口仍在，程序在最后一个窗口关闭时才结束
        /// </summary>
        private class LastFormContext : ApplicationContext
        {
            public LastFormContext(Form frm) : base(frm)
            {
            }

            protected override void OnMainFormClosed(object sender, EventArgs e)
            {
                // The closing form is skipped because it may still be listed in
                // Application.OpenForms; the first other form becomes MainForm, and its closing
                // calls this method again, so the loop only ends once no form remains.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm != sender)
                    {
                        MainForm = frm;
                        return;
                    }
                }
                base.OnMainFormClosed(sender, e);
            }
        }
    }
}

/*
 * Shows, for three question types, how many answer blanks in Common.UserAnswer are filled out of
 * how many exist. The same dialog is either a plain progress view or a submit confirmation; btnOK
 * and btnCancel carry DialogResult.OK and Cancel, so a modal caller gets the user's choice back.
 */
using System.Windows.Forms;
using JFTUtility;

namespace TelteVio
{
    /// <summary>
    /// 答题进度。mode 0 只显示进度；mode 1 为交卷确认，有确定和取消
    /// </summary>
    public class ProgressFrm : BaseFrm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSingleChoice;
        private System.Windows.Forms.Label lblFiveChooseFour;
        private System.Windows.Forms.Label lblFiveChooseTwo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public ProgressFrm(int mode)
        {
            InitializeComponent();
            // The three labels are matched by ProblemTypeId 1, 351 and 352; the counts are read
            // once at construction and do not update while the dialog is open.
            lblSingleChoice.Text = "单选题：" + CountAnswered(1);
            lblFiveChooseFour.Text = "五选四：" + CountAnswered(351);
            lblFiveChooseTwo.Text = "五选二：" + CountAnswered(352);
            // Any mode other than 0 keeps the designer layout: the confirmation heading and a
            // visible OK button.
            if (mode == 0)
            {
                this.Text = "答题进度";
                this.label1.Text = "已答 / 总数";
                this.btnOK.Visible = false;
                this.btnCancel.Text = "关闭";
            }
        }

        /// <summary>
        /// 该题型已答的空数和总空数，如 "3/40"
        /// </summary>
        private static string CountAnswered(int problemType)
        {
            int answered = 0;
            int total = 0;
            // Each question adds one to the total for every entry in its isAnswered array, so a
            // question with five blanks adds five; for example, a one-blank and a five-blank
            // question with two blanks filled give "2/6", and no questions of the type give "0/0".
            foreach (TiMuInfo ti in Common.UserAnswer.FindAll(delegate(TiMuInfo t) { return t.ProblemTypeId == problemType; }))
            {
                foreach (bool isAnswered in ti.isAnswered)
                {
                    total++;
                    if (isAnswered)
                    {
                        answered++;
                    }
                }
            }
            return answered + "/" + total;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblSingleChoice = new System.Windows.Forms.Label();
            this.lblFiveChooseFour = new System.Windows.Forms.Label();
            this.lblFiveChooseTwo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "确定交卷吗？（已答 / 总数）";
            // 
            // lblSingleChoice
            // 
            this.lblSingleChoice.Location = new System.Drawing.Point(20, 45);
            this.lblSingleChoice.Name = "lblSingleChoice";
            this.lblSingleChoice.Size = new System.Drawing.Size(240, 20);
            // 
            // lblFiveChooseFour
            // 
            this.lblFiveChooseFour.Location = new System.Drawing.Point(20, 70);
            this.lblFiveChooseFour.Name = "lblFiveChooseFour";
            this.lblFiveChooseFour.Size = new System.Drawing.Size(240, 20);
            // 
            // lblFiveChooseTwo
            // 
            this.lblFiveChooseTwo.Location = new System.Drawing.Point(20, 95);
            this.lblFiveChooseTwo.Name = "lblFiveChooseTwo";
            this.lblFiveChooseTwo.Size = new System.Drawing.Size(240, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(60, 130);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(150, 130);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // ProgressFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 171);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSingleChoice);
            this.Controls.Add(this.lblFiveChooseFour);
            this.Controls.Add(this.lblFiveChooseTwo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "交卷";
            this.ResumeLayout(false);
        }
    }
}

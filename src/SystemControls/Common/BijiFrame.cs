/*
 * Edits the note for one resource id. The constructor loads the stored text through
 * JFT_Note.GetContent, and 保存 writes the textbox back through JFT_Note.Save. Both buttons carry a
 * DialogResult, so a modal dialog closes after either one is clicked. Only 保存 saves; 取消 and Escape
 * (through CancelButton) close without writing.
 */
using System;
using System.Windows.Forms;

namespace SystemControls.Common
{
    /// <summary>
    /// 题目笔记，确定时保存
    /// </summary>
    public class BijiFrame : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtContent;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private string resId;

        public BijiFrame(string resId)
        {
            InitializeComponent();
            this.resId = resId;
            this.txtContent.Text = new SystemHelpLibrary.BLL.JFT_Note().GetContent(resId);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            new SystemHelpLibrary.BLL.JFT_Note().Save(resId, this.txtContent.Text);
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
            this.txtContent = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(12, 12);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContent.Size = new System.Drawing.Size(360, 200);
            this.txtContent.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "保存";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // BijiFrame
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 259);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BijiFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "笔记";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

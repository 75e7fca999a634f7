using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SystemHelpLibrary.Model;
using SystemHelpLibrary.BLL;
using JFTUtility;

namespace TelteVio
{
    public class ExamRerultFrm : BaseFrm
    {
        #region 全局变量声明
        float ExamScore = 0;
        System.Data.DataTable dt;
        byte Mark;
        string[] objStr;
        bool IsCloseMarqueePanel = false;
        string showStr = "";
        #endregion
        #region 控件声明
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picSubmit;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblScoreMessage;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.WebBrowser webResultAnswer;
        private System.Windows.Forms.WebBrowser webTestAnswer;
        private System.Windows.Forms.Label lblResultAnswer;
        private System.Windows.Forms.Label lblTestAnswer;
        private System.Windows.Forms.ListView lvResultAnswer;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.TabControl tabControl1;
        #endregion
        #region 窗体初始化
        public ExamRerultFrm(System.Data.DataTable dt)
        {
            showStr = StringLookup.Get(3148);
            InitializeComponent();
            this.dt = dt;
        }
        #endregion
        #region 事件声明
        #region 常规事件
        //窗体加载事件
        private void ExamRerultFrm_Load(object sender, EventArgs e)
        {
            JFTUtility.Hook.Instance().SetHook();
            webTestAnswer.Navigate(StringLookup.Get(18));
            webResultAnswer.Navigate(StringLookup.Get(18));
            // Both blank pages must have loaded before the first row's selection writes into them.
            while (webTestAnswer.ReadyState != WebBrowserReadyState.Complete || webResultAnswer.ReadyState != WebBrowserReadyState.Complete)
                Application.DoEvents();
            int type = -1;
            TiMuInfo obj = null;
            for (int i = 0; i < Common.UserAnswer.Count; i++)
            {
                ListViewItem item = new ListViewItem()
                {
                    UseItemStyleForSubItems = false
                };
                item.SubItems.Add((i + 1).ToString());
                var user = Common.UserAnswer[i];
                type = user.ProblemTypeId;
                // obj is null when no key has this ResID, and the member access below then throws
                // out of Load.
                obj = Common.TestAnswer.Find(o => o.ResID == user.ResID);
                // Items are graded only for type ids 1, 351 and 352. Any other id falls through
                // with no type, mark or score sub-items, though the row is still added and tagged.
                switch (type)
                {
                    case 1:
                        item.SubItems.Add(StringLookup.Get(734));
                        for (int r = 0; r < user.Answers.Length; r++)
                        {
                            // Every answer element is compared to the first key only. Each pass
                            // overwrites the row text and colour, so the last element decides the
                            // mark, and each matching element adds obj.Score again.
                            if (user.Answers[r] == obj.Answers[0])
                            {
                                item.SubItems.Add(StringLookup.Get(734));
                                item.Text = StringLookup.Get(3188);
                                item.ForeColor = Color.Blue;
                                ExamScore += (float)obj.Score;
                            }
                            else
                            {
                                item.SubItems.Add(StringLookup.Get(1298));
                                item.Text = StringLookup.Get(3194);
                                item.ForeColor = Color.Red;
                            }
                        }
                        item.SubItems.Add(obj.Answers[0]);
                        item.SubItems.Add(user.Answers[0]);
                        break;
                    case 351:
                        item.SubItems.Add(StringLookup.Get(3200));
                        int yesNum = 0;
                        int szScore = 0;
                        for (int r = 0; r < user.Answers.Length; r++)
                        {
                            // Both sides are lower-cased and stripped of the same two lookup
                            // strings before comparing, so the match ignores case and those
                            // characters.
                            string para1 = user.Answers[r].ToLower().Replace(StringLookup.Get(408), "").Replace(StringLookup.Get(426), "").ToLower();
                            // The key is indexed by the user's answer position, so the key needs
                            // at least as many entries as the user has answers.
                            string para2 = obj.Answers[r].ToLower().Replace(StringLookup.Get(408), "").Replace(StringLookup.Get(426), "").ToLower();
                            // A key may hold several accepted spellings split by one separator. A
                            // blank's answer matches if it equals any of them, and the break stops
                            // one blank scoring twice.
                            string[] para3 = para2.Split(new string[] { StringLookup.Get(3208) }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string stemp in para3)
                            {
                                if (para1 == stemp)
                                {
                                    yesNum++;
                                    // Each correct blank is worth a fixed 2 points, so three of
                                    // four blanks right gives 6.
                                    szScore += 2;
                                    break;
                                }
                            }
                        }
                        // The row is marked right only when every blank matched. Partial credit
                        // still counts toward the total either way.
                        if (yesNum == user.Answers.Length)
                        {
                            item.Text = StringLookup.Get(3188);
                            item.ForeColor = Color.Blue;
                        }
                        else
                        {
                            item.Text = StringLookup.Get(3194);
                            item.ForeColor = Color.Red;
                        }
                        ExamScore += szScore;
                        item.SubItems.Add(szScore.ToString());
                        break;
                    case 352:
                        item.SubItems.Add(StringLookup.Get(3216));
                        yesNum = 0;
                        float szScore2 = 0;
                        for (int r = 0; r < user.Answers.Length; r++)
                        {
                            string para1 = user.Answers[r].ToLower().Replace(StringLookup.Get(408), "").Replace(StringLookup.Get(426), "").ToLower();
                            string para2 = obj.Answers[r].ToLower().Replace(StringLookup.Get(408), "").Replace(StringLookup.Get(426), "").ToLower();
                            // For this type each key entry is "accepted forms" then a second
                            // separator then the blank's points. para3[1] must parse as a float,
                            // so an entry "a|b" plus separator plus "1.5" gives 1.5 for a match.
                            string[] para3 = para2.Split(new string[] { StringLookup.Get(3224) }, StringSplitOptions.RemoveEmptyEntries);
                            string[] para4 = para3[0].Split(new string[] { StringLookup.Get(3208) }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string stemp in para4)
                            {
                                if (para1 == stemp)
                                {
                                    yesNum++;
                                    szScore2 += Convert.ToSingle(para3[1]);
                                    break;
                                }
                            }
                        }
                        if (yesNum == user.Answers.Length)
                        {
                            item.Text = StringLookup.Get(3188);
                            item.ForeColor = Color.Blue;
                        }
                        else
                        {
                            item.Text = StringLookup.Get(3194);
                            item.ForeColor = Color.Red;
                        }
                        ExamScore += szScore2;
                        item.SubItems.Add(szScore2.ToString());
                        break;
                }
                item.Tag = user.ResID;
                lvResultAnswer.Items.Add(item);
            }
            // This throws when there are no user answers. Selecting the first row here raises the
            // selection event, which fills both browsers.
            lvResultAnswer.Items[0].Selected = true;
            // Appends to the designer's label text, so running Load twice would repeat the score.
            lblScoreMessage.Text += ExamScore.ToString() + StringLookup.Get(3236);
        }
        //窗体显示事件
        private void ExamRerultFrm_Shown(object sender, EventArgs e)
        {
        }
        #endregion
        #region 自定义事件
        //提交按钮
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            SystemHelpLibrary.Model.JFT_ExamLog log = new SystemHelpLibrary.Model.JFT_ExamLog();
            // Index 0 seeds both strings so the separator only goes between items. With no answers
            // this throws.
            string ResIDS = Common.UserAnswer[0].ResID;
            string AnswerS = string.Join("|", Common.UserAnswer[0].Answers);
            log.ExamNumber = Common.ExamNumber;
            for (int i = 1; i < Common.UserAnswer.Count; i++)
            {
                ResIDS += StringLookup.Get(474) + Common.UserAnswer[i].ResID;
                // The blanks of one item are joined by "|", as the keys in answer2 are.
                AnswerS += StringLookup.Get(474) + string.Join("|", Common.UserAnswer[i].Answers);
            }
            log.ResIds = ResIDS;
            log.Answers = AnswerS;
            log.Score = ExamScore;
            log.AddTime = DateTime.Now.ToString(StringLookup.Get(1042));
            log.IsSubmit = true;
            log.ElapsedTime = Common.TestTimeleft.ToString();
            // The total is fixed at 100 whatever the item scores add up to.
            log.TotalGoal = 100;
            SystemHelpLibrary.BLL.JFT_ExamLog bll = new SystemHelpLibrary.BLL.JFT_ExamLog();
            // A log entry with the same exam name is replaced rather than duplicated. log.Name is
            // never assigned here, so the lookup uses whatever default the model gives.
            if (bll.CheckExistByExamName(log.Name))
            {
                bll.DeleteByExamName(log.Name);
            }
            bll.Insert(log);
            // Closing fires FormClosed, which releases the hook set in Load.
            Close();
        }
        //结果列表选中事件
        private void lvResultAnswer_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Deselecting a row also raises this event, and nothing needs redrawing then.
            if (e.IsSelected == false)
            {
                return;
            }
            try
            {
                // The row filter is the lookup prefix plus the ResID as written. rows[0] throws if
                // nothing matches, and the empty catch below then leaves the browsers unchanged.
                System.Data.DataRow[] rows = dt.Select(StringLookup.Get(3242) + lvResultAnswer.SelectedItems[0].Tag.ToString());
                string index = lvResultAnswer.SelectedItems[0].SubItems[1].Text;
                var user = Common.UserAnswer.Find(o => o.ResID == lvResultAnswer.SelectedItems[0].Tag.ToString());
                string test = string.Empty;
                CreatePage crpage = new CreatePage();
                string str1 = crpage.CreateIsSubmit(Convert.ToInt32(index), user.ProblemTypeId, new string[] { rows[0][StringLookup.Get(3254)].ToString(), rows[0][StringLookup.Get(3268)].ToString() });
                if (user.ProblemTypeId != 1)
                {
                    // Numbering for the blanks depends on the type. Type 351 uses page 40 and step
                    // 5, with count set to the item number modulo 40. Type 352 uses page 60 and
                    // count 1. For item 3 of type 351, pstart is 11 and the first blank is
                    // numbered 11 + 40 = 51.
                    int page = user.ProblemTypeId == 351 ? 40 : 60;
                    int sy = user.ProblemTypeId == 351 ? 5 : 1;
                    // When the item number is a multiple of 40, count is 0 and pstart becomes -4.
                    int count = user.ProblemTypeId == 351 ? Convert.ToInt32(index) % page : 1;
                    int pstart = (count - 1) * sy + 1;
                    for (int i = 0; i < user.Answers.Length; i++)
                    {
                        int p = pstart + page + i;
                        // An empty answer is shown with a placeholder string instead of a blank.
                        test += StringLookup.Get(3286) + p + StringLookup.Get(3302) + (user.Answers[i].Length == 0 ? StringLookup.Get(3308):user.Answers[i]);
                    }
                    test = StringLookup.Get(3362) + test + StringLookup.Get(3484);
                    str1 += test;
                }
                // Writing into the current document depends on the blank page started in Load
                // having been loaded.
                webTestAnswer.Document.Write(str1);
                webTestAnswer.Refresh();
                string str2 = crpage.CreateIsSubmit(Convert.ToInt32(index), user.ProblemTypeId, new string[] { rows[0][StringLookup.Get(3500)].ToString() });
                webResultAnswer.Document.Write(str2);
                webResultAnswer.Refresh();
            }
            catch (Exception ex)
            {
            }
        }
        //窗体关闭事件
        private void ExamRerultFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pairs with SetHook in Load. It runs on every close, including one without
            // submitting.
            JFTUtility.Hook.Instance().UnHook();
        }
        #endregion
        #endregion
        #region 窗体设计
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamRerultFrm));
            this.picSubmit = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblScoreMessage = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.webResultAnswer = new System.Windows.Forms.WebBrowser();
            this.webTestAnswer = new System.Windows.Forms.WebBrowser();
            this.lblResultAnswer = new System.Windows.Forms.Label();
            this.lblTestAnswer = new System.Windows.Forms.Label();
            this.lvResultAnswer = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.picSubmit)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picSubmit
            // 
            this.picSubmit.BackColor = System.Drawing.Color.Transparent;
            this.picSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSubmit.Image = TelteVio.Properties.Resources.ResourceBitmap45();
            this.picSubmit.Location = new System.Drawing.Point(764, 3);
            this.picSubmit.Name = StringLookup.Get(3528);
            this.picSubmit.Size = new System.Drawing.Size(30, 24);
            this.picSubmit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSubmit.TabIndex = 3;
            this.picSubmit.TabStop = false;
            this.picSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Font = new System.Drawing.Font(StringLookup.Get(1382), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(3548))));
            this.lblTitle.Location = new System.Drawing.Point(40, 80);
            this.lblTitle.Name = StringLookup.Get(3586);
            this.lblTitle.Size = new System.Drawing.Size(130, 29);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = StringLookup.Get(3612);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblScoreMessage
            // 
            this.lblScoreMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblScoreMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblScoreMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblScoreMessage.Font = new System.Drawing.Font(StringLookup.Get(1382), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblScoreMessage.ForeColor = System.Drawing.Color.White;
            this.lblScoreMessage.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(3630))));
            this.lblScoreMessage.Location = new System.Drawing.Point(219, 82);
            this.lblScoreMessage.Name = StringLookup.Get(3672);
            this.lblScoreMessage.Size = new System.Drawing.Size(130, 29);
            this.lblScoreMessage.TabIndex = 10;
            this.lblScoreMessage.Text = StringLookup.Get(3702);
            this.lblScoreMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.webResultAnswer);
            this.tabPage1.Controls.Add(this.webTestAnswer);
            this.tabPage1.Controls.Add(this.lblResultAnswer);
            this.tabPage1.Controls.Add(this.lblTestAnswer);
            this.tabPage1.Controls.Add(this.lvResultAnswer);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = StringLookup.Get(3712);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(777, 418);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = StringLookup.Get(3732);
            // 
            // webResultAnswer
            // 
            this.webResultAnswer.Location = new System.Drawing.Point(328, 245);
            this.webResultAnswer.MinimumSize = new System.Drawing.Size(20, 20);
            this.webResultAnswer.Name = StringLookup.Get(3744);
            this.webResultAnswer.Size = new System.Drawing.Size(440, 167);
            this.webResultAnswer.TabIndex = 2;
            // 
            // webTestAnswer
            // 
            this.webTestAnswer.Location = new System.Drawing.Point(328, 24);
            this.webTestAnswer.MinimumSize = new System.Drawing.Size(20, 20);
            this.webTestAnswer.Name = StringLookup.Get(1154);
            this.webTestAnswer.Size = new System.Drawing.Size(440, 197);
            this.webTestAnswer.TabIndex = 2;
            // 
            // lblResultAnswer
            // 
            this.lblResultAnswer.AutoSize = true;
            this.lblResultAnswer.Font = new System.Drawing.Font(StringLookup.Get(1382), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResultAnswer.Location = new System.Drawing.Point(328, 228);
            this.lblResultAnswer.Name = StringLookup.Get(3770);
            this.lblResultAnswer.Size = new System.Drawing.Size(112, 14);
            this.lblResultAnswer.TabIndex = 1;
            this.lblResultAnswer.Text = StringLookup.Get(3786);
            // 
            // lblTestAnswer
            // 
            this.lblTestAnswer.AutoSize = true;
            this.lblTestAnswer.Font = new System.Drawing.Font(StringLookup.Get(1382), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTestAnswer.Location = new System.Drawing.Point(328, 6);
            this.lblTestAnswer.Name = StringLookup.Get(3804);
            this.lblTestAnswer.Size = new System.Drawing.Size(37, 14);
            this.lblTestAnswer.TabIndex = 1;
            this.lblTestAnswer.Text = StringLookup.Get(3820);
            // 
            // lvResultAnswer
            // 
            this.lvResultAnswer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvResultAnswer.FullRowSelect = true;
            this.lvResultAnswer.GridLines = true;
            this.lvResultAnswer.Location = new System.Drawing.Point(6, 6);
            this.lvResultAnswer.Name = StringLookup.Get(3828);
            this.lvResultAnswer.Size = new System.Drawing.Size(316, 407);
            this.lvResultAnswer.TabIndex = 0;
            this.lvResultAnswer.UseCompatibleStateImageBehavior = false;
            this.lvResultAnswer.View = System.Windows.Forms.View.Details;
            this.lvResultAnswer.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvResultAnswer_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = StringLookup.Get(3850);
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = StringLookup.Get(3858);
            this.columnHeader2.Width = 37;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = StringLookup.Get(3866);
            this.columnHeader3.Width = 39;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = StringLookup.Get(3874);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = StringLookup.Get(3886);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = StringLookup.Get(3898);
            this.columnHeader6.Width = 70;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(9, 128);
            this.tabControl1.Name = StringLookup.Get(3910);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(785, 444);
            this.tabControl1.TabIndex = 2;
            // 
            // ExamRerultFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackgroundImage = TelteVio.Properties.Resources.ResourceBitmap04();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.picSubmit);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblScoreMessage);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringLookup.Get(1932))));
            this.Name = StringLookup.Get(3936);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringLookup.Get(1978);
            this.Load += new System.EventHandler(this.ExamRerultFrm_Load);
            this.Shown += new System.EventHandler(this.ExamRerultFrm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExamRerultFrm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picSubmit)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Not referenced in this form.
        /// </summary>
        private struct ScoreEntry
        {
            public float points;
            public string detail;
        }
    }
}

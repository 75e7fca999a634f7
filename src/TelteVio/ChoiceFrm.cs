/*
 * Runs a timed exam of choice problems in one form. On load it reads the exam's problem rows and
 * builds two lists in step: Common.UserAnswer holds what the user enters and Common.TestAnswer
 * holds the expected answers. It then shows one problem at a time by writing HTML into a
 * WebBrowser. Panel6 holds numbered card buttons for the active problem type: type 1 is numbered
 * from 1, type 351 from 41 and type 352 from 61. Card clicks, previous/next, type labels, save and
 * submit all first flush the page's "sw_" inputs into UserAnswer through Answer_LostFocus;
 * SelectCard then marks the card and ShowProblem redraws the page. A one-second timer counts
 * Common.TestTimeleft down and submits at zero, and in practice mode filled options are also
 * written to the record and memory tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JFTUtility;
using SystemHelpLibrary.Model;

namespace TelteVio
{
    /// <summary>
    /// Exam form for single-choice, five-choose-four and five-choose-two problems. The shared exam
    /// state lives in Common: the answer lists, the time left, the exam number, the course sign and
    /// the practice flag.
    /// </summary>
    public class ChoiceFrm : BaseFrm
    {
        /// <summary>
        /// Builds the body HTML for one problem and supplies the page template (startTag) and its
        /// stylesheet (styleCss) used by ShowProblem.
        /// </summary>
        private CreatePage pageCreator;

        /// <summary>
        /// Full page last written into the browser by ShowProblem.
        /// </summary>
        private string pageHtml;

        /// <summary>
        /// Card number of the problem on screen. For type 351 it is the first number of a five-card
        /// group (41, 46, …); for type 352 it is 61. ShowProblem, Answer_LostFocus and Option_Click
        /// add a slot index to it to find the card of one answer slot.
        /// </summary>
        private int currentNumber;

        #region 记录做题时间的变量
        /// <summary>
        /// Countdown timer; each constructor sets a 1000 ms interval and attaches its own tick
        /// handler.
        /// </summary>
        private System.Windows.Forms.Timer myTimer;

        /// <summary>
        /// 做题记录列表
        /// </summary>
        private List<SystemHelpLibrary.Model.JFT_Record> Records;

        /// <summary>
        /// 记忆单词列表
        /// </summary>
        private List<SystemHelpLibrary.Model.JFT_Memory> Memories;
        #endregion

        /// <summary>
        /// Problem rows of this exam loaded in ChoiceFrm_Load, ordered by id; SubmitExam_Click
        /// hands them to the result form.
        /// </summary>
        public DataTable ExamDt;

        /// <summary>
        /// 当前的题目类型
        /// 【1;单选题 351;五选四 352;五选二】
        /// </summary>
        private int currentProblemType;

        //记录翻页状态，切换题型时通过currentNumber进行判断
        private int singleChoiceNumber;

        /// <summary>
        /// Number to reopen at when the five-choose-four section is shown again, starting at its
        /// first card, 41.
        /// </summary>
        private int fiveChooseFourNumber;

        /// <summary>
        /// Number to reopen at for the five-choose-two section, starting at 61.
        /// </summary>
        private int fiveChooseTwoNumber;

        /// <summary>
        /// Paras argument passed to the exam constructor.
        /// </summary>
        private string paras;

        /// <summary>
        /// Container disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.PictureBox picoOfflineSyn;
        private System.Windows.Forms.PictureBox pcAnSave;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;

        /// <summary>
        /// Starts a non-practice exam with a fixed two-hour limit and the myTimer_Tick countdown;
        /// no exam number or course sign is set here.
        /// </summary>
        public ChoiceFrm()
        {
            InitializeComponent();

            pageCreator = new CreatePage();
            pageHtml = string.Empty;
            currentNumber = 1;
            Records = new List<JFT_Record>();
            Memories = new List<JFT_Memory>();
            this.myTimer = new System.Windows.Forms.Timer();
            // Starts on the single-choice section; the three remembered numbers are the first card
            // numbers of the three sections.
            currentProblemType = 1;
            singleChoiceNumber = 1;
            fiveChooseFourNumber = 41;
            fiveChooseTwoNumber = 61;
            paras = "";

            // 7200 seconds is 120 minutes, matching the label8 default text; each tick removes one
            // second.
            Common.TestTimeleft = 7200;
            this.myTimer.Interval = 1000;

            this.myTimer.Tick += new EventHandler(myTimer_Tick);

            // With Practice false, the check below hides panel7, the bar with the layout, notes
            // and video buttons.
            Common.Practice = false;
            isCloseFrm = StateOfFormClose.None;

            if (!Common.Practice)
            {
                this.panel7.Visible = false;
            }
            // Emptied here and filled by ChoiceFrm_Load, so both lists start fresh for each exam
            // form.
            Common.UserAnswer = new List<TiMuInfo>();
            Common.TestAnswer = new List<TiMuInfo>();
        }

        /// <summary>
        /// 做试卷
        /// </summary>
        /// <param name="ExamNumber">试卷编号</param>
        /// <param name="Sign">资源路径标识</param>
        /// <param name="IsActived">资源是否解密</param>
        /// <param name="Paras">参数</param>
        public ChoiceFrm(string ExamNumber, string Sign, bool IsActived, string Paras, Form MainFrm)
        {
            // Opens an exam by number in practice mode. The time limit comes from the exam record
            // and the countdown uses practiceTimer_Tick.
            InitializeComponent();
            pageCreator = new CreatePage();
            pageHtml = string.Empty;
            currentNumber = 1;
            Records = new List<JFT_Record>();
            Memories = new List<JFT_Memory>();
            currentProblemType = 1;
            singleChoiceNumber = 1;
            fiveChooseFourNumber = 41;
            fiveChooseTwoNumber = 61;
            paras = "";
            this.myTimer = new System.Windows.Forms.Timer();
            this.myTimer.Interval = 1000;

            this.myTimer.Tick += new EventHandler(this.practiceTimer_Tick);

            // Sign may carry a terminal after a '|', e.g. "abc|2" gives Sign "abc" and iTerminal
            // 2. With no '|', the whole Sign is kept and iTerminal is left as it was. If the
            // second part is not an integer, or Sign is null, the catch sets iTerminal to -1.
            Common.CurrentCourse.Sign = Sign;
            try
            {
                string[] arrSigns = Sign.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (arrSigns.Length > 1)
                {
                    Common.iTerminal = int.Parse(arrSigns[1]);
                    Common.CurrentCourse.Sign = arrSigns[0];
                }
            }
            catch
            {
                Common.iTerminal = -1;
            }

            Common.CurrentCourse.IsActive = IsActived;
            this.paras = Paras;
            Common.ExamNumber = ExamNumber;
            Common.MainFrm = MainFrm;

            // Practice is set to true just before the check, so panel7 stays visible for this
            // constructor.
            Common.Practice = true;
            isCloseFrm = StateOfFormClose.None;

            if (!Common.Practice)
            {
                this.panel7.Visible = false;
            }

            //获取试卷时长
            SystemHelpLibrary.Model.JFT_Exam exam = new SystemHelpLibrary.BLL.JFT_Exam().GetModelByNumber(Common.ExamNumber);
            // The exam time is stored in minutes and converted to seconds, e.g. 90 becomes 5400.
            Common.TestTimeleft = exam.Time * 60;

            // Problem types are loaded into Common for use outside this form.
            Common.ProblemTypeS = new SystemHelpLibrary.BLL.JFT_ProblemType().GetModels();

            // Emptied so answers from an earlier exam form do not carry over; ChoiceFrm_Load
            // refills them.
            Common.UserAnswer = new List<TiMuInfo>();
            Common.TestAnswer = new List<TiMuInfo>();

        }

        #region 难点
        /// <summary>
        /// 加载完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChoiceFrm_Load(object sender, EventArgs e)
        {
            // The countdown starts before the page and problems are loaded, so ticks can run
            // during the DoEvents wait below.
            myTimer.Start();

            // When Sign carried no usable terminal, the notes button (pcAnSave) follows the
            // practice flag; otherwise it keeps its designer state, which is hidden.
            if (Common.iTerminal == -1)
            {
                this.pcAnSave.Visible = Common.Practice;
            }

            // Installs the keyboard/mouse hook; ChoiceFrm_FormClosed removes it.
            JFTUtility.Hook.Instance().SetHook();

            // The template page is loaded first. Each ShowProblem call later writes into this
            // document, and the card, navigation and save handlers all read its input elements.
            // Navigate returns before the page has loaded, so the load is waited for here.
            webBrowser1.Navigate(@"\MyHTML\ChoiceHtml.html");
            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                Application.DoEvents();
            // Matches for this exam restrict the problems to ids of the form
            // ProblemTypeId_MatchExamNumber. For example, matches (1,"E1") and (351,"E2") add "
            // and id in ('1_E1','351_E2')". With no match, no id filter is added.
            List<JFT_Match> Matchs = new SystemHelpLibrary.BLL.JFT_Match().Select();
            List<JFT_Match> selectMatchs = Matchs.FindAll(delegate(SystemHelpLibrary.Model.JFT_Match p) { return p.ExamNumber == Common.ExamNumber; });
            string strMatch = "";
            if (selectMatchs.Count > 0)
            {
                strMatch += " and id in ('" + selectMatchs[0].ProblemTypeId.ToString() + "_" + EscapeSqlValue(selectMatchs[0].MatchExamNumber) + "'";
                for (int i = 1; i < selectMatchs.Count; i++)
                    strMatch += ",'" + selectMatchs[i].ProblemTypeId.ToString() + "_" + EscapeSqlValue(selectMatchs[i].MatchExamNumber) + "'";

                strMatch += ")";

            }

            // Values placed inside quotes go through EscapeSqlValue. Ordering by id fixes the
            // order of both answer lists and therefore the card numbering.
            this.ExamDt = new SystemHelpLibrary.BLL.JFT_Problem().GetProblem("select * from jft_problem where examnumber='" + EscapeSqlValue(Common.ExamNumber) + "'" + strMatch + " order by id asc");

            // For each row, ti is the user's empty answer entry and ti1 is the expected answer.
            // Both share the row's ResID so later lookups can pair them.
            int ptype = -1;
            TiMuInfo ti = null;
            TiMuInfo ti1 = null;
            string strs = string.Empty;
            for (int i = 0; i < ExamDt.Rows.Count; i++)
            {
                DataRow dr = ExamDt.Rows[i];
                ptype = Convert.ToInt32(dr["ProblemType"]);
                switch (ptype)
                {
                    // Single choice has one answer slot. The letters A–D are removed from Answer,
                    // e.g. "B12" becomes "12". Replace is case-sensitive, so lower-case letters
                    // stay.
                    case 1:
                        ti = new TiMuInfo(1);
                        ti.ResID = dr["ResID"].ToString();
                        ti.ProblemTypeId = Convert.ToInt32(dr["ProblemType"].ToString());

                        ti1 = new TiMuInfo(1);
                        ti1.ResID = dr["ResID"].ToString();
                        strs = dr["Answer"].ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "");
                        ti1.Answers = new string[1] { strs };
                        ti1.Score = Convert.ToDouble(dr["Score"]);
                        break;
                    // Five-choose-four uses answer2 split on '|'. It must give exactly five
                    // non-empty parts; otherwise a message shows the ResID and the row is skipped,
                    // so neither list gets an entry for it.
                    case 351:
                        ti = new TiMuInfo(5);
                        ti.ResID = dr["ResID"].ToString();
                        ti.ProblemTypeId = Convert.ToInt32(dr["ProblemType"].ToString());
                        ti1 = new TiMuInfo(5);
                        ti1.ResID = dr["ResID"].ToString();
                        strs = dr["answer2"].ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "");
                        string[] arrStr = strs.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrStr.Length != 5)
                        {
                            MessageBox.Show(this, "题目的选项有误！" + ti1.ResID, "提示");
                            continue;
                        }
                        arrStr.CopyTo(ti1.Answers, 0);
                        ti1.Score = Convert.ToDouble(dr["Score"]);
                        break;
                    // Five-choose-two takes its slot count from answer2, so a row with three '|'
                    // parts gets three slots, and an empty answer2 gives zero slots.
                    case 352:
                        strs = dr["answer2"].ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "");
                        string[] arrStr2 = strs.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        ti = new TiMuInfo(arrStr2.Length);
                        ti.ResID = dr["ResID"].ToString();
                        ti.ProblemTypeId = Convert.ToInt32(dr["ProblemType"].ToString());

                        ti1 = new TiMuInfo(arrStr2.Length);
                        ti1.ResID = dr["ResID"].ToString();

                        arrStr2.CopyTo(ti1.Answers, 0);

                        ti1.Score = Convert.ToDouble(dr["Score"]);
                        break;
                }
                // Both lists grow together, so entry i of UserAnswer and entry i of TestAnswer
                // belong to the same problem.
                Common.UserAnswer.Add(ti);
                Common.TestAnswer.Add(ti1);
            }

            // The form is sized to the screen before the first section is built, then the
            // single-choice section opens at card 1.
            SetFormBounds();
            LoadProblemType(1);
        }
        #endregion

        /// <summary>
        /// 转义拼接到SQL语句中的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(object value)
        {
            // Doubles each single quote so the value stays inside its '...' literal in the
            // concatenated SQL, e.g. it's becomes it''s.
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// 设置窗体的位置和大小
        /// </summary>
        private void SetFormBounds()
        {
            // Fills the screen's working area and centres panel10 horizontally in the header, e.g.
            // width 1920 with panel10 at 372 gives x = 774.
            Location = new Point(0, 0);
            Size = new Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height);
            panel10.Location = new Point((Width - panel10.Width) / 2, 0);
        }

        /// <summary>
        /// 设置题目类型
        /// </summary>
        private void LoadProblemType(int problemType)
        {

            // Rebuilds the answer cards in panel6 for one problem type, restores that type's
            // remembered number, and shows that problem. The caller must save the number of the
            // type being left first, as ProblemTypeLabel_Click does.
            currentProblemType = problemType;
            this.panel6.Controls.Clear();
            switch (problemType)
            {
                case 1:
                    // One card per single-choice problem, numbered from 1, 36 px apart with 20 per
                    // row; each new row is 45 px lower. For example, the 21st card (i = 20) starts
                    // row two at (0, 45). The card name is ResID_0 because there is only one slot.
                    List<TiMuInfo> danxuan = Common.UserAnswer.FindAll(delegate(TiMuInfo t) { return t.ProblemTypeId == problemType; });
                    int itop = 0;
                    int j = 0;
                    for (int i = 0; i < danxuan.Count; i++)
                    {
                        if (i != 0 && i % 20 == 0)
                        {
                            j = j + 45;
                            itop = 0;
                        }

                        BtnCard btncard = new BtnCard();
                        btncard.Location = new Point(itop, j);
                        btncard.SetText = (i + 1).ToString();
                        btncard.Tag = danxuan[i].ResID.ToString();
                        btncard.btnClick += new EventHandler(Card_Click);

                        btncard.IsAnswered = danxuan[i].isAnswered[0];
                        this.panel6.Controls.Add(btncard);
                        btncard.Name = danxuan[i].ResID.ToString() + "_" + 0;
                        itop = itop + 36;
                    }
                    currentNumber = singleChoiceNumber;
                    break;
                case 351:
                    // Five cards per problem, numbered from 41. Card i belongs to problem i / 5,
                    // slot i % 5; for example, i = 7 is the second problem's slot 2 and shows 48.
                    // The Name "ResID_slot" is how SelectCard finds each card's state.
                    List<TiMuInfo> xuansi = Common.UserAnswer.FindAll(delegate(TiMuInfo t) { return t.ProblemTypeId == problemType; });
                    int tttop = 0;
                    int kkleft = 0;
                    int temp = 40;
                    for (int i = 0; i < xuansi.Count * 5; i++)
                    {
                        if (i != 0 && i % 20 == 0)
                        {
                            kkleft = kkleft + 45;
                            tttop = 0;
                        }

                        BtnCard btncard = new BtnCard();
                        btncard.Location = new Point(tttop, kkleft);
                        btncard.SetText = (temp + i + 1).ToString();
                        btncard.btnClick += new EventHandler(Card_Click);
                        btncard.Tag = xuansi[i / 5].ResID.ToString();
                        btncard.Name = xuansi[i / 5].ResID.ToString() + "_" + (i % 5);
                        btncard.IsAnswered = xuansi[i / 5].isAnswered[i % 5];
                        this.panel6.Controls.Add(btncard);
                        tttop = tttop + 36;
                    }
                    currentNumber = fiveChooseFourNumber;
                    break;
                case 352:
                    // Only the first type-352 problem gets cards, one per answer slot, numbered
                    // from 61.
                    List<TiMuInfo> RemoteXuanxiang = Common.UserAnswer.FindAll(delegate(TiMuInfo t) { return t.ProblemTypeId == problemType; });
                    int wwtop = 0;
                    int ffleft = 0;
                    int id = 60;
                    for (int j1 = 0; j1 < RemoteXuanxiang[0].Answers.Length; j1++)
                    {
                        if (j1 != 0 && j1 % 20 == 0)
                        {
                            ffleft = ffleft + 45;
                            wwtop = 0;
                        }
                        BtnCard btncard = new BtnCard();
                        btncard.Location = new Point(wwtop, ffleft);
                        btncard.SetText = (id + j1 + 1).ToString();
                        btncard.Tag = RemoteXuanxiang[0].ResID.ToString();
                        btncard.Name = RemoteXuanxiang[0].ResID.ToString() + "_" + j1;
                        btncard.IsAnswered = RemoteXuanxiang[0].isAnswered[j1];
                        btncard.btnClick += new EventHandler(Card_Click);
                        this.panel6.Controls.Add(btncard);
                        wwtop = wwtop + 36;
                    }
                    currentNumber = fiveChooseTwoNumber;
                    break;
            }
            // Picks the card for the restored number; SelectCard returns null if no card carries
            // that text.
            BtnCard button = SelectCard(currentNumber.ToString());

            // Stores what the page's inputs still hold before the page is replaced. Passing null
            // makes Answer_LostFocus only save values, without looking up cards by number in the
            // card set just built.
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("input"))
            {
                if (element.Name.Contains("sw_"))
                {
                    Answer_LostFocus(element, null);
                }

            }
            ShowProblem(button.Tag.ToString(), button.SetText);
        }

        /// <summary>
        /// 更改当前显示的题目
        /// </summary>
        /// <param name="resID"></param>
        /// <param name="number"></param>
        private void ShowProblem(string resID, string number)
        {
            // Draws one problem. Each slot's marker image depends on two values: whether it is
            // answered (gif A1/B1, else png A/B) and its pos value (0 picks A, anything else picks
            // B). The page is the template with its style, body and image-directory placeholders
            // replaced, then written over the current document.
            string imgDirPath = "";
            TiMuInfo userTestInfo = Common.UserAnswer.Find(delegate(TiMuInfo o) { return o.ResID == resID; });
            for (int i = 0; i < userTestInfo.isAnswered.Length; i++)
            {
                if (userTestInfo.isAnswered[i])
                {
                    userTestInfo.AnswersImg[i] = userTestInfo.pos[i] == 0 ? @"..\resources\Choiceimg\A1.gif" :
                    @"..\resources\Choiceimg\B1.gif";
                }
                else
                {
                    userTestInfo.AnswersImg[i] = userTestInfo.pos[i] == 0 ? "../resources/Choiceimg/A.png" :
                    "../resources/Choiceimg/B.png";
                }
            }
            // The problem is read again by ResID, and its first row is used, so the ResID must
            // exist in jft_problem.
            DataTable dt = new SystemHelpLibrary.BLL.JFT_Problem().GetProblemById(resID);

            // currentNumber is passed so the page numbers the slots from the card of the group or
            // problem on screen.
            string bodyString = pageCreator.CreateBody(dt.Rows[0], currentNumber, userTestInfo.Answers, userTestInfo.AnswersImg);
            pageHtml = pageCreator.startTag.ToString();

            pageHtml = pageHtml.Replace("<!--这里是样式！-->", pageCreator.styleCss);

            // imgDirPath is empty, so for Sign "abc" the folder is BaseDirectory +
            // cache\packExam\abc\resources\img\.
            string imgDir = AppDomain.CurrentDomain.BaseDirectory + @"cache\packExam\" + Common.CurrentCourse.Sign + @"\resources\img\" + imgDirPath;
            pageHtml = pageHtml.Replace("<!--这里是内容！-->", bodyString);
            pageHtml = pageHtml.Replace("<!--这里是图片目录！-->", imgDir);
            // The event handlers for the page's inputs and paragraphs are attached in
            // webBrowser1_DocumentCompleted, not here.
            this.webBrowser1.Document.Write(pageHtml);
            this.webBrowser1.Refresh();

        }

        /// <summary>
        /// 根据题号查找答题卡并设置选中状态
        /// </summary>
        /// <param name="number"></param>
        private BtnCard SelectCard(string number)
        {
            // Sets the previous/next buttons for the given card number, repaints every card in
            // panel6, and returns the card whose text matches (or null). Card 1 is the start of
            // the whole exam, so previous is shown disabled with the default cursor.
            if (number == "1")
            {
                pictureBox1.Image = TelteVio.Properties.Resources.ResourceBitmap26();
                pictureBox1.Cursor = Cursors.Default;

                pictureBox2.Image = TelteVio.Properties.Resources.ResourceBitmap08();
                pictureBox2.Cursor = Cursors.Hand;
            }
            else if (currentProblemType == 352)
            {
                pictureBox1.Image = TelteVio.Properties.Resources.ResourceBitmap03();
                pictureBox1.Cursor = Cursors.Hand;

                pictureBox2.Image = TelteVio.Properties.Resources.ResourceBitmap27();
                pictureBox2.Cursor = Cursors.Default;
            }
            else if (number == ((BtnCard)panel6.Controls[0]).SetText)
            {
                pictureBox1.Image = TelteVio.Properties.Resources.ResourceBitmap03();
                pictureBox1.Cursor = Cursors.Hand;
                pictureBox2.Image = TelteVio.Properties.Resources.ResourceBitmap08();
                pictureBox2.Cursor = Cursors.Hand;
            }
            else if (number == ((BtnCard)panel6.Controls[panel6.Controls.Count - 1]).SetText && currentProblemType == 1 || number == ((BtnCard)panel6.Controls[panel6.Controls.Count - 5]).SetText && currentProblemType == 351)
            {
                pictureBox1.Image = TelteVio.Properties.Resources.ResourceBitmap05();
                pictureBox1.Cursor = Cursors.Hand;
                pictureBox2.Image = TelteVio.Properties.Resources.ResourceBitmap34();
                pictureBox2.Cursor = Cursors.Hand;
            }
            else
            {
                pictureBox1.Image = TelteVio.Properties.Resources.ResourceBitmap05();
                pictureBox2.Image = TelteVio.Properties.Resources.ResourceBitmap08();
                pictureBox1.Cursor = Cursors.Hand;
                pictureBox2.Cursor = Cursors.Hand;
            }
            BtnCard btncard = null;
            TiMuInfo objTestInfo = null;
            // Each card's name gives its ResID and slot. Answered cards keep the answered image
            // whether selected or not. An unanswered card with pos 0 uses ResourceBitmap02 when
            // selected and ResourceBitmap42 otherwise, and with pos 1 uses ResourceBitmap40 either
            // way.
            foreach (BtnCard btn in panel6.Controls)
            {
                string[] arrIds = btn.Name.Split('_');
                objTestInfo = Common.UserAnswer.Find(delegate(TiMuInfo o) { return o.ResID == arrIds[0]; });
                if (btn.SetText == number)
                {
                    btncard = btn;
                    if (btncard.IsAnswered)
                    {
                        btncard.SetImage = objTestInfo.pos[Convert.ToInt32(arrIds[1])] == 0 ? TelteVio.Properties.Resources.ResourceBitmap25() :
                            TelteVio.Properties.Resources.ResourceBitmap41();
                    }
                    else
                    {
                        btncard.SetImage = objTestInfo.pos[Convert.ToInt32(arrIds[1])] == 0 ? TelteVio.Properties.Resources.ResourceBitmap02() :
                            TelteVio.Properties.Resources.ResourceBitmap40();
                    }
                }
                else
                {
                    if (btn.IsAnswered)
                    {
                        btn.SetImage = objTestInfo.pos[Convert.ToInt32(arrIds[1])] == 0 ? TelteVio.Properties.Resources.ResourceBitmap25() :
                          TelteVio.Properties.Resources.ResourceBitmap41();
                    }
                    else
                    {
                        btn.SetImage = objTestInfo.pos[Convert.ToInt32(arrIds[1])] == 0 ? TelteVio.Properties.Resources.ResourceBitmap42() :
                          TelteVio.Properties.Resources.ResourceBitmap40();
                    }
                }
            }
            return btncard;
        }

        /// <summary>
        /// Jumps to the clicked card. The inputs are flushed with non-null args first, so the card
        /// images and page markers of the problem being left are also updated.
        /// </summary>
        private void Card_Click(object sender, EventArgs e)
        {
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("input"))
            {
                if (element.Name.Contains("sw_"))
                {
                    Answer_LostFocus(element, new EventArgs());
                }

            }
            BtnCard btn = sender as BtnCard;

            // For type 351 any card in a group maps to the group's first number, e.g. 48 → 48 − 3
            // + 1 = 46 and 45 → 41, because the page shows all five slots of a problem together.
            currentNumber = Convert.ToInt32(btn.SetText);
            switch (currentProblemType)
            {
                case 1:
                    break;
                case 351:
                    currentNumber = currentNumber % 5 == 0 ? currentNumber - 4 : currentNumber - currentNumber % 5 + 1;
                    break;
                // The five-choose-two problem is already on screen as a whole, so only the number
                // is reset and nothing is redrawn.
                case 352:
                    currentNumber = 61;
                    return;
            }
            BtnCard button = SelectCard(currentNumber.ToString());
            ShowProblem(button.Tag.ToString(), button.SetText);

        }

        /// <summary>
        /// The Tag holds the expanded state. It starts as the string "true" and is later set to
        /// bools; both parse through ToString. Collapsing hides the sidebar and moves the toggle
        /// into the header panel at (0, 51); expanding puts it back at (172, 1) inside the sidebar.
        /// </summary>
        private void SideBarToggle_Click(object sender, EventArgs e)
        {
            if (bool.Parse(this.pictureBox5.Tag.ToString()))
            {
                this.panel2.Visible = false;
                this.pictureBox5.Parent = this.panel9;
                this.pictureBox5.BringToFront();
                this.pictureBox5.Location = new Point(0, 51);
                this.pictureBox5.Tag = false;
                this.pictureBox5.Image = TelteVio.Properties.Resources.ResourceBitmap44();
            }
            else
            {
                this.panel2.Visible = true;
                this.pictureBox5.Parent = this.panel2;
                this.pictureBox5.BringToFront();
                this.pictureBox5.Location = new Point(172, 1);
                this.pictureBox5.Tag = true;
                this.pictureBox5.Image = TelteVio.Properties.Resources.ResourceBitmap30();
            }
        }
        #region 交卷 退出
        /// <summary>
        /// 交卷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitExam_Click(object sender, EventArgs e)
        {
            // Saves the page inputs, then asks for confirmation in ProgressFrm(1). The countdown
            // calls this with null arguments when time is up.
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("input"))
            {
                if (element.Name.Contains("sw_"))
                {
                    Answer_LostFocus(element, new EventArgs());
                }

            }
            // Cancelling the confirmation dialog leaves the exam running while time is left. Once
            // the time has run out, the exam is submitted whatever the answer.
            if (DialogResult.Cancel == new ProgressFrm(1).ShowDialog() && Common.TestTimeleft > 0)
                return;
            // The timer is stopped before the result form opens so no further tick can submit
            // again.
            myTimer.Enabled = false;
            new ExamRerultFrm(this.ExamDt).Show();
            this.Close();
        }

        /// <summary>
        /// 退出当前考试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChoiceFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is never cancelled here. Unless isCloseFrm is Close, the countdown is
            // stopped before the form goes away.
            if (isCloseFrm == StateOfFormClose.Close)
            {
                return;
            }
            else
            {
                myTimer.Enabled = false;
                return;
            }
        }
        #endregion

        #region 翻页
        /// <summary>
        /// 上一题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviousProblem_Click(object sender, EventArgs e)
        {
            // Moves back one problem, or one five-card group, and crosses into the previous
            // section at a section's first card. The page inputs are flushed first.
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("input"))
            {
                if (element.Name.Contains("sw_"))
                {
                    Answer_LostFocus(element, new EventArgs());
                }
            }
            // Card 1 is the first problem of the exam, so there is nothing before it.
            if (currentNumber == 1)
            {
                return;
            }
            Control[] labels;
            switch (currentProblemType)
            {
                case 1:
                    currentNumber--;
                    break;
                case 351:
                    if (currentNumber % 5 == 0)
                    {
                        currentNumber--;
                    }
                    // At the first group (41), switching to single choice sets singleChoiceNumber
                    // to 40. ProblemTypeLabel_Click saves 41 as fiveChooseFourNumber and
                    // LoadProblemType then opens card 40.
                    if (currentNumber.ToString() == ((BtnCard)panel6.Controls[0]).SetText)
                    {
                        labels = panel2.Controls.Find("label5", false);
                        singleChoiceNumber = currentNumber - 1;
                        ProblemTypeLabel_Click(labels[0], null);
                        return;
                    }
                    // Steps to the previous group, e.g. 46 → 41.
                    currentNumber -= 5;
                    break;
                case 352:
                    // From 61, the five-choose-four section reopens at 56, the first card of the
                    // group 56–60. Because currentNumber is set to 61 first,
                    // ProblemTypeLabel_Click stores 61 for type 352 and leaves the 56 in place.
                    // The sidebar labels are found by name, so label5, label7 and label13 must
                    // keep their names.
                    fiveChooseFourNumber = currentNumber - 5;
                    currentNumber = 61;
                    labels = panel2.Controls.Find("label7", false);
                    ProblemTypeLabel_Click(labels[0], null);
                    return;
            }
            BtnCard button = SelectCard(currentNumber.ToString());
            ShowProblem(button.Tag.ToString(), button.SetText);
        }

        /// <summary>
        /// 下一题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextProblem_Click(object sender, EventArgs e)
        {
            // Moves forward one problem, or one five-card group, and crosses into the next section
            // after a section's last card. The page inputs are flushed first. For type 352 no case
            // below applies, so the same problem is drawn again unless the check below returns
            // first.
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("input"))
            {
                if (element.Name.Contains("sw_"))
                {
                    Answer_LostFocus(element, new EventArgs());
                }
            }
            if (currentNumber == panel6.Controls.Count && currentProblemType == 352)
            {
                return;
            }
            Control[] labels;
            switch (currentProblemType)
            {
                case 1:
                    // Single-choice cards are numbered 1..Count, so currentNumber == Count is the
                    // last one. For example, with 40 cards the five-choose-four section opens at
                    // 41.
                    if (currentNumber == panel6.Controls.Count)
                    {
                        labels = panel2.Controls.Find("label7", false);
                        fiveChooseFourNumber = currentNumber + 1;
                        ProblemTypeLabel_Click(labels[0], null);
                        return;
                    }
                    currentNumber++;
                    break;
                case 351:
                    // groupEnd is the last number of the current group, e.g. 41 → 45 and 45 → 45.
                    // The section's last card is Count + 40, e.g. 60 for 20 cards.
                    int groupEnd = currentNumber % 5 != 0 ? currentNumber + (5 - currentNumber % 5) : currentNumber;
                    if (groupEnd == panel6.Controls.Count + 40)
                    {
                        labels = panel2.Controls.Find("label13", false);
                        ProblemTypeLabel_Click(labels[0], null);
                        // After the switch to five-choose-two, currentNumber is set to groupEnd +
                        // 1, e.g. 61, which is the five-choose-two start number.
                        currentNumber = groupEnd + 1;
                        return;
                    }
                    currentNumber = groupEnd + 1;
                    break;
            }
            BtnCard button = SelectCard(currentNumber.ToString());
            ShowProblem(button.Tag.ToString(), button.SetText);
        }

        /// <summary>
        /// 保存答题进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveProgress_Click(object sender, EventArgs e)
        {
            // Saves the page inputs into UserAnswer, then opens ProgressFrm(0).
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("input"))
            {
                if (element.Name.Contains("sw_"))
                {
                    Answer_LostFocus(element, new EventArgs());
                }
            }
            new ProgressFrm(0).ShowDialog();
        }
        #endregion

        #region webbrowser 事件

        /// <summary>
        /// 加载完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for frames; only the completion of the top document,
            // whose URL is the browser's own, wires the handlers.
            if (e.Url.ToString() != webBrowser1.Url.ToString())
            {
                return;
            }
            // Inputs named with "dddiv_" fill an option as the answer, inputs named with "sw_"
            // save on losing focus, and paragraphs named "updatementw" toggle the A/B marker.
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("input"))
            {
                if (element.Name.Contains("dddiv_"))
                {
                    element.Click += new HtmlElementEventHandler(FillOption_Click);
                }
                if (element.Name.Contains("sw_"))
                {
                    element.LostFocus += new HtmlElementEventHandler(Answer_LostFocus);
                }
            }
            foreach (HtmlElement element in this.webBrowser1.Document.GetElementsByTagName("p"))
            {
                if (element.Name.Contains("updatementw"))
                {
                    element.Click += new HtmlElementEventHandler(Option_Click);
                }
            }
            // Each new page starts in the un-shifted layout, so the next LayoutToggle_Click
            // applies MoveRight.
            pictureBox7.Tag = 0;
        }

        /// <summary>
        /// 输入框失去焦点时保存答案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Answer_LostFocus(object sender, EventArgs e)
        {
            // Saves one "sw_" input into UserAnswer. Its id has the form ResID_slot, so "R_2"
            // writes slot 2 of problem R; an empty value marks the slot unanswered. With null args
            // it stops after saving. Otherwise it also updates the slot's card, found at
            // currentNumber + slot (e.g. group 46, slot 2 → card 48), and the marker image of the
            // div "div_" + id.
            HtmlElement sendElement = sender as HtmlElement;
            string strAnswer = sendElement.GetAttribute("value");
            string resID = sendElement.Id;
            BtnCard btn = null;
            // 是否已输入
            bool isInput = false;

            string[] arrIds = resID.Split('_');
            int ipos = Convert.ToInt32(arrIds[1]);
            TiMuInfo objTestInfo = Common.UserAnswer.Find(delegate(TiMuInfo o) { return o.ResID == arrIds[0]; });

            objTestInfo.Answers[ipos] = strAnswer;
            isInput = string.IsNullOrEmpty(strAnswer) ? false : true;
            objTestInfo.isAnswered[Convert.ToInt32(arrIds[1])] = isInput;

            // Callers that pass null are about to rebuild the cards or replace the page, so
            // looking up a card by number here could hit the wrong set.
            if (e == null) return;

            btn = SelectCard((currentNumber + ipos).ToString());
            btn.IsAnswered = isInput;
            HtmlElement parentEle = this.webBrowser1.Document.GetElementById("div_" + resID);
            string strparentStyle = parentEle.OuterHtml;
            // The current marker URL is cut from the parent's outer HTML between
            // "backgroundImage:url(" and the next ")" and then replaced in its style. The style
            // must contain that text, otherwise Substring fails.
            string strborderColor = strparentStyle.Substring(strparentStyle.IndexOf("backgroundImage:url(") + "backgroundImage:url(".Length);
            strborderColor = strborderColor.Substring(0, strborderColor.IndexOf(")"));

            if (objTestInfo.pos[ipos] == 0)
            {
                //如果没有输入，图片显示为A
                if (!isInput)
                {
                    parentEle.Style = parentEle.Style.Replace(strborderColor, "../resources/Choiceimg/A.png");
                    btn.SetImage = TelteVio.Properties.Resources.ResourceBitmap02();
                }
                else
                {
                    parentEle.Style = parentEle.Style.Replace(strborderColor, @"..\resources\Choiceimg\A1.gif");
                    btn.SetImage = TelteVio.Properties.Resources.ResourceBitmap25();
                }
            }
            else
            {
                //如果没有输入，图片显示B
                if (!isInput)
                {
                    parentEle.Style = parentEle.Style.Replace(strborderColor, "../resources/Choiceimg/B.png");
                    btn.SetImage = TelteVio.Properties.Resources.ResourceBitmap40();
                }
                else
                {
                    //如果输入了，图片显示B1
                    parentEle.Style = parentEle.Style.Replace(strborderColor, @"..\resources\Choiceimg\B1.gif");
                    btn.SetImage = TelteVio.Properties.Resources.ResourceBitmap41();
                }
            }

        }

        /// <summary>
        /// 图片点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Option_Click(object sender, HtmlElementEventArgs e)
        {
            // Toggles a marker between its A and B images and flips pos between 0 and 1, keeping
            // the answered (gif) or unanswered (png) variant. The element's value has the form
            // prefix_ResID_slot. A URL matching none of the four cases sets pos to 0 and hands the
            // card a null image.
            HtmlElement sendElement = (HtmlElement)sender;
            string strOuterHtml = sendElement.OuterHtml;
            string strUrl = strOuterHtml.Substring(strOuterHtml.IndexOf("backgroundImage:url(") + "backgroundImage:url(".Length);
            strUrl = strUrl.Substring(0, strUrl.IndexOf(")"));

            bool bChooice = false;//是否选中 
            Image img = null;
            switch (strUrl)
            {
                // 选中A
                case "../resources/Choiceimg/A.png":
                    sendElement.Style = sendElement.Style.Replace(strUrl, "../resources/Choiceimg/B.png");
                    img = TelteVio.Properties.Resources.ResourceBitmap40();
                    bChooice = true;
                    break;
                // 选中B
                case "../resources/Choiceimg/B.png":
                    bChooice = false;
                    sendElement.Style = sendElement.Style.Replace(strUrl, "../resources/Choiceimg/A.png");
                    img = TelteVio.Properties.Resources.ResourceBitmap02();
                    break;
                case @"..\resources\Choiceimg\A1.gif":
                    bChooice = true;
                    sendElement.Style = sendElement.Style.Replace(strUrl, @"..\resources\Choiceimg\B1.gif");
                    img = TelteVio.Properties.Resources.ResourceBitmap41();
                    break;
                case @"..\resources\Choiceimg\B1.gif":
                    bChooice = false;
                    sendElement.Style = sendElement.Style.Replace(strUrl, @"..\resources\Choiceimg\A1.gif");
                    img = TelteVio.Properties.Resources.ResourceBitmap25();
                    break;
            }

            string[] arrPos = sendElement.GetAttribute("value").Split('_');


            TiMuInfo objTestInfo = Common.UserAnswer.Find(delegate(TiMuInfo o) { return o.ResID == arrPos[1]; });
            if (bChooice)
            {
                objTestInfo.pos[Convert.ToInt32(arrPos[2])] = 1;
            }
            else
            {
                objTestInfo.pos[Convert.ToInt32(arrPos[2])] = 0;
            }

            // SelectCard repaints all cards first; the line after it then sets this slot's card to
            // the image chosen above.
            BtnCard btn = SelectCard((currentNumber + Convert.ToInt32(arrPos[2])).ToString());
            btn.SetImage = img;

        }

        /// <summary>
        /// 四选二五选二点击填空事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FillOption_Click(object sender, HtmlElementEventArgs e)
        {
            // Takes a clicked option as the answer of the problem on screen. The option id is read
            // from the element's outer HTML as the text after "<P id=updatement" up to the next
            // space, and it is stored in slot 0. The marker "sw_" + first value part + "_0" is
            // switched to its answered image.
            var bodys = this.webBrowser1.Document;
            HtmlElement sendElement = (HtmlElement)sender;
            string strborderColor = sendElement.OuterHtml;
            string resID = strborderColor.Substring(strborderColor.IndexOf("<P id=updatement") + "<P id=updatement".Length);
            resID = resID.Substring(0, resID.IndexOf(" "));
            BtnCard lab = SelectCard(currentNumber.ToString());
            TiMuInfo objTestInfo = Common.UserAnswer.Find(delegate(TiMuInfo o) { return o.ResID == lab.Tag.ToString(); });
            objTestInfo.Answers[0] = resID;
            objTestInfo.isAnswered[0] = true;
            lab.IsAnswered = true;
            string[] arrIds = sendElement.GetAttribute("value").Split('_');

            HtmlElement ele = bodys.GetElementById("sw_" + arrIds[0] + "_0");
            string strUrl = ele.OuterHtml;
            string strNewUrl = strUrl.Substring(strUrl.IndexOf("backgroundImage:url(") + "backgroundImage:url(".Length);
            strNewUrl = strNewUrl.Substring(0, strNewUrl.IndexOf(")"));


            if (objTestInfo.pos[0] == 0)
            {
                //图片显示为A1
                ele.Style = ele.Style.Replace(strNewUrl, @"..\resources\Choiceimg\A1.gif");
                lab.SetImage = TelteVio.Properties.Resources.ResourceBitmap25();

            }
            else
            {
                //图片显示为B1
                ele.Style = ele.Style.Replace(strNewUrl, @"..\resources\Choiceimg\B1.gif");
                lab.SetImage = TelteVio.Properties.Resources.ResourceBitmap41();
            }

            //如果该状态是记录状态，则该题目做完第一次时需要进入
            if (Common.Practice)
            {
                //同步做题记录
                InsertProblemRecord(objTestInfo.ResID);
                //同步记单词的情况
                InsertMemory(objTestInfo.ResID);
            }
        }

        /// <summary>
        /// 右移，只能是四选二和五选四使用
        /// </summary>
        private void MoveRight()
        {
            // Sets both column divs to plain block display, dropping the float:right that MoveLeft
            // adds.
            HtmlElement ele = this.webBrowser1.Document.GetElementById("div_left_div_1");
            ele.Style = "display:block";
            HtmlElement ele1 = this.webBrowser1.Document.GetElementById("div_right_div_1");
            ele1.Style = "display:block";
        }

        /// <summary>
        ///  左移恢复，只能是四选二和五选四使用
        /// </summary>
        private void MoveLeft()
        {
            // Floats both column divs to the right.
            HtmlElement ele = this.webBrowser1.Document.GetElementById("div_left_div_1");
            ele.Style = "display:block;float:right;";
            HtmlElement ele1 = this.webBrowser1.Document.GetElementById("div_right_div_1");
            ele1.Style = "display:block;float:right;";
        }

        /// <summary>
        /// 左右移动，只能是四选二和五选四使用
        /// </summary>
        private void LayoutToggle_Click(object sender, EventArgs e)
        {
            // The Tag is 0 after each page load and flips between 0 and 1 on each click; the
            // designer's "1" string also converts.
            if (Convert.ToInt32(this.pictureBox7.Tag) == 0)
            {
                MoveRight();
                this.pictureBox7.Tag = 1;

            }
            else
            {
                MoveLeft();
                this.pictureBox7.Tag = 0;
            }
        }

        /// <summary>
        /// 关闭窗体后卸载钩子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChoiceFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the hook installed in ChoiceFrm_Load.
            JFTUtility.Hook.Instance().UnHook();
        }
        #endregion
        #region 把做试卷资料同步

        /// <summary>
        /// 把做题记录同步到本地数据库
        /// </summary>
        /// <param name="resid">review id(resuorce)</param>
        private void InsertProblemRecord(string resid)
        {
            // Adds one attempt to the stored record of this problem and exam. Records caches one
            // entry per ResID for the session: it comes from the database if a record exists,
            // otherwise it is a new zero record dated yyyy-MM-dd. resid must be numeric for the
            // new-record case.
            SystemHelpLibrary.Model.JFT_Record objReview = new SystemHelpLibrary.BLL.JFT_Record().GetModelByIdAndExamNumber(resid, Common.ExamNumber);
            SystemHelpLibrary.Model.JFT_Record objNewReview = new SystemHelpLibrary.Model.JFT_Record();
            //修改
            if (objReview != null)
            {
                objNewReview = Records.Find(delegate(SystemHelpLibrary.Model.JFT_Record r) { return r.ResId.ToString() == resid; });
                if (objNewReview == null)
                {
                    objNewReview = objReview;
                    Records.Add(objNewReview);
                }
            }
            else
            {
                objNewReview = Records.Find(delegate(SystemHelpLibrary.Model.JFT_Record r) { return r.ResId.ToString() == resid; });
                if (objNewReview == null)
                {
                    objNewReview = new SystemHelpLibrary.Model.JFT_Record()
                    {
                        ResId = Convert.ToInt32(resid),
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd"),
                        Totals = 0,
                        IfRight = true,
                        Wrongs = 0,
                        ExamId = Common.ExamNumber
                    };
                    Records.Add(objNewReview);
                }
            }

            // Counting is done on a copy, so the entry cached in Records is not changed below.
            SystemHelpLibrary.Model.JFT_Record japanNewReview = new SystemHelpLibrary.Model.JFT_Record()
            {
                ResId = objNewReview.ResId,
                AddTime = objNewReview.AddTime,
                Totals = objNewReview.Totals,
                IfRight = objNewReview.IfRight,
                Wrongs = objNewReview.Wrongs,
                ExamId = Common.ExamNumber
            };
            //获取用户的回答
            TiMuInfo testInfo = Common.UserAnswer.Find(delegate(TiMuInfo o) { return o.ResID == resid; });
            TiMuInfo testInfoAnswer = Common.TestAnswer.Find(delegate(TiMuInfo o) { return o.ResID == resid; });

            //如果回答正确，次数++，错误次数不变
            if (testInfo.Answers[0] == testInfoAnswer.Answers[0])
            {
                japanNewReview.Totals++;
                japanNewReview.IfRight = true;
            }
            //如果回答错误，次数++，错误次数++
            else
            {
                japanNewReview.Totals++;
                japanNewReview.IfRight = false;
                japanNewReview.Wrongs++;
            }

            SystemHelpLibrary.BLL.JFT_Record objReviewDb = new SystemHelpLibrary.BLL.JFT_Record();
            // Updates the existing row for this ResID and exam, otherwise inserts one.
            if (objReviewDb.ExistsByResidAndExamId(resid, Common.ExamNumber))
            {
                objReviewDb.UpdateModel(japanNewReview);
            }
            else
            {
                objReviewDb.InsertModel(japanNewReview);
            }
        }

        /// <summary>
        /// 添加单词
        /// </summary>
        /// <param name="resid">review id(resuorce)</param>
        private void InsertMemory(string resid)
        {
            // Records a wrong answer for the memory list. Memories caches one entry per ResID like
            // Records does, but the lookup ignores the exam number. A correct answer writes
            // nothing.
            SystemHelpLibrary.Model.JFT_Memory objReview = new SystemHelpLibrary.BLL.JFT_Memory().GetModel(resid);
            SystemHelpLibrary.Model.JFT_Memory objNewReview = new SystemHelpLibrary.Model.JFT_Memory();

            //修改
            if (objReview != null)
            {
                objNewReview = Memories.Find(delegate(SystemHelpLibrary.Model.JFT_Memory r) { return r.ResId.ToString() == resid; });

                if (objNewReview == null)
                {
                    objNewReview = objReview;
                    Memories.Add(objNewReview);
                }
            }
            else
            {
                objNewReview = Memories.Find(delegate(SystemHelpLibrary.Model.JFT_Memory r) { return r.ResId.ToString() == resid; });
                if (objNewReview == null)
                {
                    objNewReview = new SystemHelpLibrary.Model.JFT_Memory()
                    {
                        ResId = Convert.ToInt32(resid),
                        AddTime = DateTime.Now.ToString("yyyy-MM-dd"),
                        MemoryStep = 0
                    };
                    Memories.Add(objNewReview);
                }
            }
            SystemHelpLibrary.Model.JFT_Memory japanNewReview = new SystemHelpLibrary.Model.JFT_Memory()
            {
                ResId = objNewReview.ResId,
                AddTime = objNewReview.AddTime,
                MemoryStep = objNewReview.MemoryStep
            };

            //获取用户的回答
            TiMuInfo testInfo = Common.UserAnswer.Find(delegate(TiMuInfo o) { return o.ResID == resid; });
            TiMuInfo testInfoAnswer = Common.TestAnswer.Find(delegate(TiMuInfo o) { return o.ResID == resid; });

            //如果回答正确
            if (testInfo.Answers[0] == testInfoAnswer.Answers[0])
            {
                return;
            }


            // Each wrong answer raises MemoryStep by one over the cached value, e.g. 0 becomes 1,
            // and the row is updated if it exists or inserted if not.
            japanNewReview.MemoryStep = japanNewReview.MemoryStep + 1;
            SystemHelpLibrary.BLL.JFT_Memory objMemoryDb = new SystemHelpLibrary.BLL.JFT_Memory();
            if (objMemoryDb.Exists(resid))
            {
                objMemoryDb.update(japanNewReview);
            }
            else
            {
                objMemoryDb.Insert(japanNewReview);
            }

        }
        #endregion

        #region 笔记相关
        /// <summary>
        /// 笔记按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Notes_Click(object sender, EventArgs e)
        {
            // Opens the note dialog for the ResID of the card at the current number.
            BtnCard btn = SelectCard(currentNumber.ToString());
            new SystemControls.Common.BijiFrame(btn.Tag.ToString()).ShowDialog();
        }

        /// <summary>
        /// 查看视频讲解
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Video_Click(object sender, EventArgs e)
        {
            // Opens the video dialog for the current problem and course sign; any exception,
            // including a missing card, ends in the message box.
            try
            {
                BtnCard button = SelectCard(currentNumber.ToString());
                new SystemControls.Common.ProblemSyn(button.Tag.ToString(), Common.CurrentCourse.Sign).ShowDialog();
            }
            catch
            {
                MessageBox.Show(this, "无视频！！！");
            }
        }

        private void TestPicture_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 左键按下加深
        /// </summary>
        private void pictureBox3_MouseDown(object sender, MouseEventArgs e)
        {
            // Shows the pressed image on the submit button while the mouse button is down.
            pictureBox3.Image = TelteVio.Properties.Resources.ResourceBitmap48();
        }

        /// <summary>
        /// 鼠标抬起之后恢复
        /// </summary>
        private void pictureBox3_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the normal submit image when the mouse button is released.
            pictureBox3.Image = TelteVio.Properties.Resources.ResourceBitmapSubmit();
        }

        /// <summary>
        /// 单击题型标签，切换相关题目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProblemTypeLabel_Click(object sender, EventArgs e)
        {
            // Switches to the section of the clicked sidebar label and highlights that label in
            // white. The navigation handlers also call it directly with label5, label7 or label13.
            // The number of the section being left is saved before the new one loads, so every
            // section reopens where it was.
            foreach (object obj in this.panel2.Controls)
            {
                if (obj is Label)
                {
                    ((Label)obj).BackColor = SystemColors.ControlDark;
                }
            }
            ((Label)sender).BackColor = Color.White;
            int problemType = -1;
            switch (currentProblemType)
            {
                case 1:
                    singleChoiceNumber = currentNumber;
                    break;
                case 351:
                    fiveChooseFourNumber = currentNumber;
                    break;
                case 352:
                    fiveChooseTwoNumber = currentNumber;
                    break;
            }

            // Only the three label names map to a type; any other sender leaves problemType at -1.
            switch (((Label)sender).Name)
            {
                case "label5":
                    problemType = 1;
                    break;

                case "label7":
                    problemType = 351;
                    break;

                case "label13":
                    problemType = 352;
                    break;
            }
            LoadProblemType(problemType);
        }

        #region “主窗体”代码
        /// <summary>
        /// Disposes the component container when it exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Panel5/panel9 form the header with the submit, save and time controls.
        /// Panel2 is the left sidebar with the three section labels. Panel1 holds the browser and a
        /// bottom strip (panel4), which contains the card area panel6 and the navigation area
        /// panel3.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoiceFrm));
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.picoOfflineSyn = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pcAnSave = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picoOfflineSyn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcAnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.pictureBox5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 79);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(207, 554);
            this.panel2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.webBrowser1);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(207, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(938, 554);
            this.panel1.TabIndex = 2;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(938, 454);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 454);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(938, 100);
            this.panel4.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(698, 100);
            this.panel6.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pictureBox9);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.pictureBox2);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(698, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 100);
            this.panel3.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.picoOfflineSyn);
            this.panel7.Controls.Add(this.pictureBox7);
            this.panel7.Controls.Add(this.pcAnSave);
            this.panel7.Location = new System.Drawing.Point(12, 53);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(225, 39);
            this.panel7.TabIndex = 9;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackColor = System.Drawing.Color.DarkGray;
            this.pictureBox9.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox9.Location = new System.Drawing.Point(0, 0);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(1, 100);
            this.pictureBox9.TabIndex = 10;
            this.pictureBox9.TabStop = false;
            // 
            // picoOfflineSyn
            // 
            this.picoOfflineSyn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picoOfflineSyn.Image = global::TelteVio.Properties.Resources.ResourceBitmap31();
            this.picoOfflineSyn.Location = new System.Drawing.Point(151, 5);
            this.picoOfflineSyn.Name = "picoOfflineSyn";
            this.picoOfflineSyn.Size = new System.Drawing.Size(70, 30);
            this.picoOfflineSyn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picoOfflineSyn.TabIndex = 2;
            this.picoOfflineSyn.TabStop = false;
            this.picoOfflineSyn.Tag = "1";
            this.picoOfflineSyn.Click += new System.EventHandler(this.Video_Click);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox7.Image = global::TelteVio.Properties.Resources.ResourceBitmap01();
            this.pictureBox7.Location = new System.Drawing.Point(5, 5);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(70, 30);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 2;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Tag = "1";
            this.pictureBox7.Click += new System.EventHandler(this.LayoutToggle_Click);
            // 
            // pcAnSave
            // 
            this.pcAnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcAnSave.Image = global::TelteVio.Properties.Resources.ResourceBitmap06();
            this.pcAnSave.Location = new System.Drawing.Point(78, 5);
            this.pcAnSave.Name = "pcAnSave";
            this.pcAnSave.Size = new System.Drawing.Size(70, 30);
            this.pcAnSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcAnSave.TabIndex = 2;
            this.pcAnSave.TabStop = false;
            this.pcAnSave.Tag = "1";
            this.pcAnSave.Visible = false;
            this.pcAnSave.Click += new System.EventHandler(this.Notes_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::TelteVio.Properties.Resources.ResourceBitmap08();
            this.pictureBox2.Location = new System.Drawing.Point(117, 9);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(91, 30);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.NextProblem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TelteVio.Properties.Resources.ResourceBitmap26();
            this.pictureBox1.Location = new System.Drawing.Point(27, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(91, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.PreviousProblem_Click);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Image = ((System.Drawing.Image)(resources.GetObject("label13.Image")));
            this.label13.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Location = new System.Drawing.Point(1, 119);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(206, 44);
            this.label13.TabIndex = 1;
            this.label13.Text = "    五选二";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Click += new System.EventHandler(this.ProblemTypeLabel_Click);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
            this.label7.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Location = new System.Drawing.Point(1, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(206, 44);
            this.label7.TabIndex = 1;
            this.label7.Text = "    五选四";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Click += new System.EventHandler(this.ProblemTypeLabel_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Image = global::TelteVio.Properties.Resources.ResourceBitmap20();
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(1, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(206, 44);
            this.label5.TabIndex = 1;
            this.label5.Text = "    单选题";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Click += new System.EventHandler(this.ProblemTypeLabel_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::TelteVio.Properties.Resources.ResourceBitmap44();
            this.pictureBox5.Location = new System.Drawing.Point(180, 1);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(26, 26);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Tag = "true";
            this.pictureBox5.Click += new System.EventHandler(this.SideBarToggle_Click);
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = global::TelteVio.Properties.Resources.ResourceBitmap18();
            this.panel5.Controls.Add(this.panel9);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1145, 79);
            this.panel5.TabIndex = 0;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.BackgroundImage = global::TelteVio.Properties.Resources.ResourceBitmap43();
            this.panel9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel9.Controls.Add(this.pictureBox10);
            this.panel9.Controls.Add(this.pictureBox8);
            this.panel9.Controls.Add(this.pictureBox3);
            this.panel9.Controls.Add(this.label8);
            this.panel9.Controls.Add(this.panel10);
            this.panel9.Controls.Add(this.pictureBox4);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1145, 79);
            this.panel9.TabIndex = 3;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox10.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox10.Image = global::TelteVio.Properties.Resources.ResourceBitmap19();
            this.pictureBox10.Location = new System.Drawing.Point(965, 5);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(59, 22);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox10.TabIndex = 7;
            this.pictureBox10.TabStop = false;
            this.pictureBox10.Visible = false;
            this.pictureBox10.Click += new System.EventHandler(this.TestPicture_Click);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox8.Image = global::TelteVio.Properties.Resources.ResourceBitmap22();
            this.pictureBox8.Location = new System.Drawing.Point(879, 5);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(78, 22);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 7;
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Click += new System.EventHandler(this.SaveProgress_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = global::TelteVio.Properties.Resources.ResourceBitmapSubmit();
            this.pictureBox3.Location = new System.Drawing.Point(1068, 8);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(66, 60);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.SubmitExam_Click);
            this.pictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseDown);
            this.pictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseUp);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(963, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 16);
            this.label8.TabIndex = 5;
            this.label8.Text = "120分钟";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.Controls.Add(this.label19);
            this.panel10.Controls.Add(this.label18);
            this.panel10.Controls.Add(this.label4);
            this.panel10.Controls.Add(this.label2);
            this.panel10.Controls.Add(this.label3);
            this.panel10.Controls.Add(this.label10);
            this.panel10.Location = new System.Drawing.Point(362, 5);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(372, 64);
            this.panel10.TabIndex = 4;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Gray;
            this.label19.Location = new System.Drawing.Point(197, 57);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(141, 2);
            this.label19.TabIndex = 4;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Gray;
            this.label18.Location = new System.Drawing.Point(197, 30);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(141, 2);
            this.label18.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(197, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "考生姓名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(197, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "MSC20120BI-J5-0050";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(106, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "考试项目：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(106, 41);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "准考证：";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox4.Image = global::TelteVio.Properties.Resources.ResourceBitmap23();
            this.pictureBox4.Location = new System.Drawing.Point(691, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(454, 79);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 3;
            this.pictureBox4.TabStop = false;
            // 
            // ChoiceFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1145, 633);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChoiceFrm";
            this.Text = "选择题";
            this.Load += new System.EventHandler(this.ChoiceFrm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChoiceFrm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChoiceFrm_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picoOfflineSyn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcAnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region 倒计时
        /// <summary>
        /// Countdown for the parameterless constructor. It shows minutes and seconds without zero
        /// padding, e.g. 3599 gives "59: 59" and 65 gives "1: 5".
        /// </summary>
        private void myTimer_Tick(object sender, EventArgs e)
        {
            Common.TestTimeleft--;
            label8.Text = String.Format("{0}: {1}", Common.TestTimeleft / 60, Common.TestTimeleft % 60);
            // At zero the timer is stopped and the exam submitted with null arguments;
            // SubmitExam_Click then submits even if its dialog is cancelled.
            if (Common.TestTimeleft <= 0)
            {
                myTimer.Enabled = false;
                SubmitExam_Click(null, null);
            }
            // A one-time warning when exactly five minutes (300 seconds) remain.
            if (Common.TestTimeleft == 300)
            {
                MessageBox.Show(this, "剩余时间还有5分钟，请抓紧时间", "错误消息");
            }
        }
        #endregion
        #region 练习模式倒计时
        /// <summary>
        /// Countdown for the exam-number constructor. Its body is the same as myTimer_Tick, so the
        /// display, the submit at zero and the five-minute warning behave the same.
        /// </summary>
        private void practiceTimer_Tick(object sender, EventArgs e)
        {
            Common.TestTimeleft--;
            label8.Text = String.Format("{0}: {1}", Common.TestTimeleft / 60, Common.TestTimeleft % 60);
            if (Common.TestTimeleft <= 0)
            {
                // The timer is stopped before submitting so no later tick reaches SubmitExam_Click
                // again.
                myTimer.Enabled = false;
                SubmitExam_Click(null, null);
            }
            // The warning appears only on the tick that lands exactly on 300 seconds.
            if (Common.TestTimeleft == 300)
            {
                MessageBox.Show(this, "剩余时间还有5分钟，请抓紧时间", "错误消息");
            }
        }
        #endregion
    }
}

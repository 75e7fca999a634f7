/*
 * A clickable tile control: one label docked to fill the whole control shows text and an image,
 * and clicking that label raises the control's btnClick event with the control as sender.
 * BottomColor, SetImage and SetText read and write the label directly, while IsAnswered is a flag
 * the control itself never reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelteVio
{
    public class BtnCard : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label2;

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
            this.label2 = new Label();
            this.SuspendLayout();
            this.label2.BackColor = Color.Transparent;
            this.label2.Cursor = Cursors.Hand;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Font = new Font(StringLookup.Get(1382), 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.label2.ForeColor = Color.Black;
            this.label2.Image = global::TelteVio.Properties.Resources.ResourceBitmap42();
            this.label2.Location = new Point(0, 0);
            this.label2.Name = StringLookup.Get(7650);
            this.label2.Size = new Size(36, 40);
            this.label2.TabIndex = 2;
            this.label2.Text = StringLookup.Get(3216);
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Click += new EventHandler(this.label1_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.label2);
            this.Name = StringLookup.Get(7672);
            this.Size = new Size(36, 40);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only stored; nothing in this control changes its look when the flag changes.
        /// </summary>
        private bool _isAnswered = false;
        /// <summary>
        /// 获取或设置用户是否回答
        /// </summary>
        public bool IsAnswered
        {
            get { return _isAnswered; }
            set { _isAnswered = value; }
        }
        /// <summary>
        /// 设置底部颜色
        /// </summary>
        public Color BottomColor
        {
            get
            {
                // The label fills the control, so its background is the colour of the whole tile.
                return label2.BackColor;
            }
            set
            {
                label2.BackColor = value;
            }
        }
        /// <summary>
        /// 设置图片
        /// </summary>
        public Image SetImage
        {
            get
            {
                return label2.Image;
            }
            set
            {
                label2.Image = value;
            }
        }
        /// <summary>
        /// 设置文字
        /// </summary>
        public string SetText
        {
            get
            {
                return label2.Text;
            }
            set
            {
                label2.Text = value;
            }
        }
        public BtnCard()
        {
            InitializeComponent();           
        }   
        /// <summary>
        /// Backing delegate for btnClick; the custom add and remove accessors only forward
        /// subscriptions to it.
        /// </summary>
        private EventHandler _event;
        public event EventHandler btnClick  //外部接口方法
        {
            add
            {
                _event += value;          //实现外部事件的增加 
            }
            remove
            {
                _event -= value;        //实现外部事件的减少 
            }
        }
        private void label1_Click(object sender, EventArgs e)//当鼠标点击Label时内部方法
        {
            // With no subscribers the click is ignored; otherwise every handler gets this control
            // as sender and empty event args.
            if (_event != null)
            {
                _event(this, new EventArgs());     //内部事件触发出发  
            }
        }
    }
}

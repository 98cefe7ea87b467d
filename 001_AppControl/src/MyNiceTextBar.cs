using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 推子：标题、竖直滑条（带刻度值）、数值框和上下按钮、静音和反相按钮
    /// </summary>
    public class MyNiceTextBar : UserControl
    {
        /// <summary>
        /// 刻度值的位置：TickMarks 紧靠滑条刻度，Edge 靠控件左边
        /// </summary>
        public enum TickMode
        {
            TickMarks,
            Edge
        }

        private TrackBar tkBar;
        private MyLable lbl_Value;
        private MyBaseButton btn_Down;
        private MyUpDownText txt_Value;
        private MyBaseButton btn_Up;
        protected CheckBox chk_Mute;
        protected CheckBox chk_Phase;

        private float _value = 0;
        private float _minValue = 0;
        private float _maxValue = 100;
        private float _smallChange = 1;
        private float _tickFrequency = 10;
        private int _tickStep = 1;
        private TickMode _tickType = TickMode.TickMarks;
        private bool _activity = false;

        public MyNiceTextBar()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            UpdateBar();
        }

        #region 事件
        /// <summary>
        /// 用户改变了数值（滑条、数值框或上下按钮）
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// 上下按钮改变数值之后
        /// </summary>
        public event EventHandler UpDowClick;

        public event EventHandler MuteButtonClick;

        public event EventHandler PhaseButtonClick;

        /// <summary>
        /// 在滑条上松开鼠标
        /// </summary>
        public event MouseEventHandler BarMouseUp;
        #endregion

        #region 属性
        /// <summary>
        /// 竖直滑条
        /// </summary>
        public TrackBar TkBar
        {
            get { return tkBar; }
        }

        public float Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(_minValue, Math.Min(_maxValue, value));
                txt_Value.Value = _value;
                UpdateBar();
            }
        }

        public float MinValue
        {
            get { return _minValue; }
            set { _minValue = value; UpdateBar(); }
        }

        public float MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; UpdateBar(); }
        }

        /// <summary>
        /// 滑条和上下按钮的步进值
        /// </summary>
        public float SmallChange
        {
            get { return _smallChange; }
            set { _smallChange = value; UpdateBar(); }
        }

        /// <summary>
        /// 标注刻度值的间隔
        /// </summary>
        public float TickFrequency
        {
            get { return _tickFrequency; }
            set { _tickFrequency = value; UpdateBar(); }
        }

        /// <summary>
        /// 两个标注刻度之间的等分数
        /// </summary>
        public int TickStep
        {
            get { return _tickStep; }
            set { _tickStep = value; UpdateBar(); }
        }

        public TickStyle TickStyle
        {
            get { return tkBar.TickStyle; }
            set { tkBar.TickStyle = value; }
        }

        public TickMode TickType
        {
            get { return _tickType; }
            set { _tickType = value; this.Invalidate(); }
        }

        public bool MuteValue
        {
            get { return chk_Mute.Checked; }
            set { chk_Mute.Checked = value; }
        }

        public bool PhaseValue
        {
            get { return chk_Phase.Checked; }
            set { chk_Phase.Checked = value; }
        }

        /// <summary>
        /// 当前活动的通道
        /// </summary>
        public bool Activity
        {
            get { return _activity; }
            set { _activity = value; this.Invalidate(); }
        }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; this.Invalidate(); }
        }
        #endregion

        public void SetLableText(string NameAndTexts)
        {
            ControlMess.SetLableText(this, NameAndTexts);
        }

        private int ToPos(float val)
        {
            return (int)Math.Round((val - _minValue) / _smallChange);
        }

        /// <summary>
        /// 按范围、步进和刻度设置滑条及数值框
        /// </summary>
        private void UpdateBar()
        {
            tkBar.Maximum = Math.Max(0, ToPos(_maxValue));
            tkBar.Value = Math.Max(0, Math.Min(tkBar.Maximum, ToPos(_value)));
            tkBar.TickFrequency = Math.Max(1, (int)Math.Round(_tickFrequency / _tickStep / _smallChange));
            tkBar.LargeChange = tkBar.TickFrequency;
            txt_Value.MinValue = _minValue;
            txt_Value.MaxValue = _maxValue;
            txt_Value.Increment = _smallChange;
            this.Invalidate();
        }

        /// <summary>
        /// 用户改变数值：值有变化时触发 ValueChanged
        /// </summary>
        private void SetByUser(float val)
        {
            float old = _value;
            this.Value = val;
            if (_value != old) OnValueChanged(EventArgs.Empty);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        private void tkBar_Scroll(object sender, EventArgs e)
        {
            SetByUser(_minValue + tkBar.Value * _smallChange);
        }

        private void tkBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (BarMouseUp != null) BarMouseUp(this, e);
        }

        private void txt_Value_ValueChanged(object sender, EventArgs e)
        {
            SetByUser(txt_Value.Value);
        }

        private void btn_UpDown_Click(object sender, EventArgs e)
        {
            SetByUser(_value + (sender == btn_Up ? _smallChange : -_smallChange));
            if (UpDowClick != null) UpDowClick(this, e);
        }

        private void chk_Mute_Click(object sender, EventArgs e)
        {
            if (MuteButtonClick != null) MuteButtonClick(this, e);
        }

        private void chk_Phase_Click(object sender, EventArgs e)
        {
            if (PhaseButtonClick != null) PhaseButtonClick(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle title = new Rectangle(0, 0, this.Width, 20);
            if (_activity)
            {
                using (Brush br = new SolidBrush(ControlMess.AppColor))
                {
                    g.FillRectangle(br, title);
                }
            }
            TextRenderer.DrawText(g, this.Text, this.Font, title, _activity ? Color.White : this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (_tickFrequency <= 0 || _maxValue <= _minValue) return;
            // 刻度值：滑块中心的行程为滑条高度减去上下各 13 像素
            float top = tkBar.Top + 13;
            float height = tkBar.Height - 26;
            TextFormatFlags align = _tickType == TickMode.TickMarks ? TextFormatFlags.Right : TextFormatFlags.Left;
            for (float v = (float)Math.Ceiling(_minValue / _tickFrequency) * _tickFrequency; v <= _maxValue; v += _tickFrequency)
            {
                int y = (int)(top + (_maxValue - v) / (_maxValue - _minValue) * height);
                Rectangle rect = new Rectangle(0, y - 7, tkBar.Left - 2, 14);
                TextRenderer.DrawText(g, v.ToString(), this.Font, rect, this.ForeColor, align | TextFormatFlags.VerticalCenter);
            }
        }

        private void InitializeComponent()
        {
            this.tkBar = new TrackBar();
            this.lbl_Value = new MyLable();
            this.btn_Down = new MyBaseButton();
            this.txt_Value = new MyUpDownText();
            this.btn_Up = new MyBaseButton();
            this.chk_Mute = new CheckBox();
            this.chk_Phase = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tkBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tkBar
            // 
            this.tkBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tkBar.AutoSize = false;
            this.tkBar.Location = new Point(38, 24);
            this.tkBar.Name = "tkBar";
            this.tkBar.Orientation = Orientation.Vertical;
            this.tkBar.Size = new Size(45, 396);
            this.tkBar.TabIndex = 0;
            this.tkBar.Scroll += new EventHandler(this.tkBar_Scroll);
            this.tkBar.MouseUp += new MouseEventHandler(this.tkBar_MouseUp);
            // 
            // lbl_Value
            // 
            this.lbl_Value.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbl_Value.Location = new Point(4, 426);
            this.lbl_Value.Name = "lbl_Value";
            this.lbl_Value.Size = new Size(102, 14);
            this.lbl_Value.Text = "Value";
            this.lbl_Value.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_Value.TextStyle = TextStyle.None;
            // 
            // btn_Down
            // 
            this.btn_Down.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btn_Down.Location = new Point(4, 444);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.Size = new Size(22, 20);
            this.btn_Down.TabIndex = 1;
            this.btn_Down.Text = "-";
            this.btn_Down.Click += new EventHandler(this.btn_UpDown_Click);
            // 
            // txt_Value
            // 
            this.txt_Value.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txt_Value.Location = new Point(28, 444);
            this.txt_Value.Name = "txt_Value";
            this.txt_Value.Places = 1;
            this.txt_Value.ShowBorder = true;
            this.txt_Value.Size = new Size(54, 20);
            this.txt_Value.TabIndex = 2;
            this.txt_Value.TextAlign = HorizontalAlignment.Center;
            this.txt_Value.Unit = "dB";
            this.txt_Value.ValueChanged += new EventHandler(this.txt_Value_ValueChanged);
            // 
            // btn_Up
            // 
            this.btn_Up.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btn_Up.Location = new Point(84, 444);
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.Size = new Size(22, 20);
            this.btn_Up.TabIndex = 3;
            this.btn_Up.Text = "+";
            this.btn_Up.Click += new EventHandler(this.btn_UpDown_Click);
            // 
            // chk_Mute
            // 
            this.chk_Mute.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chk_Mute.Appearance = Appearance.Button;
            this.chk_Mute.Location = new Point(8, 470);
            this.chk_Mute.Name = "chk_Mute";
            this.chk_Mute.Size = new Size(94, 24);
            this.chk_Mute.TabIndex = 4;
            this.chk_Mute.Text = "Mute";
            this.chk_Mute.TextAlign = ContentAlignment.MiddleCenter;
            this.chk_Mute.Click += new EventHandler(this.chk_Mute_Click);
            // 
            // chk_Phase
            // 
            this.chk_Phase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chk_Phase.Appearance = Appearance.Button;
            this.chk_Phase.Location = new Point(8, 498);
            this.chk_Phase.Name = "chk_Phase";
            this.chk_Phase.Size = new Size(94, 24);
            this.chk_Phase.TabIndex = 5;
            this.chk_Phase.Text = "Phase";
            this.chk_Phase.TextAlign = ContentAlignment.MiddleCenter;
            this.chk_Phase.Click += new EventHandler(this.chk_Phase_Click);
            // 
            // MyNiceTextBar
            // 
            this.Controls.Add(this.tkBar);
            this.Controls.Add(this.lbl_Value);
            this.Controls.Add(this.btn_Down);
            this.Controls.Add(this.txt_Value);
            this.Controls.Add(this.btn_Up);
            this.Controls.Add(this.chk_Mute);
            this.Controls.Add(this.chk_Phase);
            this.Size = new Size(110, 530);
            ((System.ComponentModel.ISupportInitialize)(this.tkBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

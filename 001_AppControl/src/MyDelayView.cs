/*
 * Shows a delay as three linked editable numbers, milliseconds, centimeters and feet, under a
 * painted title and an optional divider line. The millisecond figure in _value is the single
 * source of truth. The Value setter clamps it to MinValue..MaxValue, snaps it with GetValidValue,
 * rounds it to txt_Ms.Places decimals and writes it to all three fields, using MsToOther for the
 * cm and ft figures. An edit in any field comes back through that field's ValueChanged handler, is
 * converted to milliseconds by OtherToMs, passes through the same setter and then raises this
 * control's ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace AppControl
{
    public class MyDelayView : PictureBox,IText
    {
        /// <summary>
        /// Each row is a panel holding a label and an up-down field, both docked left; the label is
        /// at x 1 and the field at x 97.
        /// </summary>
        private MyLable lbl_Ms;
        private MyLable lbl_Cm;
        private MyLable lbl_Ft;
        private MyUpDownText txt_Ms;
        private MyUpDownText txt_Cm;
        private MyUpDownText txt_Ft;
        private MyPanel myPanel1;
        private MyPanel myPanel2;
        private MyPanel myPanel3;

        /// <summary>
        /// Stored delay in milliseconds; only the Value setter assigns it, after clamping, snapping
        /// and rounding.
        /// </summary>
        private float _value = 0.00F;
        private byte _bypass = 0;
        private bool _showLine = false;
        private System.Drawing.Font _titleFont = SystemFonts.DefaultFont;
        private Color _titleForeColor = Color.FromArgb(196, 211, 218);
        private Color _lableForeColor = Color.FromArgb(196, 211, 218);
        private Align _textAlign = Align.Left;
        /// <summary>
        /// The range and step are in milliseconds; the cm and ft fields get converted copies
        /// through MsToOther.
        /// </summary>
        private float _maxvalue = 20;
        private float _minValue = 0;
        private float _stepvalue = 0.01f;
        /// <summary>
        /// Read only by GetValidValue; changing it does not re-snap the current value.
        /// </summary>
        private float _fs = 48;
        System.ComponentModel.IContainer components = null;

        public enum Align
        {
            Left=0,
            Center=1,
            Right=2
        };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer ranges are 0–20 ms, 0–680 cm and 0–22.31 ft, which match MsToOther(20) for
        /// each unit; the constructor recomputes the cm and ft limits from the fields anyway.
        /// </summary>
        private void InitializeComponent()
        {
            this.myPanel3 = new MyPanel();
            this.txt_Ms = new MyUpDownText();
            this.lbl_Ms = new MyLable();
            this.myPanel2 = new MyPanel();
            this.txt_Cm = new MyUpDownText();
            this.lbl_Cm = new MyLable();
            this.myPanel1 = new MyPanel();
            this.txt_Ft = new MyUpDownText();
            this.lbl_Ft = new MyLable();
            this.myPanel3.SuspendLayout();
            this.myPanel2.SuspendLayout();
            this.myPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // myPanel3
            // 
            this.myPanel3.BackColor = Color.Transparent;
            this.myPanel3.Border3DStyle = MyPanel.BorderMode.None;
            this.myPanel3.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel3.Controls.Add(this.txt_Ms);
            this.myPanel3.Controls.Add(this.lbl_Ms);
            this.myPanel3.Location = new Point(7, 27);
            this.myPanel3.MouseWheelScroll = true;
            this.myPanel3.Name = "myPanel3";
            this.myPanel3.Padding = new Padding(0);
            this.myPanel3.Size = new Size(176, 17);
            this.myPanel3.TabIndex = 12;
            // 
            // txt_Ms
            // 
            this.txt_Ms.AutoSize = true;
            this.txt_Ms.BackColor = Color.Transparent;
            this.txt_Ms.Dock = DockStyle.Left;
            this.txt_Ms.Increment = 0.1F;
            this.txt_Ms.Location = new Point(97, 1);
            this.txt_Ms.MaxValue = 20F;
            this.txt_Ms.MinValue = 0F;
            this.txt_Ms.Name = "txt_Ms";
            this.txt_Ms.Places = 2;
            this.txt_Ms.ReadOnly = false;
            this.txt_Ms.ShowBorder = false;
            this.txt_Ms.ShowDownButton = false;
            this.txt_Ms.ShowUpDown = false;
            this.txt_Ms.Size = new Size(75, 14);
            this.txt_Ms.TabIndex = 7;
            this.txt_Ms.TextAlign = HorizontalAlignment.Center;
            this.txt_Ms.Unit = "ms";
            this.txt_Ms.Value = 0F;
            // 
            // lbl_Ms
            // 
            this.lbl_Ms.AutoSize = true;
            this.lbl_Ms.BackColor = Color.Transparent;
            this.lbl_Ms.Dock = DockStyle.Left;
            this.lbl_Ms.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Ms.ForeColor = Color.FromArgb(196, 211, 218);
            this.lbl_Ms.Location = new Point(1, 1);
            this.lbl_Ms.Name = "lbl_Ms";
            this.lbl_Ms.Size = new Size(96, 12);
            this.lbl_Ms.TabIndex = 0;
            this.lbl_Ms.Text = "Millisecond :";
            this.lbl_Ms.TextStyle = TextStyle.None;
            // 
            // myPanel2
            // 
            this.myPanel2.BackColor = Color.Transparent;
            this.myPanel2.Border3DStyle = MyPanel.BorderMode.None;
            this.myPanel2.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel2.Controls.Add(this.txt_Cm);
            this.myPanel2.Controls.Add(this.lbl_Cm);
            this.myPanel2.Location = new Point(7, 50);
            this.myPanel2.MouseWheelScroll = true;
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Padding = new Padding(0);
            this.myPanel2.Size = new Size(176, 17);
            this.myPanel2.TabIndex = 11;
            // 
            // txt_Cm
            // 
            this.txt_Cm.AutoSize = true;
            this.txt_Cm.BackColor = Color.Transparent;
            this.txt_Cm.Dock = DockStyle.Left;
            this.txt_Cm.Increment = 0.1F;
            this.txt_Cm.Location = new Point(97, 1);
            this.txt_Cm.MaxValue = 680F;
            this.txt_Cm.MinValue = 0F;
            this.txt_Cm.Name = "txt_Cm";
            this.txt_Cm.Places = 2;
            this.txt_Cm.ReadOnly = false;
            this.txt_Cm.ShowBorder = false;
            this.txt_Cm.ShowDownButton = false;
            this.txt_Cm.ShowUpDown = false;
            this.txt_Cm.Size = new Size(75, 14);
            this.txt_Cm.TabIndex = 8;
            this.txt_Cm.TextAlign = HorizontalAlignment.Center;
            this.txt_Cm.Unit = "cm";
            this.txt_Cm.Value = 0F;
            // 
            // lbl_Cm
            // 
            this.lbl_Cm.AutoSize = true;
            this.lbl_Cm.BackColor = Color.Transparent;
            this.lbl_Cm.Dock = DockStyle.Left;
            this.lbl_Cm.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Cm.ForeColor = Color.FromArgb(196, 211, 218);
            this.lbl_Cm.Location = new Point(1, 1);
            this.lbl_Cm.Name = "lbl_Cm";
            this.lbl_Cm.Size = new Size(96, 12);
            this.lbl_Cm.TabIndex = 1;
            this.lbl_Cm.Text = "Centimeter  :";
            this.lbl_Cm.TextStyle = TextStyle.None;
            // 
            // myPanel1
            // 
            this.myPanel1.BackColor = Color.Transparent;
            this.myPanel1.Border3DStyle = MyPanel.BorderMode.None;
            this.myPanel1.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel1.Controls.Add(this.txt_Ft);
            this.myPanel1.Controls.Add(this.lbl_Ft);
            this.myPanel1.Location = new Point(7, 73);
            this.myPanel1.MouseWheelScroll = true;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new Padding(0);
            this.myPanel1.Size = new Size(176, 17);
            this.myPanel1.TabIndex = 10;
            // 
            // txt_Ft
            // 
            this.txt_Ft.AutoSize = true;
            this.txt_Ft.BackColor = Color.Transparent;
            this.txt_Ft.Dock = DockStyle.Left;
            this.txt_Ft.Increment = 0.1F;
            this.txt_Ft.Location = new Point(97, 1);
            this.txt_Ft.MaxValue = 22.31F;
            this.txt_Ft.MinValue = 0F;
            this.txt_Ft.Name = "txt_Ft";
            this.txt_Ft.Places = 2;
            this.txt_Ft.ReadOnly = false;
            this.txt_Ft.ShowBorder = false;
            this.txt_Ft.ShowDownButton = false;
            this.txt_Ft.ShowUpDown = false;
            this.txt_Ft.Size = new Size(75, 14);
            this.txt_Ft.TabIndex = 9;
            this.txt_Ft.TextAlign = HorizontalAlignment.Center;
            this.txt_Ft.Unit = "ft";
            this.txt_Ft.Value = 0F;
            // 
            // lbl_Ft
            // 
            this.lbl_Ft.AutoSize = true;
            this.lbl_Ft.BackColor = Color.Transparent;
            this.lbl_Ft.Dock = DockStyle.Left;
            this.lbl_Ft.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Ft.ForeColor = Color.FromArgb(196, 211, 218);
            this.lbl_Ft.Location = new Point(1, 1);
            this.lbl_Ft.Name = "lbl_Ft";
            this.lbl_Ft.Size = new Size(96, 12);
            this.lbl_Ft.TabIndex = 2;
            this.lbl_Ft.Text = "Feet        :";
            this.lbl_Ft.TextStyle = TextStyle.None;
            // 
            // MyDelayView
            // 
            this.Controls.Add(this.myPanel3);
            this.Controls.Add(this.myPanel2);
            this.Controls.Add(this.myPanel1);
            this.Size = new Size(196, 106);
            this.myPanel3.ResumeLayout(false);
            this.myPanel3.PerformLayout();
            this.myPanel2.ResumeLayout(false);
            this.myPanel2.PerformLayout();
            this.myPanel1.ResumeLayout(false);
            this.myPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #region 属性
        [Category("附加属性"), DefaultValue(0), Description("当前值")]
        public float Value
        {
            get { return _value; }
            set
            {
                // The early return on an unchanged value also ends re-entry: if pushing to the
                // fields below raises their ValueChanged, the handlers call back into this setter
                // with a value that converts back to _value.
                if (_value == value) return;
                float clampedValue;
                if (value < _minValue)
                {
                    clampedValue = _minValue;
                }
                else if (value > _maxvalue)
                {
                    clampedValue = _maxvalue;
                }
                else
                {
                    clampedValue = value;
                }
                float newValue;
                // The snapping direction follows the change: a smaller value snaps with "-" and a
                // larger or equal one with "+".
                if (clampedValue < _value)
                {
                    newValue = GetValidValue(clampedValue, "-");
                }
                else
                {
                    newValue = GetValidValue(clampedValue, "+");
                }
                // With Places = 2 this builds "0.00", so 1.234 becomes the string "1.23" and is
                // parsed back to 1.23.
                string str = "0." .PadRight(txt_Ms.Places + 2,'0');
                // _value is assigned before the fields are updated, so any handler that re-enters
                // sees the new value and returns early.
                _value = float.Parse(newValue.ToString(str));
                txt_Ms.Value = _value;
                // For example, 10 ms gives 340 cm and about 11.15 ft.
                txt_Cm.Value = MsToOther(_value, txt_Cm.Unit);
                txt_Ft.Value = MsToOther(_value, txt_Ft.Unit);
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("The text associated with the control.")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        [Category("附加属性")]
        [Description("旁通")]
        public byte Bypass
        {
            get
            {
                return _bypass;
            }
            set
            {
                // Only stored; nothing in this control reads it or repaints for it.
                if (_bypass == value) return;
                _bypass = value;
            }
        }
       
        [Description("显示分割线"), Category("附加属性")]
        public bool ShowLine 
        { 
            get
            {
                return _showLine;
            }
            set
            {
                 if (_showLine == value) return;
                _showLine = value;
                this.Invalidate(false);
            }
        
        }
        [Description("指示标题的字体"), Category("附加属性")]
        public System.Drawing.Font TitleFont 
        { 
            get { return _titleFont; }
            set
            {
                // This compares references, so assigning an equal but separate Font object still
                // repaints.
                if (_titleFont == value) return;
                _titleFont = value;
                this.Invalidate(false);
            }
        }

        [Category("附加属性"), Description("标题文本颜色")]
        public Color TitleForeColor
        {
            get
            {
                return _titleForeColor;
            }
            set
            {
                if (_titleForeColor == value) return;
                _titleForeColor = value;
                this.Invalidate(false);
            }
        }
        [Category("附加属性"), Description("标签文本颜色")]
        public Color LableForeColor
        {
            get
            {
                return _lableForeColor;
            }
            set
            {
                // The labels repaint themselves, so no Invalidate is needed here.
                if (_lableForeColor == value) return;
                _lableForeColor = value;
                lbl_Cm.ForeColor = _lableForeColor;
                lbl_Ft.ForeColor = _lableForeColor;
                lbl_Ms.ForeColor = _lableForeColor;
            }
        }
        [Category("附加属性"), Description("指示标题文本的对齐方式")]
        public Align TextAling
        {
            get
            {
                return _textAlign;
            }
            set
            {
                if (_textAlign == value) return;
                _textAlign = value;
                this.Invalidate(false);
            }
        }
        [Description("最大值"), DefaultValue(0),Category("附加属性")]
        public float MaxValue
        {
            get
            {
                return _maxvalue;
            }
            set
            {
                // The current Value is not re-clamped here; the new limit applies on the next
                // assignment to Value.
                _maxvalue = value;
                txt_Ms.MaxValue = _maxvalue;
                txt_Cm.MaxValue = MsToOther(_maxvalue, txt_Cm.Unit);
                txt_Ft.MaxValue = MsToOther(_maxvalue, txt_Ft.Unit);
            }
        }
        [Category("附加属性")]
        [Description("最小值")]
        public float MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
                txt_Ms.MinValue = _minValue;
                txt_Cm.MinValue = MsToOther(_minValue, txt_Cm.Unit);
                txt_Ft.MinValue = MsToOther(_minValue, txt_Ft.Unit);
            }
        }
        [Description("步进值"), Category("附加属性"), DefaultValue(0.01F)]
        public float StepValue
        {
            get
            {
                return _stepvalue;
            }
            set
            {
                _stepvalue = value;
                txt_Ms.Increment = _stepvalue;
                // With the default 0.01 ms step, the cm field steps by 0.34 and the ft field by
                // about 0.0112.
                txt_Cm.Increment = MsToOther(_stepvalue,txt_Cm.Unit);
                txt_Ft.Increment = MsToOther(_stepvalue, txt_Ft.Unit);
            }
        }
        [Description("延时采样频率"), Category("附加属性")]
        public float Fs
        {
            get { return _fs; }
            set
            {
                _fs = value;
            }
        }
        #endregion
        #region 函數
        public MyDelayView()
        {

            // Double buffering and UserPaint let OnPaint draw the title and line without flicker,
            // and ResizeRedraw repaints them when the width changes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
               | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            txt_Ms.ValueChanged += new EventHandler(txt_Ms_ValueChanged);
            txt_Cm.ValueChanged += new EventHandler(txt_Cm_ValueChanged);
            txt_Ft.ValueChanged += new EventHandler(txt_Ft_ValueChanged);
            txt_Ms.GotFocus += new EventHandler(txt_GotFocus);
            txt_Ms.LostFocus += new EventHandler(txt_LostFocus);
            txt_Cm.GotFocus += new EventHandler(txt_GotFocus);
            txt_Cm.LostFocus += new EventHandler(txt_LostFocus);
            txt_Ft.GotFocus += new EventHandler(txt_GotFocus);
            txt_Ft.LostFocus += new EventHandler(txt_LostFocus);
            // These override the designer's cm and ft increments and limits so they follow the
            // millisecond fields.
            txt_Cm.Increment=MsToOther(_stepvalue,txt_Cm.Unit);
            txt_Ft.Increment=MsToOther(_stepvalue,txt_Ft.Unit);
            txt_Cm.MaxValue=MsToOther(_maxvalue,txt_Cm.Unit);
            txt_Ft.MaxValue=MsToOther(_maxvalue,txt_Ft.Unit);
            txt_Cm.MinValue=MsToOther(_minValue,txt_Cm.Unit);
            txt_Ft.MinValue=MsToOther(_minValue,txt_Ft.Unit);
            this.Text="FL Hight";
        }
        /// <summary>
        /// 获取控件中所有的标签文本
        /// </summary>
        /// <returns></returns>
        public string GetLableText()
        {
            string Texts = "";
            // The result has the form "name|text;name|text;name|text", with no trailing separator.
            Texts = Texts + lbl_Ms.Name + "|" + lbl_Ms.Text+";";
            Texts = Texts + lbl_Cm.Name + "|" + lbl_Cm.Text + ";";
            Texts = Texts + lbl_Ft.Name + "|" + lbl_Ft.Text;
            return Texts;
        }
        public void SetLableText(string NameAndTexts)
        {
            // Hands this control and the "name|text;..." string to ControlMess.
            ControlMess.SetLableText(this, NameAndTexts);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // This brush starts as ForeColor and becomes TitleForeColor only when a title is
            // drawn, so the divider line takes its color from whichever brush is current.
            Brush br = new SolidBrush(this.ForeColor);
            StringFormat sfLeft = new StringFormat();
            sfLeft.LineAlignment = StringAlignment.Center;
            sfLeft.Alignment = StringAlignment.Center;
            float y = 0;
            if (!string.IsNullOrEmpty(this.Text))
            {
                switch (_textAlign)
                {
                    case Align.Left:
                        sfLeft.Alignment = StringAlignment.Near;
                        break;
                    case Align.Center:
                        sfLeft.Alignment = StringAlignment.Center;
                        break;
                    case Align.Right:
                        sfLeft.Alignment = StringAlignment.Far;
                        break;
                }
                SizeF sizef = g.MeasureString(this.Text, _titleFont);
                br.Dispose();
                br = new SolidBrush(_titleForeColor);
                // The title box starts at x 8 and has 8 px of side margin on each side. Its bottom
                // becomes the y of the divider, which sits at y 1 when Text is empty.
                RectangleF rect = new RectangleF(8, 2, this.Width - 16, sizef.Height - 2);
                y = rect.Bottom;
                g.DrawString(this.Text, _titleFont, br, rect, sfLeft);
            }
            if (ShowLine)
            {
                y = y + 1f;
                // Draws a 2 px line across the width, inset 2 px on the left and 4 px on the
                // right.
                using (Pen pen = new Pen(br, 2f))
                {
                    g.DrawLine(pen, 2, y, this.Width - 4, y);
                }
            }
            if (this.BorderStyle == BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.SunkenOuter);
            }
            else if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Flat);
            }
            sfLeft.Dispose();
            br.Dispose();
        }
        /// <summary>
        /// Converts back from a field's unit to milliseconds: cm divides by 34, so 340 cm gives 10
        /// ms, and ft multiplies by 304.8/340, so 11.15 ft gives about 10 ms. Any other unit string
        /// returns the input unchanged.
        /// </summary>
        private float OtherToMs(float currentV, string unit)
        {
            float st = 1.0f;
            float ret = currentV;
            float c = 304.8F;

            switch (unit)
            {
                case "ms":
                    st = 1.0f;
                    break;
                case "cm":
                    st = 1.0f / 340.0F;
                    ret =currentV*10* st;
                    break;
                case "ft":
                    st = c / 340.0f ;
                    ret = currentV*st;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Converts milliseconds to a field's unit: cm is v/(1/340)/10, which is v*34, and ft is
        /// v*340/304.8, so 20 ms gives 680 cm and about 22.31 ft. Any other unit, including "ms",
        /// returns v unchanged.
        /// </summary>
        private float MsToOther(float currentV, string unit)
        {
            float st = 1.0f;
            float ret = currentV;
            float c = 304.8F;
           
            switch (unit)
            {
                case "ms":
                    st = 1.0f;
                    break;
                case "cm":
                    st = 1.0f / 340.0F;
                    ret = currentV / st/10;
                    break;
                case "ft":
                     st = c / 340.0f ;
                     ret = currentV / st ;
                    break;
            }
            return ret;
        }

        private float GetValidValue(float oldVal, string symbol)
        {
            return GetValidValue(oldVal, symbol, _fs, StepValue);
        }

        /// <summary>
        /// GetValidValue for a given sampling frequency fs and step.
        /// </summary>
        public static float GetValidValue(float oldVal, string symbol, float fs, float step)
        {
            float newVal;
            while (true)
            {
                float valfs = oldVal * fs;
                // Because fs multiplies and then divides, this works out to oldVal rounded to two
                // decimals, apart from float error. For example, 1.234 with fs 48 gives
                // 59.232*100/48 = 123.4, which rounds to 123, so the result is 1.23.
                newVal = Convert.ToSingle(Math.Round(valfs * 100 / fs) / 100);
                float tmpV1 = Convert.ToSingle(Math.Round(oldVal - step, 2));
                float tmpV2 = Convert.ToSingle(Math.Round(oldVal + step, 2));
                // The candidate is accepted unless it equals oldVal moved one step either way and
                // rounded to two decimals. With step 0.01 and oldVal 1.234, those are 1.22 and
                // 1.24, so 1.23 is returned at once.
                if (newVal != tmpV1 && newVal != tmpV2)
                {
                    break;
                }
                if (symbol == "+")
                {
                    oldVal = oldVal + step;
                }
                else
                {
                    oldVal = oldVal - step;
                    // When stepping down passes below zero, the candidate from before the step is
                    // returned.
                    if (oldVal < 0)
                    {
                        return newVal;
                    }
                }
            }
            return newVal;
        }
        #endregion
        #region ValueChanged事件(公共事件)
        [Category("附加属性"), Description("Value改变事件")]
        public event EventHandler ValueChanged;
        #endregion 
        #region 事件相应
        private void txt_GotFocus(object sender, EventArgs e)
        {
            // Focus moving into or out of any inner field raises this control's own GotFocus and
            // LostFocus. Moving between fields therefore raises LostFocus and then GotFocus.
            this.OnGotFocus(e);
        }

        private void txt_LostFocus(object sender, EventArgs e)
        {
            this.OnLostFocus(e);
        }
        #endregion

        /// <summary>
        /// ValueChanged is raised after Value has clamped and snapped the entry.
        /// </summary>
        private void txt_Ms_ValueChanged(object sender, EventArgs e)
        {
            float val = txt_Ms.Value;
            // The event is raised whenever the entered number differs from the stored value, even
            // if snapping in Value changes it.
            if (val == _value) return;
            Value = val;
            if (ValueChanged != null) ValueChanged(this, e);
        }

        private void txt_Ft_ValueChanged(object sender, EventArgs e)
        {
            // The feet entry is turned into milliseconds and sent through Value, so it comes back
            // clamped, snapped and rounded. This also rewrites the ft field itself.
            float ms=OtherToMs(txt_Ft.Value,txt_Ft.Unit);
            float old = _value;
            Value = ms;
            // Unlike the millisecond handler, this one raises ValueChanged only if _value actually
            // changed after clamping and snapping.
            if (_value != old && ValueChanged != null) ValueChanged(this, e);
        }

        private void txt_Cm_ValueChanged(object sender, EventArgs e)
        {
            // Same path as the feet handler: 340 cm becomes 10 ms before clamping and snapping.
            float ms = OtherToMs(txt_Cm.Value, txt_Cm.Unit);
            float old = _value;
            Value = ms;
            if (_value != old && ValueChanged != null) ValueChanged(this, e);
        }

    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 噪声门控件：阈值推子（带上下按钮）、启动/释放/比率/保持/拐点输入框和旁通按钮
    /// </summary>
    public class MyDrcControl : MyNiceTextBar
    {
        /// <summary>
        /// 用户最后改变的参数
        /// </summary>
        public enum DrcLogo
        {
            Thrd,
            Attack,
            Release,
            Ratio,
            Hold,
            Knee
        }

        private const int FieldsHeight = 110;
        private MyUpDownText txt_Attack;
        private MyUpDownText txt_Release;
        private MyUpDownText txt_Ratio;
        private MyUpDownText txt_Hold;
        private MyUpDownText txt_Knee;
        private CheckBox chk_Bypass;
        private uint[] _fixValues = new uint[0];
        private float _release = 0;
        private DrcLogo _logo = DrcLogo.Thrd;

        public MyDrcControl()
        {
            // 静音、反相按钮换成旁通按钮，阈值滑条让出参数输入框的位置
            chk_Mute.Visible = false;
            chk_Phase.Visible = false;
            foreach (Control c in this.Controls)
            {
                if (c.Top > this.TkBar.Bottom && c != chk_Mute && c != chk_Phase) c.Top -= FieldsHeight;
            }
            this.TkBar.Height -= FieldsHeight;
            txt_Attack = AddField("Attack", DrcLogo.Attack, "ms", 0);
            txt_Release = AddField("Release", DrcLogo.Release, "ms", 0);
            txt_Ratio = AddField("Ratio", DrcLogo.Ratio, "", 1);
            txt_Hold = AddField("Hold", DrcLogo.Hold, "ms", 0);
            txt_Knee = AddField("Knee", DrcLogo.Knee, "dB", 0);
            chk_Bypass = new CheckBox();
            chk_Bypass.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chk_Bypass.Appearance = Appearance.Button;
            chk_Bypass.Bounds = chk_Phase.Bounds;
            chk_Bypass.Name = "chk_Bypass";
            chk_Bypass.Text = "Bypass";
            chk_Bypass.TextAlign = ContentAlignment.MiddleCenter;
            chk_Bypass.Click += new EventHandler(chk_Bypass_Click);
            this.Controls.Add(chk_Bypass);
        }

        /// <summary>
        /// 在阈值数值框下面增加一行参数：标签和输入框
        /// </summary>
        private MyUpDownText AddField(string name, DrcLogo logo, string unit, int places)
        {
            int y = chk_Mute.Top - FieldsHeight + 22 * (int)(logo - DrcLogo.Attack);
            MyLable lbl = new MyLable();
            lbl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lbl.Bounds = new Rectangle(2, y + 2, 50, 16);
            lbl.Name = "lbl_" + name;
            lbl.Text = name;
            MyUpDownText txt = new MyUpDownText();
            txt.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txt.Bounds = new Rectangle(52, y, 54, 20);
            txt.Name = "txt_" + name;
            txt.Places = places;
            txt.ShowBorder = true;
            txt.Tag = logo;
            txt.Unit = unit;
            txt.ValueChanged += new EventHandler(txt_ValueChanged);
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
            return txt;
        }

        #region 事件
        public event EventHandler ByPassButtonClick;
        #endregion

        #region 属性
        public DrcLogo Logo
        {
            get { return _logo; }
        }

        public float ThrdMinValue { get { return this.MinValue; } set { this.MinValue = value; } }
        public float ThrdMaxValue { get { return this.MaxValue; } set { this.MaxValue = value; } }
        public float ThrdValue { get { return this.Value; } set { this.Value = value; } }

        public uint AttackMinValue { get { return (uint)txt_Attack.MinValue; } set { txt_Attack.MinValue = value; } }
        public uint AttackMaxValue { get { return (uint)txt_Attack.MaxValue; } set { txt_Attack.MaxValue = value; } }
        public uint AttackValue { get { return (uint)txt_Attack.Value; } set { txt_Attack.Value = value; } }

        public uint ReleaseMinValue { get { return (uint)txt_Release.MinValue; } set { txt_Release.MinValue = value; } }
        public uint ReleaseMaxValue { get { return (uint)txt_Release.MaxValue; } set { txt_Release.MaxValue = value; } }
        public uint ReleaseValue { get { return (uint)txt_Release.Value; } set { txt_Release.Value = value; _release = txt_Release.Value; } }

        public float RatioMinValue { get { return txt_Ratio.MinValue; } set { txt_Ratio.MinValue = value; } }
        public float RatioMaxValue { get { return txt_Ratio.MaxValue; } set { txt_Ratio.MaxValue = value; } }
        public float RatioValue { get { return txt_Ratio.Value; } set { txt_Ratio.Value = value; } }

        public uint HoldMinValue { get { return (uint)txt_Hold.MinValue; } set { txt_Hold.MinValue = value; } }
        public uint HoldMaxValue { get { return (uint)txt_Hold.MaxValue; } set { txt_Hold.MaxValue = value; } }
        public uint HoldValue { get { return (uint)txt_Hold.Value; } set { txt_Hold.Value = value; } }

        public uint KneeMinValue { get { return (uint)txt_Knee.MinValue; } set { txt_Knee.MinValue = value; } }
        public uint KneeMaxValue { get { return (uint)txt_Knee.MaxValue; } set { txt_Knee.MaxValue = value; } }
        public uint KneeValue { get { return (uint)txt_Knee.Value; } set { txt_Knee.Value = value; } }

        public bool ShowAttack { get { return txt_Attack.Visible; } set { ShowField("Attack", value); } }
        public bool ShowRelease { get { return txt_Release.Visible; } set { ShowField("Release", value); } }
        public bool ShowRatio { get { return txt_Ratio.Visible; } set { ShowField("Ratio", value); } }
        public bool ShowHold { get { return txt_Hold.Visible; } set { ShowField("Hold", value); } }
        public bool ShowKnee { get { return txt_Knee.Visible; } set { ShowField("Knee", value); } }

        /// <summary>
        /// 释放时间只能取的值（为空时不限）
        /// </summary>
        public uint[] FixValues
        {
            get { return _fixValues; }
            set { _fixValues = value ?? new uint[0]; }
        }

        public bool IsByPass
        {
            get { return chk_Bypass.Checked; }
            set { chk_Bypass.Checked = value; }
        }
        #endregion

        private void ShowField(string name, bool show)
        {
            this.Controls["lbl_" + name].Visible = show;
            this.Controls["txt_" + name].Visible = show;
        }

        /// <summary>
        /// 固定值中的释放时间：步进（变化不超过一个步长）取该方向上的下一个值，输入取最近的值
        /// </summary>
        private float FixRelease(float val)
        {
            if (Math.Abs(val - _release) <= txt_Release.Increment)
            {
                float next = _release;
                foreach (uint v in _fixValues)
                {
                    if (val > _release ? v > _release && (next == _release || v < next) : v < _release && (next == _release || v > next)) next = v;
                }
                return next;
            }
            float best = _fixValues[0];
            foreach (uint v in _fixValues)
            {
                if (Math.Abs(v - val) < Math.Abs(best - val)) best = v;
            }
            return best;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            _logo = DrcLogo.Thrd;
            base.OnValueChanged(e);
        }

        private void txt_ValueChanged(object sender, EventArgs e)
        {
            if (sender == txt_Release)
            {
                if (_fixValues.Length > 0) txt_Release.Value = FixRelease(txt_Release.Value);
                _release = txt_Release.Value;
            }
            _logo = (DrcLogo)((Control)sender).Tag;
            base.OnValueChanged(e);
        }

        private void chk_Bypass_Click(object sender, EventArgs e)
        {
            if (ByPassButtonClick != null) ByPassButtonClick(this, e);
        }
    }
}

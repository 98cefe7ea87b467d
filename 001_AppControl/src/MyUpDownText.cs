using System;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 数值输入框：按 Places 位小数和单位显示 Value，回车或失去焦点时取用输入，上下键按 Increment 步进
    /// </summary>
    public class MyUpDownText : TextBox
    {
        private float _value = 0;
        private float _minValue = 0;
        private float _maxValue = 100;
        private float _increment = 1;
        private int _places = 2;
        private string _unit = "";

        public MyUpDownText()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            ShowValue();
        }

        /// <summary>
        /// 用户输入或步进改变了 Value
        /// </summary>
        public event EventHandler ValueChanged;

        public float Value
        {
            get { return _value; }
            set
            {
                _value = Clamp(value);
                ShowValue();
            }
        }

        public float MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public float MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public float Increment
        {
            get { return _increment; }
            set { _increment = value; }
        }

        public int Places
        {
            get { return _places; }
            set { _places = value; ShowValue(); }
        }

        public string Unit
        {
            get { return _unit; }
            set { _unit = value; ShowValue(); }
        }

        public bool ShowBorder
        {
            get { return this.BorderStyle != BorderStyle.None; }
            set { this.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        public bool ShowUpDown { get; set; }

        public bool ShowDownButton { get; set; }

        private float Clamp(float val)
        {
            return Math.Max(_minValue, Math.Min(_maxValue, val));
        }

        private void ShowValue()
        {
            this.Text = _value.ToString("F" + _places) + _unit;
        }

        /// <summary>
        /// 用户改变数值：限幅后显示，值有变化时触发 ValueChanged
        /// </summary>
        private void SetByUser(float val)
        {
            float old = _value;
            this.Value = val;
            if (_value != old && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 取用输入的文本；未编辑或无法解析时恢复显示
        /// </summary>
        private void ApplyText()
        {
            if (!this.Modified) return;
            float val;
            if (float.TryParse(this.Text.Trim().TrimEnd(_unit.ToCharArray()), out val))
                SetByUser(val);
            else
                ShowValue();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyText();
                e.SuppressKeyPress = true;
            }
            else if (!this.ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                SetByUser(_value + (e.KeyCode == Keys.Up ? _increment : -_increment));
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            ApplyText();
            base.OnLostFocus(e);
        }
    }
}

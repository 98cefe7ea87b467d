using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 延时通道行（高 26 像素）：通道名、毫秒输入框和旁通按钮；点击行内任意处触发 Click
    /// </summary>
    public class DelayChannelControl : MyDelayView
    {
        private CheckBox chk_Bypass;

        public DelayChannelControl(int width)
        {
            this.Size = new Size(width, 26);
            this.TitleForeColor = Color.Black;
            this.LableForeColor = Color.Black;
            this.Controls["myPanel3"].Location = new Point(80, 5);
            this.Controls["myPanel2"].Visible = false;
            this.Controls["myPanel1"].Visible = false;
            this.chk_Bypass = new CheckBox();
            this.chk_Bypass.Appearance = Appearance.Button;
            this.chk_Bypass.Location = new Point(width - 66, 3);
            this.chk_Bypass.Name = "chk_Bypass";
            this.chk_Bypass.Size = new Size(60, 20);
            this.chk_Bypass.Text = "Bypass";
            this.chk_Bypass.TextAlign = ContentAlignment.MiddleCenter;
            this.chk_Bypass.Click += new EventHandler(chk_Bypass_Click);
            this.Controls.Add(this.chk_Bypass);
            HookClick(this);
        }

        /// <summary>
        /// 旁通按钮点击事件
        /// </summary>
        public event EventHandler ByPassButtonClick;

        /// <summary>
        /// 是否旁通（即旁通按钮的状态）
        /// </summary>
        public bool IsByPass
        {
            get { return chk_Bypass.Checked; }
            set
            {
                chk_Bypass.Checked = value;
                this.Bypass = Convert.ToByte(value);
            }
        }

        /// <summary>
        /// 输入框是否只读
        /// </summary>
        public bool ReadOnly
        {
            get { return ((TextBox)this.Controls.Find("txt_Ms", true)[0]).ReadOnly; }
            set
            {
                foreach (string name in new string[] { "txt_Ms", "txt_Cm", "txt_Ft" })
                {
                    ((TextBox)this.Controls.Find(name, true)[0]).ReadOnly = value;
                }
            }
        }

        private void HookClick(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                c.MouseDown += new MouseEventHandler(child_MouseDown);
                HookClick(c);
            }
        }

        private void child_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnClick(EventArgs.Empty);
        }

        private void chk_Bypass_Click(object sender, EventArgs e)
        {
            this.Bypass = Convert.ToByte(chk_Bypass.Checked);
            if (ByPassButtonClick != null) ByPassButtonClick(this, e);
        }
    }
}

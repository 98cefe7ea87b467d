using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 消息框：图标、文本和 MessageBoxButtons 指定的按钮，点击按钮即关闭并返回其结果
    /// </summary>
    public class FrmMessageBox : Win8Form
    {
        private PictureBox pic_Icon;
        private MyLable lbl_Text;
        private FlowLayoutPanel pnl_Buttons;

        public FrmMessageBox(string title, string text, MessageBoxButtons button, MessageBoxIcon icon)
        {
            InitializeComponent();
            this.Text = title;
            this.lbl_Text.Text = text;
            Icon ico = GetIcon(icon);
            if (ico != null)
                this.pic_Icon.Image = ico.ToBitmap();
            else
                this.pic_Icon.Visible = false;
            DialogResult[] results = GetResults(button);
            for (int i = results.Length - 1; i >= 0; i--)
            {
                MyBaseButton btn = new MyBaseButton();
                btn.Name = "btn_" + results[i];
                btn.Text = results[i].ToString();
                btn.DialogResult = results[i];
                btn.Size = new Size(75, 23);
                this.pnl_Buttons.Controls.Add(btn);
                if (i == 0) this.AcceptButton = btn;
                if (results[i] == DialogResult.Cancel) this.CancelButton = btn;
            }
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }

        private static DialogResult[] GetResults(MessageBoxButtons button)
        {
            switch (button)
            {
                case MessageBoxButtons.OKCancel:
                    return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new DialogResult[] { DialogResult.OK };
            }
        }

        private void InitializeComponent()
        {
            this.pic_Icon = new PictureBox();
            this.lbl_Text = new MyLable();
            this.pnl_Buttons = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // pic_Icon
            // 
            this.pic_Icon.Location = new Point(16, 40);
            this.pic_Icon.Name = "pic_Icon";
            this.pic_Icon.Size = new Size(32, 32);
            this.pic_Icon.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lbl_Text
            // 
            this.lbl_Text.Location = new Point(60, 40);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.Size = new Size(320, 66);
            this.lbl_Text.TextStyle = TextStyle.None;
            // 
            // pnl_Buttons
            // 
            this.pnl_Buttons.Dock = DockStyle.Bottom;
            this.pnl_Buttons.FlowDirection = FlowDirection.RightToLeft;
            this.pnl_Buttons.Name = "pnl_Buttons";
            this.pnl_Buttons.Size = new Size(392, 32);
            // 
            // FrmMessageBox
            // 
            this.BorderWidth = 4;
            this.CanResize = false;
            this.CaptionHeight = 25;
            this.ClientSize = new Size(400, 150);
            this.Controls.Add(this.pic_Icon);
            this.Controls.Add(this.lbl_Text);
            this.Controls.Add(this.pnl_Buttons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}

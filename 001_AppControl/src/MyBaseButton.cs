using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 按钮圆角样式
    /// </summary>
    public enum RoundStyle
    {
        None
    }

    /// <summary>
    /// 以基色填充的按钮
    /// </summary>
    public class MyBaseButton : Button
    {
        private Color _baseColor = ControlMess.AppColor;

        public MyBaseButton()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.ForeColor = Color.White;
        }

        /// <summary>
        /// 按钮基色
        /// </summary>
        public Color BaseColor
        {
            get { return _baseColor; }
            set { _baseColor = value; this.Invalidate(); }
        }

        public RoundStyle RoundStyle { get; set; }

        /// <summary>
        /// 上半部分以浅色显示
        /// </summary>
        public bool ShowNice { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Rectangle rect = this.ClientRectangle;
            using (Brush br = new SolidBrush(this.Enabled ? _baseColor : Color.Gray))
            {
                g.FillRectangle(br, rect);
            }
            if (this.ShowNice)
            {
                using (Brush br = new SolidBrush(Color.FromArgb(60, Color.White)))
                {
                    g.FillRectangle(br, 0, 0, rect.Width, rect.Height / 2);
                }
            }
            g.DrawRectangle(Pens.Gray, 0, 0, rect.Width - 1, rect.Height - 1);
            TextRenderer.DrawText(g, this.Text, this.Font, rect, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

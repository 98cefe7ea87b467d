using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 带边框颜色的面板
    /// </summary>
    public class MyPanel : Panel
    {
        /// <summary>
        /// 边框样式
        /// </summary>
        public enum BorderMode
        {
            None,
            Flat,
            All
        }

        private BorderMode _border3DStyle = BorderMode.None;
        private Color _borderColor = Color.FromArgb(180, 180, 180);

        public MyPanel()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public BorderMode Border3DStyle
        {
            get { return _border3DStyle; }
            set { _border3DStyle = value; this.Invalidate(); }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// 鼠标滚轮滚动内容
        /// </summary>
        public bool MouseWheelScroll { get; set; }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this.MouseWheelScroll) base.OnMouseWheel(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_border3DStyle == BorderMode.None) return;
            using (Pen pen = new Pen(_borderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 分割线
    /// </summary>
    public class MyLine : PictureBox
    {
        private Color _lineColor = Color.Gray;
        private Orientation _orientation = Orientation.Horizontal;

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; this.Invalidate(); }
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            using (Pen pen = new Pen(_lineColor))
            {
                if (_orientation == Orientation.Vertical)
                    pe.Graphics.DrawLine(pen, this.Width / 2, 0, this.Width / 2, this.Height);
                else
                    pe.Graphics.DrawLine(pen, 0, this.Height / 2, this.Width, this.Height / 2);
            }
        }
    }
}

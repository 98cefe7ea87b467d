using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 文本样式
    /// </summary>
    public enum TextStyle
    {
        None,
        Normal
    }

    /// <summary>
    /// 标签
    /// </summary>
    public class MyLable : Label
    {
        private TextStyle _textStyle = TextStyle.None;

        /// <summary>
        /// 文本样式：Normal 时以粗体显示
        /// </summary>
        public TextStyle TextStyle
        {
            get { return _textStyle; }
            set
            {
                _textStyle = value;
                if (value == TextStyle.Normal) this.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            }
        }
    }
}

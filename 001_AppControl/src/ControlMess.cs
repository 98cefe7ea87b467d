using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 控件的公共信息
    /// </summary>
    public static class ControlMess
    {
        /// <summary>
        /// 程序的主题颜色
        /// </summary>
        public static Color AppColor = Color.FromArgb(50, 162, 228);

        /// <summary>
        /// 按 "name|text;name|text" 设置 owner 中同名标签的文本
        /// </summary>
        public static void SetLableText(Control owner, string NameAndTexts)
        {
            try
            {
                // Null or empty input is ignored and entries without '|' are skipped. Names are
                // searched in all nested child controls, text after a second '|' is dropped, and
                // any exception is swallowed.
                if (string.IsNullOrEmpty(NameAndTexts)) return;
                string[] SigleText = NameAndTexts.Split(';');
                foreach (string Text in SigleText)
                {
                    string[] NandT = Text.Split('|');
                    if (NandT.Length < 2) continue;
                    System.Windows.Forms.Control[] cont = owner.Controls.Find(NandT[0], true);
                    if (cont.Length == 0) continue;
                    if (!(cont[0] is Label)) continue;
                    ((Label)cont[0]).Text = NandT[1];
                }
            }
            catch
            {
            }
        }
    }
}

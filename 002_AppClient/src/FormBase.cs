using System.Windows.Forms;

namespace AppClient
{
    /// <summary>
    /// 设备画面的基础窗体
    /// </summary>
    public class FormBase : Form
    {
    }
}

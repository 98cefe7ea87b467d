using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 单选按钮
    /// </summary>
    public class MyRadioButton : RadioButton
    {
    }
}

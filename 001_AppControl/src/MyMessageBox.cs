/*
 * Wraps FrmMessageBox as a modal dialog that returns the chosen button.
 */
using System.Windows.Forms;

namespace AppControl
{
    public class MyMessageBox
    {
        public static DialogResult Show(string title, string text, MessageBoxButtons button, MessageBoxIcon icon)
        {
            using (FrmMessageBox msgbox = new FrmMessageBox(title, text, button, icon))
            {
                msgbox.ShowDialog();
                // Read before the using block disposes the form.
                return msgbox.DialogResult;
            }
        }
    }
}

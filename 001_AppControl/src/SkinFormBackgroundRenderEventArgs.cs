/*
 * Carries the paint graphics and clip rectangle for a skin background draw, plus the Win8Form
 * being drawn.
 */
namespace AppControl
{
    /// <summary>
    /// SkinForm背景绘制事件参数
    /// </summary>
    public class SkinFormBackgroundRenderEventArgs : System.Windows.Forms.PaintEventArgs
	{
        private Win8Form _skinForm;
        /// <summary>
        /// Graphics and clip rectangle go to PaintEventArgs; only the form is kept here.
        /// </summary>
        public SkinFormBackgroundRenderEventArgs(Win8Form skinForm, System.Drawing.Graphics g, System.Drawing.Rectangle clipRect):base(g, clipRect)
		{
            _skinForm = skinForm;
        }

        /// <summary>
        /// 当前皮肤窗口
        /// </summary>
        public Win8Form SkinForm
        {
            get
            {
                return _skinForm;
            }
        }

    
	}
}

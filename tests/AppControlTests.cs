/*
 * Tests two of the custom controls. The message box must return the button the user clicks. The
 * delay view must keep its millisecond, centimetre and foot fields in step while clamping and
 * rounding what is typed.
 */
using System.Windows.Forms;
using AppControl;
using Xunit;

namespace AppClient.Tests
{
    public class AppControlTests
    {
        [Fact]
        public void MessageBoxReturnsTheClickedButton()
        {
            // MyMessageBox.Show blocks in a modal loop, so a UI-thread timer does the clicking. It
            // stops once it finds the FrmMessageBox, checks that YesNoCancel laid out three
            // buttons, and clicks No.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f is FrmMessageBox)) continue;
                    timer.Stop();
                    Assert.Equal(3, f.Controls.Find("pnl_Buttons", true)[0].Controls.Count);
                    TestUi.Find<Button>(f, "btn_No").PerformClick();
                    break;
                }
            };
            timer.Start();
            Assert.Equal(DialogResult.No, MyMessageBox.Show("Title", "Text", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
        }

        [Fact]
        public void DelayViewFieldsKeepMsCmAndFtInStepClampedAndSnapped()
        {
            MyDelayView view = new MyDelayView();
            MyUpDownText ms = TestUi.Find<MyUpDownText>(view, "txt_Ms");
            MyUpDownText cm = TestUi.Find<MyUpDownText>(view, "txt_Cm");
            MyUpDownText ft = TestUi.Find<MyUpDownText>(view, "txt_Ft");
            int changed = 0;
            view.ValueChanged += delegate { changed++; };

            // 1.234 ms is rounded to 1.23. The other fields follow at 34 cm per ms: 1.23 × 34 =
            // 41.82 cm, and 41.82 / 30.48 ≈ 1.37 ft.
            TestUi.Enter(ms, "1.234");
            Assert.Equal(1.23f, view.Value);
            Assert.Equal("41.82cm", cm.Text);
            Assert.Equal("1.37ft", ft.Text);
            Assert.Equal(1, changed);

            // Typing in the centimetre field converts back: 68 / 34 = 2 ms.
            TestUi.Enter(cm, "68");
            Assert.Equal(2f, view.Value);
            Assert.Equal("2.00ms", ms.Text);
            Assert.Equal(2, changed);

            // 50 ms is clamped to 20 ms, giving 20 × 34 = 680 cm.
            TestUi.Enter(ms, "50");
            Assert.Equal(20f, view.Value);
            Assert.Equal("680.00cm", cm.Text);

            // Across the three typed entries, the Value set from code and the lost focus,
            // ValueChanged is counted three times in all.
            view.Value = 3;
            TestUi.Raise(ms, "OnLostFocus", System.EventArgs.Empty);
            Assert.Equal(3, changed);
        }
    }
}

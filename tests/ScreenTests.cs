/*
 * Tests the single-screen window that start arguments open for Delay, Gain or NoiseGate. Each test
 * opens the screen on a device row, drives its controls as a user would, and checks the stored
 * values and the frames left in the send queue. Closing the window is checked to stop VU reading
 * and to detach and dispose the screen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppControl;
using DevOperate;
using Xunit;

namespace AppClient.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void StartArgumentsOpenTheirScreen()
        {
            DataRow dr = Program.CreateDevice();
            // The first argument picks the screen, and "Gain" also accepts a channel. An unknown
            // name or no argument gives null.
            Assert.IsType<FrmDelay>(Program.CreateForm(dr, new string[] { "Delay" }).OpenForm);
            Assert.IsType<FrmGain>(Program.CreateForm(dr, new string[] { "Gain", "Out1" }).OpenForm);
            Assert.IsType<FrmNoiseGate>(Program.CreateForm(dr, new string[] { "NoiseGate" }).OpenForm);
            Assert.Null(Program.CreateForm(dr, new string[] { "Eq" }));
            Assert.Null(Program.CreateForm(dr, new string[0]));
        }

        [Fact]
        public void ClosingStopsVuReadingAndDisposesTheScreen()
        {
            FrmSingle frm = TestUi.Open(Program.CreateDevice(), "Gain");
            Form screen = frm.OpenForm;
            // Opening the Gain screen turns VU reading on.
            Assert.True(CSysMess.IsReadVu);
            // The panel is inset 8 px on the left, right and bottom and 25 px at the top, hence
            // width − 16 and height − 33.
            Assert.Equal(new Rectangle(8, 25, frm.ClientSize.Width - 16, frm.ClientSize.Height - 33), frm.Controls["pnl"].Bounds);
            frm.Close();
            Assert.False(CSysMess.IsReadVu);
            Assert.True(screen.IsDisposed);
            // The static event is private, so reflection reads its delegate. Null means no
            // handlers are left at all; otherwise none may target the closed screen.
            Delegate vu = (Delegate)typeof(DataReceive).GetField("DspVuEvents", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(vu == null || vu.GetInvocationList().All(h => h.Target != screen));
        }

        [Fact]
        public void DelayUpStepsTheClickedRowAndClampsAtMax()
        {
            DataRow dr = Program.CreateDevice();
            DevMess mess = (DevMess)dr["mess"];
            FrmSingle frm = TestUi.Open(dr, "Delay");
            InDelayControl row = TestUi.Find<InDelayControl>(frm, "In2");
            // A mouse-down in In2's ms field makes that row the one the Up button steps.
            TestUi.Raise(TestUi.Find<MyUpDownText>(row, "txt_Ms"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            // With rb_1 checked, one click takes In2 from 0 to 0.1 ms, and the frame is queued.
            TestUi.Find<RadioButton>(frm, "rb_1").Checked = true;
            Button up = TestUi.Find<Button>(frm, "btn_Up");
            up.PerformClick();
            Assert.Equal(0.1f, mess.DelayList["In2"].Delay.Time);
            Assert.Equal("5 Delay In2 Time=0.1 Bypass=0", TestUi.Frames(dr).Last());
            // Twenty-five clicks at the rb_10 step would pass the maximum, so the time stops at 20
            // ms.
            TestUi.Find<RadioButton>(frm, "rb_10").Checked = true;
            for (int i = 0; i < 25; i++) up.PerformClick();
            Assert.Equal(20f, mess.DelayList["In2"].Delay.Time);
            // Rows that were not clicked keep their values.
            Assert.Equal(0f, mess.DelayList["Out1"].Delay.Time);
            Assert.False(TestUi.Find<OutDelayControl>(frm, "Out3").ReadOnly);
            frm.Close();
        }

        [Fact]
        public void DelayDiagramPutsEachRouteOnItsOwnOutputRow()
        {
            // The outputs Out1 and Out10 share a prefix. Only the route In2-Out10 may draw a
            // control, and none named In2-Out1 may appear.
            FrmSingle frm = TestUi.Open(TestUi.Device("In1,In2", "Out1,Out10", "In1-Out1,In2-Out10", ""), "Delay");
            Assert.True(TestUi.Pump(() => frm.Controls.Find("In2-Out10", true).Length == 1, 2000));
            Assert.Empty(frm.Controls.Find("In2-Out1", true));
            frm.Close();
        }

        [Fact]
        public void GainGroupsMatchWholeNamesAndAnUnlinkedChangeResumesTheMeters()
        {
            // Input groups are split by ';' and names by ','. In1 is linked to In2 only, so In11
            // must not follow In1 just because its name starts the same.
            DataRow dr = TestUi.Device("In1,In2,In10,In11,In3", "Out1", "In1-Out1", "In10,In11,;In1,In2,");
            DevMess mess = (DevMess)dr["mess"];
            FrmSingle frm = TestUi.Open(dr, "Gain");
            TestUi.Find<Button>(TestUi.Find<MyNiceTextBar>(frm, "In1"), "btn_Up").PerformClick();
            Assert.Equal(0.5f, mess.GainList["In2"].Gain.Value);
            Assert.Equal(0f, mess.GainList["In11"].Gain.Value);
            // In3 is in no group. Its change pauses VU reading until its frame is queued, and then
            // reading resumes.
            TestUi.Find<Button>(TestUi.Find<MyNiceTextBar>(frm, "In3"), "btn_Up").PerformClick();
            Assert.False(CSysMess.IsReadVu);
            Assert.True(TestUi.Pump(() => TestUi.Frames(dr).Contains("5 Gain In3 Value=0.5 Mute=False Phase=False"), 2000));
            Assert.True(CSysMess.IsReadVu);
            frm.Close();
        }

        [Fact]
        public void GainChangeMovesLinkedFadersAndTheTimerSendsTheGroup()
        {
            DataRow dr = Program.CreateDevice();
            DevMess mess = (DevMess)dr["mess"];
            FrmSingle frm = TestUi.Open(dr, "Gain");
            // One Up click adds 0.5, and linked In2 moves with In1 while In3 does not.
            TestUi.Find<Button>(TestUi.Find<MyNiceTextBar>(frm, "In1"), "btn_Up").PerformClick();
            Assert.Equal(0.5f, TestUi.Find<MyNiceTextBar>(frm, "In2").Value);
            Assert.Equal(0.5f, mess.GainList["In2"].Gain.Value);
            Assert.Equal(0f, mess.GainList["In3"].Gain.Value);
            // The group's frames are queued by a timer, so the queue is pumped until In2's frame
            // appears.
            Assert.True(TestUi.Pump(() => TestUi.Frames(dr).Contains("5 Gain In2 Value=0.5 Mute=False Phase=False"), 2000));
            Assert.Contains("5 Gain In1 Value=0.5 Mute=False Phase=False", TestUi.Frames(dr));
            frm.Close();
        }

        [Fact]
        public void NoiseGateClampsStoredThresholdSendsBypassAndKeepsReleaseToFixedValues()
        {
            DataRow dr = Program.CreateDevice();
            DevMess mess = (DevMess)dr["mess"];
            // A stored threshold of 10 is out of range, and opening the screen clamps it to 0 and
            // queues the full NG frame.
            mess.NoiseGateList["In1"].RmsDrc.Thrd = 10;
            // Enabling Ratio, Hold and Knee in the defaults table puts them in the NG frames.
            foreach (DataRow row in ((DataTable)dr["defdt"]).Select("module='NG' and parmname in ('Ratio','Hold','Knee')")) row["enable"] = "T";
            FrmSingle frm = TestUi.Open(dr, "NoiseGate");
            Assert.Equal(0f, mess.NoiseGateList["In1"].RmsDrc.Thrd);
            Assert.Contains("5 NG In1 Thrd=0 Attack=10 Release=100 Ratio=1 Hold=10 Knee=0", TestUi.Frames(dr));

            MyDrcControl dc = TestUi.Find<MyDrcControl>(frm, "In2");
            // Clicking Bypass sets BpValue to 1 and queues an NGBypass frame last.
            TestUi.Raise(TestUi.Find<CheckBox>(dc, "chk_Bypass"), "OnClick", EventArgs.Empty);
            Assert.Equal(1u, mess.NgBypassList["In2"].Bypass.BpValue);
            Assert.Equal("5 NGBypass In2 BpValue=1", TestUi.Frames(dr).Last());

            MyUpDownText release = TestUi.Find<MyUpDownText>(dc, "txt_Release");
            // From the default release of 100 (see In1's frame above), the Up key moves to 200.
            TestUi.Raise(release, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Assert.Equal(200u, mess.NoiseGateList["In2"].RmsDrc.Release);
            // A typed 1400 becomes 1000, since release takes only fixed values.
            TestUi.Enter(release, "1400");
            Assert.Equal(1000u, mess.NoiseGateList["In2"].RmsDrc.Release);
            Assert.True(TestUi.Pump(() => TestUi.Frames(dr).Last().StartsWith("5 NG In2 Thrd=-60 Attack=10 Release=1000"), 2000));

            // The three entries are sent together in one NG frame, which the pump waits for as the
            // last in the queue.
            TestUi.Enter(TestUi.Find<MyUpDownText>(dc, "txt_Ratio"), "4");
            TestUi.Enter(TestUi.Find<MyUpDownText>(dc, "txt_Hold"), "50");
            TestUi.Enter(TestUi.Find<MyUpDownText>(dc, "txt_Knee"), "6");
            Assert.True(TestUi.Pump(() => TestUi.Frames(dr).Last() == "5 NG In2 Thrd=-60 Attack=10 Release=1000 Ratio=4 Hold=50 Knee=6", 2000));
            frm.Close();
        }
    }
}

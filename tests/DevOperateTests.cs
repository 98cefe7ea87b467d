/*
 * Tests the device send queue and the UDP link. Building a frame for an entry either adds to the
 * queue or replaces that entry's waiting frame. The link then sends queued frames and turns "6 Vu"
 * replies into meter values.
 */
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DevOperate;
using Xunit;

namespace AppClient.Tests
{
    public class FrameBuildTests
    {
        [Fact]
        public void ReplacingFrameDropsTheWaitingFrameOfTheSameEntryOnly()
        {
            DataRow dr = Program.CreateDevice();
            DevMess mess = (DevMess)dr["mess"];
            // With the last argument false, building again for In1 adds a third frame instead of
            // replacing the waiting one.
            FrameBuild.BuildFrame(dr, mess.GainList["In1"], 5, false);
            FrameBuild.BuildFrame(dr, mess.GainList["In2"], 5, false);
            mess.GainList["In1"].Gain.Mute = true;
            FrameBuild.BuildFrame(dr, mess.GainList["In1"], 5, false);
            Assert.Equal(3, TestUi.Frames(dr).Count);
            mess.GainList["In1"].Gain.Value = -6.5f;
            // With true, both waiting In1 frames are dropped and the new one goes to the end.
            // In2's frame stays first.
            FrameBuild.BuildFrame(dr, mess.GainList["In1"], 5, true);
            Assert.Equal(new string[] { "5 Gain In2 Value=0 Mute=False Phase=False", "5 Gain In1 Value=-6.5 Mute=True Phase=False" }, TestUi.Frames(dr));
        }
    }

    public class LinkTests
    {
        [Fact]
        public void LinkSendsQueuedFramesAndFillsMetersFromVuReplies()
        {
            DataRow dr = Program.CreateDevice();
            string guid = dr["guid"].ToString();
            DevMess mess = (DevMess)dr["mess"];
            string raised = null;
            DataReceive.DspVuEvents += delegate(string key) { if (key == guid) raised = key; };
            // The device socket binds to the address the program sends this device's frames to.
            using (UdpClient device = new UdpClient(DataSend.DevAddrList[guid]))
            {
                // A receive that gets nothing throws after five seconds rather than hanging the
                // test.
                device.Client.ReceiveTimeout = 5000;
                // Port 0 gives the link any free local port.
                UdpClient link = new UdpClient(0);
                DataSend.Start(link);
                DataReceive.Start(link);
                mess.DelayList["Out2"].Delay.Time = 1.25f;
                FrameBuild.BuildFrame(dr, mess.DelayList["Out2"], 5, false);
                IPEndPoint from = null;
                // Frames queued by earlier tests may arrive first, so the loop skips them until
                // the Delay frame comes.
                while (Encoding.ASCII.GetString(device.Receive(ref from)) != "5 Delay Out2 Time=1.25 Bypass=0")
                {
                }
                // Each entry in a VU reply is channel=level,limited.
                byte[] reply = Encoding.ASCII.GetBytes("6 Vu In1=-23.5,False Out2=1.5,True");
                device.Send(reply, reply.Length, from);
                // The event is raised from the receive path, so the message loop is pumped for up
                // to three seconds until it fires for this device.
                Assert.True(TestUi.Pump(() => raised != null, 3000));
                Assert.Equal(-23.5f, mess.DspVuList["In1"].DspVu.Level);
                Assert.True(mess.DspVuList["Out2"].DspVu.Limited);
                Assert.False(mess.DspVuList["In1"].DspVu.Limited);
            }
        }
    }
}

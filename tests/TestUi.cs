using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AppClient;
using AppControl;
using DevOperate;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("AppClient.Tests.LinkLast", "AppClient.Tests")]

namespace AppClient.Tests
{
    /// <summary>
    /// Runs LinkTests last: once the link is started it sends every device's queued frames.
    /// </summary>
    public class LinkLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.Contains("LinkTests"));
        }
    }

    /// <summary>
    /// Drives the program's screens the way the user's clicks and keys reach them.
    /// </summary>
    public static class TestUi
    {
        /// <summary>
        /// The settings' device with other channels, routes and linked input groups.
        /// </summary>
        public static DataRow Device(string inputs, string outputs, string routes, string ingains)
        {
            DataRow dr = Program.CreateDevice();
            List<string> ins = new List<string>(inputs.Split(','));
            List<string> outs = new List<string>(outputs.Split(','));
            dr["mess"] = new DevMess(ins, outs);
            dr["inputlist"] = ins;
            dr["outputlist"] = outs;
            dr["routelist"] = new List<string>(routes.Split(','));
            dr["ingains"] = ingains;
            return dr;
        }

        public static FrmSingle Open(DataRow dr, params string[] args)
        {
            FrmSingle frm = Program.CreateForm(dr, args);
            frm.Show();
            Pump(() => false, 200);
            return frm;
        }

        /// <summary>
        /// Runs the message loop until done() or until ms milliseconds have passed.
        /// </summary>
        public static bool Pump(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Calls a control's protected On... method, as the user's action does.
        /// </summary>
        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Types text into a field and presses Enter.
        /// </summary>
        public static void Enter(MyUpDownText txt, string text)
        {
            txt.Text = text;
            txt.Modified = true;
            Raise(txt, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// The frames waiting in the device's send queue, as text.
        /// </summary>
        public static List<string> Frames(DataRow dr)
        {
            List<DevFrame> list = DataSend.DevFrameList[dr["guid"].ToString()];
            lock (list)
            {
                return list.Select(f => Encoding.ASCII.GetString(f.Data)).ToList();
            }
        }
    }
}

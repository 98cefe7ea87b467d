using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using AppControl;
using DevOperate;

namespace AppClient
{
    public static class Program
    {
        /// <summary>
        /// AppClient.exe &lt;Delay|Gain|NoiseGate&gt; [channel]
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CreateDevice runs before the arguments are checked, so a missing or malformed
            // setting throws here even when the screen name is wrong. A missing key gives null,
            // and Split on it throws.
            DataRow dr = CreateDevice();
            FrmSingle frm = CreateForm(dr, args);
            if (frm == null)
            {
                MyMessageBox.Show("AppClient", "Usage: AppClient.exe <Delay|Gain|NoiseGate> [channel]", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A non-zero exit code marks a usage error.
                return 1;
            }
            // Port 0 lets the OS choose a free local port. Send and receive share this one socket,
            // so replies come back to the port the frames were sent from.
            UdpClient link = new UdpClient(0);
            DataSend.Start(link);
            DataReceive.Start(link);
            Application.Run(frm);
            return 0;
        }

        /// <summary>
        /// 按设置建立设备记录，并向 DataSend 和 DataReceive 登记该设备
        /// </summary>
        public static DataRow CreateDevice()
        {
            NameValueCollection cfg = ConfigurationManager.AppSettings;
            // Split keeps empty entries, so a trailing comma in the setting adds an empty channel
            // name.
            List<string> inputs = new List<string>(cfg["Inputs"].Split(','));
            List<string> outputs = new List<string>(cfg["Outputs"].Split(','));
            DataTable defdt = new DataTable();
            defdt.ReadXml(AppCommon.DataFile("ParmTable.xml"));
            DataTable dt = new DataTable("Device");
            // The columns are typed object so the lists, DevMess and the parameter table can be
            // stored in the row as they are.
            foreach (string col in new string[] { "guid", "mess", "defdt", "inputlist", "outputlist", "routelist", "ingains", "outgains" })
            {
                dt.Columns.Add(col, typeof(object));
            }
            DataRow dr = dt.NewRow();
            string guid = Guid.NewGuid().ToString();
            DevMess mess = new DevMess(inputs, outputs);
            dr["guid"] = guid;
            dr["mess"] = mess;
            dr["defdt"] = defdt;
            dr["inputlist"] = inputs;
            dr["outputlist"] = outputs;
            dr["routelist"] = new List<string>(cfg["Routes"].Split(','));
            dr["ingains"] = cfg["InGains"];
            dr["outgains"] = cfg["OutGains"];
            dt.Rows.Add(dr);
            // IPAddress.Parse accepts only a literal address, not a host name. A bad port makes
            // int.Parse throw.
            DataSend.AddDevice(guid, new IPEndPoint(IPAddress.Parse(cfg["DeviceIP"]), int.Parse(cfg["DevicePort"])));
            DataReceive.AddDevice(guid, mess);
            return dr;
        }

        /// <summary>
        /// 按启动参数（画面和通道，通道默认 In1）建立 FrmSingle；画面名不对时返回 null
        /// </summary>
        public static FrmSingle CreateForm(DataRow dr, string[] args)
        {
            // The channel argument is ignored by the Delay screen.
            string chn = args.Length > 1 ? args[1] : "In1";
            Form form;
            // Names are matched case-sensitively. Any other name, or no argument at all, gives
            // null.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "Delay":
                    form = new FrmDelay(dr);
                    break;
                case "Gain":
                    form = new FrmGain(dr, chn);
                    break;
                case "NoiseGate":
                    form = new FrmNoiseGate(dr, chn);
                    break;
                default:
                    return null;
            }
            FrmSingle frm = new FrmSingle();
            frm.OpenForm = form;
            frm.Text = form.Text;
            return frm;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DevOperate
{
    /// <summary>
    /// 接收：在发送所用的 link 上接收设备的应答
    /// </summary>
    public static class DataReceive
    {
        public delegate void VuEvents(string key);

        /// <summary>
        /// 收到设备的 VU 应答并已写入 DspVuList，参数为设备 guid
        /// </summary>
        public static event VuEvents DspVuEvents;

        /// <summary>
        /// 各设备的模型，按设备 guid
        /// </summary>
        public static Dictionary<string, DevMess> DevMessList = new Dictionary<string, DevMess>();

        public static void AddDevice(string guid, DevMess mess)
        {
            lock (DevMessList)
            {
                DevMessList[guid] = mess;
            }
        }

        /// <summary>
        /// 在后台线程中接收 link 上的应答
        /// </summary>
        public static void Start(UdpClient link)
        {
            Thread th = new Thread(delegate()
            {
                while (true)
                {
                    Receive(link);
                }
            });
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// VU 应答 "6 Vu In1=-20,False ..."：写入发送方设备的 DspVuList，再触发 DspVuEvents
        /// </summary>
        private static void Receive(UdpClient link)
        {
            IPEndPoint from = null;
            string[] parts;
            try
            {
                parts = Encoding.ASCII.GetString(link.Receive(ref from)).Split(' ');
            }
            catch (SocketException)
            {
                return;
            }
            if (parts.Length < 2 || parts[0] != "6" || parts[1] != "Vu") return;
            List<string> guids = new List<string>();
            lock (DevMessList)
            {
                foreach (string guid in DevMessList.Keys)
                {
                    if (from.Equals(DataSend.DevAddrList[guid])) guids.Add(guid);
                }
            }
            foreach (string guid in guids)
            {
                DevMess mess = DevMessList[guid];
                try
                {
                    for (int i = 2; i < parts.Length; i++)
                    {
                        string[] item = parts[i].Split('=', ',');
                        if (item.Length < 3 || !mess.DspVuList.ContainsKey(item[0])) continue;
                        mess.DspVuList[item[0]].DspVu.Level = float.Parse(item[1], CultureInfo.InvariantCulture);
                        mess.DspVuList[item[0]].DspVu.Limited = bool.Parse(item[2]);
                    }
                }
                catch (FormatException)
                {
                    continue;
                }
                if (DspVuEvents != null) DspVuEvents(guid);
            }
        }
    }
}

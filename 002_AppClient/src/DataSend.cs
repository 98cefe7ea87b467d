using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DevOperate
{
    /// <summary>
    /// 一帧待发送的数据及其参数项（VU 请求帧的参数项为 null）
    /// </summary>
    public class DevFrame
    {
        public DevFrame(DevItem item, byte[] data)
        {
            Item = item;
            Data = data;
        }

        public DevItem Item { get; private set; }

        public byte[] Data { get; private set; }
    }

    /// <summary>
    /// 发送：各设备的帧队列，按顺序逐帧以 UDP 发给设备
    /// </summary>
    public static class DataSend
    {
        /// <summary>
        /// 各设备的发送队列，按设备 guid
        /// </summary>
        public static Dictionary<string, List<DevFrame>> DevFrameList = new Dictionary<string, List<DevFrame>>();

        /// <summary>
        /// 各设备的地址，按设备 guid
        /// </summary>
        public static Dictionary<string, IPEndPoint> DevAddrList = new Dictionary<string, IPEndPoint>();

        /// <summary>
        /// 登记设备：建立它的发送队列，记下它的地址
        /// </summary>
        public static void AddDevice(string guid, IPEndPoint address)
        {
            lock (DevFrameList)
            {
                DevFrameList[guid] = new List<DevFrame>();
                DevAddrList[guid] = address;
            }
        }

        /// <summary>
        /// 在后台线程中从 link 发送各队列的帧
        /// </summary>
        public static void Start(UdpClient link)
        {
            Thread th = new Thread(delegate()
            {
                while (true)
                {
                    if (!SendNext(link)) Thread.Sleep(5);
                }
            });
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 每个设备发送队首的一帧；没有可发的帧时返回 false
        /// </summary>
        private static bool SendNext(UdpClient link)
        {
            List<string> guids;
            lock (DevFrameList)
            {
                guids = new List<string>(DevFrameList.Keys);
            }
            bool sent = false;
            foreach (string guid in guids)
            {
                List<DevFrame> list = DevFrameList[guid];
                DevFrame frame = null;
                lock (list)
                {
                    if (list.Count == 0) continue;
                    frame = list[0];
                    list.RemoveAt(0);
                }
                try
                {
                    link.Send(frame.Data, frame.Data.Length, DevAddrList[guid]);
                }
                catch (SocketException)
                {
                }
                sent = true;
            }
            return sent;
        }
    }
}

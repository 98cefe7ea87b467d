using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace DevOperate
{
    /// <summary>
    /// 构建帧并放入设备的发送队列（帧格式见 README）
    /// </summary>
    public static class FrameBuild
    {
        /// <summary>
        /// 命令帧 "cmd module channel name=value ..."，参数取自参数项的当前值；
        /// replace 为 true 时，这一帧替换队列中同一参数项尚未发送的帧
        /// </summary>
        public static void BuildFrame(DataRow dr, DevItem item, int cmd, bool replace)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(cmd).Append(' ').Append(item.Module).Append(' ').Append(item.Channel);
            foreach (FieldInfo fi in item.Parm.GetType().GetFields())
            {
                sb.Append(' ').Append(fi.Name).Append('=').Append(Convert.ToString(fi.GetValue(item.Parm), CultureInfo.InvariantCulture));
            }
            AddFrame(dr, item, sb.ToString(), replace);
        }

        /// <summary>
        /// 读取设备电平的请求帧
        /// </summary>
        public static void BuildVuFrame(DataRow dr)
        {
            AddFrame(dr, null, "6 Vu", false);
        }

        private static void AddFrame(DataRow dr, DevItem item, string text, bool replace)
        {
            List<DevFrame> list = DataSend.DevFrameList[dr["guid"].ToString()];
            lock (list)
            {
                if (replace) list.RemoveAll(delegate(DevFrame f) { return f.Item == item; });
                list.Add(new DevFrame(item, Encoding.ASCII.GetBytes(text)));
            }
        }
    }
}

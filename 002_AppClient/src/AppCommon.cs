using System;
using System.Collections.Generic;
using System.IO;

namespace AppClient
{
    /// <summary>
    /// 程序的公共信息
    /// </summary>
    public static class AppCommon
    {
        /// <summary>
        /// 通道控件的宽度和高度（八个通道排满画面）
        /// </summary>
        public static int CWidth = 110;
        public static int CHeight = 530;

        private static Dictionary<string, string> _texts;

        /// <summary>
        /// 数据文件的路径
        /// </summary>
        public static string DataFile(string name)
        {
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), name);
        }

        /// <summary>
        /// 语言文件 Data/English.txt 中 code 的文本（每行 "code=text"）
        /// </summary>
        public static string GetText(string code)
        {
            if (_texts == null)
            {
                _texts = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(DataFile("English.txt")))
                {
                    int i = line.IndexOf('=');
                    if (i > 0) _texts[line.Substring(0, i)] = line.Substring(i + 1);
                }
            }
            string text;
            return _texts.TryGetValue(code, out text) ? text : "";
        }
    }
}

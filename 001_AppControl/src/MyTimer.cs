namespace AppControl
{
    /// <summary>
    /// 带通道信息的定时器
    /// </summary>
    public class MyTimer : System.Timers.Timer
    {
        /// <summary>
        /// 定时器要发送的通道
        /// </summary>
        public string Channel { get; set; }

        public int EqIndex { get; set; }

        public string HlpfType { get; set; }

        public object Tag { get; set; }
    }
}

namespace AppControl
{
    /// <summary>
    /// 输出通道的延时行
    /// </summary>
    public class OutDelayControl : DelayChannelControl
    {
        public OutDelayControl() : base(355)
        {
        }

        /// <summary>
        /// 输出通道名
        /// </summary>
        public string OutputText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}

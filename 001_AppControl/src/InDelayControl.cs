namespace AppControl
{
    /// <summary>
    /// 输入通道的延时行
    /// </summary>
    public class InDelayControl : DelayChannelControl
    {
        public InDelayControl() : base(330)
        {
            this.ReadOnly = true;
        }

        /// <summary>
        /// 输入通道名
        /// </summary>
        public string InputText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}

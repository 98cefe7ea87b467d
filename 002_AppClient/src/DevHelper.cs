namespace DevOperate
{
    public static class DevHelper
    {
        /// <summary>
        /// 按设备的 48 kHz 和步长 1 取有效值（"+" 向上查找，否则向下）
        /// </summary>
        public static float GetValidValue(float value, string symbol)
        {
            return AppControl.MyDelayView.GetValidValue(value, symbol, 48, 1);
        }
    }
}

namespace DevOperate
{
    public static class CCommon
    {
        /// <summary>
        /// 逐项转换为 uint
        /// </summary>
        public static uint[] ToUInt32Array(string[] items)
        {
            uint[] values = new uint[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                values[i] = uint.Parse(items[i].Trim());
            }
            return values;
        }
    }
}

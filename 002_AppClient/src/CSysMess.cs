namespace DevOperate
{
    /// <summary>
    /// 系统状态
    /// </summary>
    public static class CSysMess
    {
        /// <summary>
        /// 是否正在读取电平
        /// </summary>
        public static bool IsReadVu = false;
    }
}

namespace AppClient
{
    /// <summary>
    /// PEQ 列表画面：FrmSingle 关闭时不释放它；该画面不在本程序之内
    /// </summary>
    public class FrmPeqList : FormBase
    {
    }
}

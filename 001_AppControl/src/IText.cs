namespace AppControl
{
    /// <summary>
    /// 可读写标签文本的控件（"name|text;name|text"）
    /// </summary>
    public interface IText
    {
        string GetLableText();

        void SetLableText(string NameAndTexts);
    }
}

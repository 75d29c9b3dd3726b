namespace D.Model
{
    /// <summary>
    /// 后台提示信息的类别（Function.AdminMsg 的 flag）：0 错误，1 成功提示
    /// </summary>
    public enum PromptMessageModule
    {
        Error = 0,
        Prompt = 1
    }
}

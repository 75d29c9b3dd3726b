namespace D.BLL.Ask
{
    /// <summary>
    /// 问答的分类（D_Ask_Class，模型 D.Model.Ask.M_Class）
    /// </summary>
    public class B_Class
    {
    }
}

namespace D.BLL
{
    /// <summary>
    /// 模型的前台投稿（其成员由所属模块补上）
    /// </summary>
    public class B_InsertWeb
    {
    }
}

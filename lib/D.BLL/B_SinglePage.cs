namespace D.BLL
{
    /// <summary>
    /// 单页：这里只是占位（setcreatetatal.aspx 声明它），单页的内容模块写出全部成员，合并时以其为准
    /// </summary>
    public class B_SinglePage
    {
    }
}

namespace D.Model
{
    /// <summary>
    /// 标签的类别（M_Label.TypeId，由生成它的向导设定）
    /// </summary>
    public enum TagsType
    {
        自由标签 = 1,
        列表 = 2,
        栏目展开 = 3,
        终极列表 = 4,
        内容浏览 = 5
    }
}

namespace D.Model
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class M_Column
    {
        public int ColId { get; set; }
        public int ParentId { get; set; }
        public string CnName { get; set; }
    }
}

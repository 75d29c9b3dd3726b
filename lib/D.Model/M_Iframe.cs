namespace D.Model
{
    /// <summary>
    /// 后台布局（D_Iframe）四级：方案（ParentId 0）、头部导航、左侧选项卡、功能链接（每行可有两个链接）
    /// </summary>
    public class M_Iframe
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ParentId { get; set; }
        public int OrderId { get; set; }
        public string Images { get; set; } = "";
        public bool IsDefault { get; set; }
        /// <summary>
        /// 点击时记入选项卡（iframe/Link.aspx）
        /// </summary>
        public bool IsLink { get; set; }
        public string Url { get; set; } = "";
        public string Url2 { get; set; } = "";
        /// <summary>
        /// 功能地址（D_IframeUrl）的 Id
        /// </summary>
        public int UrlId { get; set; }
        public string LinkText { get; set; } = "";
        public int UrlId2 { get; set; }
        public string Name2 { get; set; } = "";
        public string LinkText2 { get; set; } = "";
        public bool IsLink2 { get; set; }
        /// <summary>
        /// 左侧选项卡：0 折叠，1 展开
        /// </summary>
        public int ShowType { get; set; }
        /// <summary>
        /// 1 手动输入 Aspx.cs
        /// </summary>
        public int Aspxcs { get; set; }
        public string Template { get; set; } = "";
        /// <summary>
        /// 时尚版的图标（Font Awesome 类名）
        /// </summary>
        public string Fa { get; set; } = "";
    }
}

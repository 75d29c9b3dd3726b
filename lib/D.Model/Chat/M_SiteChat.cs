namespace D.Chat.Model
{
    /// <summary>
    /// 在线聊天的设置（D_SiteChat，一行）：Name 聊天室名称，Freshen 为 1 时刷新页面后仍显示本次的聊天记录
    /// </summary>
    public class M_SiteChat
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int Freshen { get; set; }
    }
}

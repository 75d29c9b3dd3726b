using System;

namespace D.Model
{
    /// <summary>
    /// 在线客服参数（D_SiteKF，一行）：IsMessage 0 不留言 1 留言；RobotTemplate 等为当前模板方案中的模板文件；Folder 生成聊天页的目录（D_SiteKF）
    /// </summary>
    public class M_SiteKF
    {
        public int Id { get; set; }
        public bool IsOnline { get; set; } = true;
        public int IsMessage { get; set; } = 1;
        public bool ClearMessage { get; set; } = false;
        public string RobotName { get; set; } = "小琳";
        public string RobotWelcome { get; set; } = "您好，请问有什么可以帮您？";
        public string RobotNotLanguage { get; set; } = "对不起，我还不明白您的问题。";
        public int WordCount { get; set; } = 200;
        public string UrlTemplate { get; set; } = "kf/url.html";
        public string RobotTemplate { get; set; } = "kf/robot.html";
        public string PeopleTemplate { get; set; } = "kf/people.html";
        public string Width { get; set; } = "500";
        public string Height { get; set; } = "400";
        public string Folder { get; set; } = "kf";
    }
}

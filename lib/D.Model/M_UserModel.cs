using System;

namespace D.Model
{
    /// <summary>
    /// 会员模型（D_UserModel）：Html、UserHtml 为后台、会员中心的录入代码，IsHtml 为代码由人工维护（不随字段自动更新）
    /// </summary>
    public class M_UserModel
    {
        public int ModelId { get; set; }
        public string ModelName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string ModelDesc { get; set; } = "";
        public bool IsValidate { get; set; }
        public string Template { get; set; } = "";
        public string AdminTemplate { get; set; } = "";
        public bool IsHtml { get; set; }
        public bool IsReg { get; set; } = true;
        public string Html { get; set; } = "";
        public string UserHtml { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 注册到的会员组；ExpandHtml 为注册页的扩展信息代码（字段写作 {D_F_字段名}）
        /// </summary>
        public int UserGroupId { get; set; } = 1;
        public string ExpandHtml { get; set; } = "";
    }
}

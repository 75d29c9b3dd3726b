using System;

namespace D.Model
{
    /// <summary>
    /// 自定义表单（D_Form）：AdminHtml、UserHtml、HtmlHtml 为后台、会员、前台界面的代码，IsAuto* 为是否随字段自动更新
    /// </summary>
    public class M_Form
    {
        public int FormId { get; set; }
        public string FormName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string AdminHtml { get; set; } = "";
        public string UserHtml { get; set; } = "";
        public string HtmlHtml { get; set; } = "";
        public bool IsAutoAdminHtml { get; set; } = true;
        public bool IsAutoUserHtml { get; set; } = true;
        public bool IsAutoHtmlHtml { get; set; } = true;
        public DateTime AddTime { get; set; }
    }
}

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
        /// <summary>
        /// 表单名称（存于列 FormName）
        /// </summary>
        public string Name { get { return FormName; } set { FormName = value; } }
        public string UploadPath { get; set; } = "";
        public int UploadSize { get; set; }
        public string FormDesc { get; set; } = "";
        /// <summary>
        /// 是否启用时间限制：只在 StartTime 到 EndTime 之间可以提交
        /// </summary>
        public bool IsUnlockTime { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 可以提交的会员组编号，逗号分隔；为空时所有人（含游客）可以提交
        /// </summary>
        public string GroupIdStr { get; set; } = "";
        /// <summary>
        /// 是否每人只能提交一次
        /// </summary>
        public bool IsSubmitNum { get; set; }
        /// <summary>
        /// 会员提交一次得到的积分
        /// </summary>
        public int Integral { get; set; }
        /// <summary>
        /// 提交是否要验证码
        /// </summary>
        public bool IsValidate { get; set; }
        public string AdminTemplate { get; set; } = "";
        public string UserTemplate { get; set; } = "";
        public string HtmlTemplate { get; set; } = "";
        /// <summary>
        /// 提交后：“跳转方式,Base64(跳转地址),Base64(提示语)”
        /// </summary>
        public string Skip { get; set; } = "";
        public DateTime UpdateTime { get; set; }
    }
}

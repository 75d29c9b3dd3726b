using System;

namespace D.Model
{
    /// <summary>
    /// 会员设置（D_SiteUser）
    /// </summary>
    public class M_SiteUser
    {
        public int Id { get; set; }
        public bool IsUserOnline { get; set; } = true;
        public bool IsReg { get; set; } = true;
        public bool IsEmailVer { get; set; }
        public bool IsEmailOne { get; set; } = true;
        public bool IsRegVer { get; set; } = true;
        public bool IsLoginVer { get; set; } = true;
        public bool IsQuestion { get; set; }
        public bool IsRegEmail { get; set; }
        public bool IsInvite { get; set; }
        public bool IsCommentVer { get; set; }
        public bool IsAnonymityComment { get; set; } = true;
        public bool IsAuditingComment { get; set; }
        public bool IsExpandInfo { get; set; }
        public bool OpenLink { get; set; }
        public bool IsURLRewriting { get; set; }
        public bool SpaceDomain { get; set; }
        public int LoginErrorNum { get; set; } = 5;
        public int EnjoinTime { get; set; } = 30;
        public int LoginAddIntegral { get; set; } = 1;
        public int DayLoginNum { get; set; } = 1;
        public int UserNameStartLength { get; set; } = 3;
        public int UserNameEndLength { get; set; } = 20;
        public int LoginAddPoint { get; set; } = 0;
        public int RegLogin { get; set; } = 1;
        public int CommonIntegral { get; set; } = 0;
        public int CommonPoint { get; set; } = 0;
        public int PassWordModel { get; set; } = 0;
        public string Question { get; set; } = "你的出生地是哪里？";
        public string EditorType { get; set; } = "CKEditor";
        public string EmailVerContent { get; set; } = "";
        public string EmailBackPassContent { get; set; } = "";
        public string UserNameDisabled { get; set; } = "";
        public string PointName { get; set; } = "点券";
        public string PointUnit { get; set; } = "个";
        public string MoneyPoint { get; set; } = "1$1";
        public string MoneyExpire { get; set; } = "1$1";
        public string IntegralPoint { get; set; } = "1$1";
        public string IntegralExpire { get; set; } = "1$1";
        public string SpaceTemplateFolder { get; set; } = "userspace";
        public string SpaceFileFolder { get; set; } = "userspace";
        public string CommentTitle { get; set; } = "";
        public string DomainDisabled { get; set; } = "";
    }
}

using System;

namespace D.Model.Ask
{
    /// <summary>
    /// 问答设置（D_Ask_Site 中的一条）：名称、生成目录 Folder、风格、首页/分类页/问题页/查询页/最新问题页的模板；悬赏方式 Reward（1 金钱 2 点券 3 积分）；游客能否提问、回答；问题、回答是否要审核（QuestAuditing、AnswerAuditing 为 1 时要审核）；每个回答奖励的金钱、点券、积分；编辑器的按钮；问题、回答、右侧、查询结果的 HTML；回答的排序 ShowAnswerOrder（0 先答的在前）；分页样式 PageId（D_Ask_Site）
    /// </summary>
    public class M_Site
    {
        public int SiteId { get; set; }
        public string Name { get; set; } = "问答";
        public string Folder { get; set; } = "ask";
        public string Skin { get; set; } = "default";
        public string HomePage { get; set; } = "ask/index.html";
        public string ClassPage { get; set; } = "ask/class.html";
        public string InfoPage { get; set; } = "ask/show.html";
        public string SearchPage { get; set; } = "ask/search.html";
        public string NewTemplate { get; set; } = "ask/new.html";
        public int Reward { get; set; } = 3;
        public bool GuestQuestion { get; set; } = false;
        public int UrlType { get; set; }
        public bool GuestAnswer { get; set; } = false;
        public int QuestAuditing { get; set; }
        public int AnswerAuditing { get; set; }
        public int AnswerMoney { get; set; }
        public int AnswerPoint { get; set; }
        public int AnswerIntegral { get; set; }
        public bool JustifyLeft { get; set; } = true;
        public bool JustifyCenter { get; set; } = true;
        public bool JustifyRight { get; set; } = true;
        public bool JustifyFull { get; set; } = true;
        public bool Bold { get; set; } = true;
        public bool Italic { get; set; } = true;
        public bool Underline { get; set; } = true;
        public bool StrikeThrough { get; set; } = true;
        public bool SubScript { get; set; } = true;
        public bool SuperScript { get; set; } = true;
        public bool InsertOrderedList { get; set; } = true;
        public bool InsertUnorderedList { get; set; } = true;
        public bool Outdent { get; set; } = true;
        public bool Indent { get; set; } = true;
        public bool Undo { get; set; } = true;
        public bool Redo { get; set; } = true;
        public bool Cut { get; set; } = true;
        public bool Delete { get; set; } = true;
        public bool Link { get; set; } = true;
        public bool Image { get; set; } = true;
        public string QuestionHtmlOne { get; set; } = "";
        public string QuestionHtmlTwo { get; set; } = "";
        public string RightHtml { get; set; } = "";
        public string AnswerHtml { get; set; } = "";
        public int AnswerUrlType { get; set; }
        public int ShowAnswerOrder { get; set; }
        public string SearchResultHtml { get; set; } = "";
        public string CssName { get; set; } = "pager";
        public int PageId { get; set; }
    }
}

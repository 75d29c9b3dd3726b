using System.Collections.Generic;
using System.Text.RegularExpressions;
using D.API.Discuz;
using D.BLL;

namespace D.API
{
    /// <summary>
    /// 取得与整合论坛（config/api_discuz.config）对话的 DiscuzSession
    /// </summary>
    public static class DiscuzSessionHelper
    {
        public static DiscuzSession GetSession()
        {
            return new DiscuzSession();
        }
    }
}

namespace D.API.Discuz
{
    /// <summary>
    /// Discuz!NT 的 REST API（经 B_Bbs.Call 签名后发送）：建版块、发主题、按用户名取用户编号。论坛回答错误时抛出异常
    /// </summary>
    public class DiscuzSession
    {
        private static int Answer(string xml, string element)
        {
            Match m = Regex.Match(xml ?? "", "<" + element + ">(\\d+)</" + element + ">");
            if (!m.Success)
                throw new System.Exception("论坛的回答：" + xml);
            return int.Parse(m.Groups[1].Value);
        }

        public CreateForumResponse ForumCreate(Forum forum)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>
            {
                { "name", forum.Name }, { "parent_id", forum.ParentId.ToString() }, { "description", forum.Description }, { "moderators", forum.Moderators },
                { "status", forum.Status.ToString() }, { "allow_bbcode", forum.AllowBbcode.ToString() }, { "allow_imgcode", forum.AllowImgcode.ToString() },
                { "allow_smilies", forum.AllowSmilies.ToString() }, { "allow_rss", forum.AllowRss.ToString() }, { "template_id", forum.TemplateId.ToString() }
            };
            return new CreateForumResponse { Fid = Answer(new B_Bbs().Call("forums.create", parms), "fid") };
        }

        public TopicCreateResponse CreateTopic(int uid, string title, int fid, string message, int iconId, string tags, int special)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>
            {
                { "uid", uid.ToString() }, { "title", title }, { "fid", fid.ToString() }, { "message", message },
                { "icon_id", iconId.ToString() }, { "tags", tags }, { "special", special.ToString() }
            };
            return new TopicCreateResponse { Topicid = Answer(new B_Bbs().Call("topics.create", parms), "topic_id") };
        }

        public int GetUserID(string userName)
        {
            return Answer(new B_Bbs().Call("users.getID", new Dictionary<string, string> { { "user_name", userName } }), "uid");
        }
    }

    /// <summary>
    /// 论坛版块（forums.create 的参数）
    /// </summary>
    public class Forum
    {
        public string Name { get; set; } = "";
        public int ParentId { get; set; }
        public string Description { get; set; } = "";
        public string Moderators { get; set; } = "";
        public string Icon { get; set; } = "";
        public string Rules { get; set; } = "";
        public string RewriteName { get; set; } = "";
        public string SeoDescription { get; set; } = "";
        public string SeoKeywords { get; set; } = "";
        public int Status { get; set; }
        public int TemplateId { get; set; }
        public int AllowBbcode { get; set; }
        public int AllowEditRules { get; set; }
        public int AllowImgcode { get; set; }
        public int AllowRss { get; set; }
        public int AllowSmilies { get; set; }
        public int AllowTag { get; set; }
        public int AllowThumbnail { get; set; }
        public int AutoClose { get; set; }
        public int DisableWatermark { get; set; }
        public int InheritedMod { get; set; }
        public int Jammer { get; set; }
        public int ModNewPosts { get; set; }
        public int RecycleBin { get; set; }
    }

    public class CreateForumResponse
    {
        public int Fid { get; set; }
    }

    public class TopicCreateResponse
    {
        public int Topicid { get; set; }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using AjaxPro;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 信息的评论（D_Comment）：前台发表、列表、计数，后台的审核、推荐、删除
    /// </summary>
    public class B_Comment
    {
        private ITable<M_Comment> dal = new Table<M_Comment>("D_Comment", "Id");

        /// <summary>
        /// 信息的评论数：typeId 0 全部，1 已审核，2 未审核
        /// </summary>
        public int CommentNumber(int modelId, int infoId, int typeId)
        {
            string where = "[ModelId]=@ModelId AND [InfoId]=@InfoId" + (typeId == 1 ? " AND [Auditing]=1" : typeId == 2 ? " AND [Auditing]=0" : "");
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [D_Comment] WHERE " + where, new SqlParameter("@ModelId", modelId), new SqlParameter("@InfoId", infoId)));
        }

        /// <summary>
        /// 前台发表评论（common/Comment.aspx 的脚本调用）：会员或会员设置允许时的游客；会员设置要求时先核对验证码（common/logincode.aspx 的 Session["LoginCode"]）；
        /// 会员设置要审核评论时先不显示。返回给访问者的提示
        /// </summary>
        [AjaxMethod]
        public string AddComment(int modelId, int colId, int infoId, string content, int position, int star, string code)
        {
            HttpContext context = HttpContext.Current;
            M_SiteUser siteUser = new B_SiteUser().GetModel();
            M_User user = new B_User().GetLoginModel();
            if (user == null && !siteUser.IsAnonymityComment)
                return "请先登录再发表评论";
            if (string.IsNullOrEmpty(content) || content.Trim().Length == 0)
                return "请输入评论内容";
            if (siteUser.IsCommentVer && (code == null || context.Session["LoginCode"] == null || Function.Encrypt(code.Trim().ToLower(), 0) != context.Session["LoginCode"].ToString()))
                return "验证码错误";
            M_InfoModel model = new B_InfoModel().GetModel(modelId);
            if (model.TableName.Length == 0 || new B_Info().GetInfo(model.TableName, "Id", infoId) == null)
                return "评论的内容不存在";
            context.Session.Remove("LoginCode");
            dal.Add(new M_Comment
            {
                ModelId = modelId, ColId = colId, InfoId = infoId, NickName = "游客",
                Content = siteUser.EditorType.ToLower() == "html" ? content.Trim() : HttpUtility.HtmlEncode(content.Trim()),
                Ip = context.Request.UserHostAddress, Position = position, Star = Math.Max(0, Math.Min(5, star)),
                Auditing = !siteUser.IsAuditingComment, AddTime = DateTime.Now
            });
            return siteUser.IsAuditingComment ? "评论已提交，审核后显示" : "评论发表成功";
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 审核通过
        /// </summary>
        public void Auditing(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Comment] SET [Auditing]=1 WHERE [Id]=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 设为推荐（commend 为 true）或取消推荐
        /// </summary>
        public void Commend(int id, bool commend)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Comment] SET [IsCommend]=@IsCommend WHERE [Id]=@Id", new SqlParameter("@IsCommend", commend), new SqlParameter("@Id", id));
        }
    }
}

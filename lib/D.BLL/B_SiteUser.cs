using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员设置（D_SiteUser 中的一条）
    /// </summary>
    public class B_SiteUser
    {
        private ITable<M_SiteUser> dal = new Table<M_SiteUser>("D_SiteUser", "Id");

        public M_SiteUser GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存会员设置
        /// </summary>
        public bool SetSiteUser(M_SiteUser model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }

        /// <summary>
        /// 评论列表中显示模型 modelId 的信息时用的字段（会员设置 CommentTitle 中 "模型编号=字段名"，逗号分开），没有设置时为 Title
        /// </summary>
        public string GetCommentTitle(int modelId)
        {
            foreach (string item in (GetModel().CommentTitle ?? "").Split(','))
            {
                string[] pair = item.Split('=');
                if (pair.Length == 2 && pair[0] == modelId.ToString() && pair[1].Trim().Length > 0)
                    return pair[1].Trim();
            }
            return "Title";
        }
    }
}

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
        /// 评论页显示的信息标题字段：会员设置 CommentTitle（模型编号=字段名,...）中模型 modelId 的，没有时为 Title
        /// </summary>
        public string GetCommentTitle(int modelId)
        {
            foreach (string item in GetModel().CommentTitle.Split(','))
                if (item.Split('=')[0] == modelId.ToString() && item.Split('=').Length > 1 && item.Split('=')[1].Trim().Length > 0)
                    return item.Split('=')[1].Trim();
            return "Title";
        }
    }
}

using D.IDAL;
using D.Model.Ask;
using D.SQLDAL;

namespace D.BLL.Ask
{
    /// <summary>
    /// 问答设置（D_Ask_Site 中的一条）
    /// </summary>
    public class B_Site
    {
        private ITable<M_Site> dal = new Table<M_Site>("D_Ask_Site", "SiteId");

        public M_Site GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存问答设置
        /// </summary>
        public bool SetAsk(M_Site model)
        {
            model.SiteId = GetModel().SiteId;
            return dal.Update(model);
        }
    }
}

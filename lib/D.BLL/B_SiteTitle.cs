using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 全站提示内容（D_SiteTitle 中的一条）：阅读、下载受限时的提示
    /// </summary>
    public class B_SiteTitle
    {
        private ITable<M_SiteTitle> dal = new Table<M_SiteTitle>("D_SiteTitle", "Id");

        public M_SiteTitle GetModel()
        {
            return dal.GetModel("1=1");
        }

        public bool SetSite(M_SiteTitle model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }
    }
}

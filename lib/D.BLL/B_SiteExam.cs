using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 考试系统设置（D_SiteExam 中的一条）
    /// </summary>
    public class B_SiteExam
    {
        private ITable<M_SiteExam> dal = new Table<M_SiteExam>("D_SiteExam", "Id");

        public M_SiteExam GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存考试系统设置
        /// </summary>
        public bool SetSite(M_SiteExam model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }
    }
}

using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 样式（D_Style）
    /// </summary>
    public class B_Style
    {
        private ITable<M_Style> dal = new Table<M_Style>("D_Style", "StyleId");

        /// <summary>
        /// 没有该样式时返回空模型
        /// </summary>
        public M_Style GetModel(int styleId)
        {
            return dal.GetModel(styleId) ?? new M_Style();
        }
    }
}

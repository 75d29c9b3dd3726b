using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 单个内容（D_SingleInfo 中的一行）
    /// </summary>
    public class B_SingleInfo
    {
        private ITable<M_SingleInfo> dal = new Table<M_SingleInfo>("D_SingleInfo", "Id");

        /// <summary>
        /// 单个内容（还没有设置时为空模型）
        /// </summary>
        public M_SingleInfo GetModel()
        {
            return dal.GetModel("1=1") ?? new M_SingleInfo();
        }

        /// <summary>
        /// 保存单个内容：已有那一行时修改它，否则添加
        /// </summary>
        public void SetSite(M_SingleInfo model)
        {
            M_SingleInfo old = dal.GetModel("1=1");
            if (old == null)
            {
                dal.Add(model);
                return;
            }
            model.Id = old.Id;
            dal.Update(model);
        }
    }
}

using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 类似页（D_LikePage）：LikePage.aspx?Id= 用其模板显示模型首页、栏目页（ColId）或内容页（InfoId）
    /// </summary>
    public class B_LikePage
    {
        private ITable<M_LikePage> dal = new Table<M_LikePage>("D_LikePage", "Id");

        public int Add(M_LikePage model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_LikePage model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回 null
        /// </summary>
        public M_LikePage GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 复制一项，名称后加“复制”
        /// </summary>
        public int Copy(int id)
        {
            M_LikePage model = dal.GetModel(id);
            if (model == null) return 0;
            model.Name += "复制";
            model.AddTime = model.UpdateTime = System.DateTime.Now;
            return dal.Add(model);
        }
    }
}

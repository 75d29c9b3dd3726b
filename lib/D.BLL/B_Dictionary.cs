using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 数据字典（D_Dictionary）：树形，如 地区 &gt; 省份 &gt; 城市
    /// </summary>
    public class B_Dictionary
    {
        private ITable<M_Dictionary> dal = new Table<M_Dictionary>("D_Dictionary", "Id");

        /// <summary>
        /// 没有该项时返回空模型
        /// </summary>
        public M_Dictionary GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Dictionary();
        }

        /// <summary>
        /// 某一项的下级（列 Id、Text、Value...）
        /// </summary>
        public DataTable GetList(int parentId)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[OrderId] ASC,[Id] ASC", new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 从顶级到 id 的各级编号，逗号分开；isSelf 为 false 时不含 id 本身
        /// </summary>
        public string GetParentId(int id, bool isSelf)
        {
            List<int> ids = new List<int>();
            for (int i = id; i != 0 && !ids.Contains(i); )
            {
                M_Dictionary model = dal.GetModel(i);
                if (model == null)
                    break;
                ids.Insert(0, i);
                i = model.ParentId;
            }
            if (!isSelf && ids.Count > 0 && ids[ids.Count - 1] == id)
                ids.RemoveAt(ids.Count - 1);
            return string.Join(",", ids);
        }
    

        public int Add(M_Dictionary model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 全部字典项
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] ASC");
        }
    }
}

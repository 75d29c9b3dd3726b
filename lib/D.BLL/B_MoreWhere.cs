using System.Collections.Generic;
using System.Data;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 多条件查询（D_MoreWhere）
    /// </summary>
    public class B_MoreWhere
    {
        private ITable<M_MoreWhere> dal = new Table<M_MoreWhere>("D_MoreWhere", "Id");

        /// <summary>
        /// 全部多条件查询
        /// </summary>
        public DataTable GetList()
        {
            return dal.GetTable(null, "[Id]");
        }

        /// <summary>
        /// 没有时返回空模型
        /// </summary>
        public M_MoreWhere GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_MoreWhere();
        }

        /// <summary>
        /// 多条件查询用到的字段（D_Field 的行），fieldValue 为逗号分开的字段编号
        /// </summary>
        public DataTable GetFieldForMoreWhere(string fieldValue)
        {
            List<string> ids = new List<string>();
            foreach (string id in (fieldValue ?? "").Split(','))
            {
                int n;
                if (int.TryParse(id.Trim(), out n))
                    ids.Add(n.ToString());
            }
            if (ids.Count == 0)
                ids.Add("0");
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Field] WHERE [FieldId] IN (" + string.Join(",", ids) + ") ORDER BY [OrderId],[FieldId]");
        }
    }
}

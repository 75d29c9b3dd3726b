using System.Collections.Generic;
using System.Data;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 搜索的更多条件（D_MoreWhere）：FieldValue 为 "字段编号★条件方式★显示值★搜索值☂..."
    /// </summary>
    public class B_MoreWhere
    {
        private ITable<M_MoreWhere> dal = new Table<M_MoreWhere>("D_MoreWhere", "Id");

        public int Add(M_MoreWhere model)
        {
            return dal.Add(model);
        }

        public bool Update(M_MoreWhere model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有时返回空模型
        /// </summary>
        public M_MoreWhere GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_MoreWhere();
        }

        public DataTable GetList()
        {
            return dal.GetTable(null, "[Id] ASC");
        }

        /// <summary>
        /// 多条件查询用到的字段（D_Field 的行，列 FieldId、Alias...）：FieldValue 中每项的字段编号
        /// </summary>
        public DataTable GetFieldForMoreWhere(string fieldValue)
        {
            List<string> ids = new List<string>();
            foreach (string item in (fieldValue ?? "").Split('☂'))
            {
                int n;
                if (int.TryParse(item.Split('★')[0].Trim(), out n))
                    ids.Add(n.ToString());
            }
            if (ids.Count == 0)
                ids.Add("0");
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Field] WHERE [FieldId] IN (" + string.Join(",", ids) + ") ORDER BY [OrderId],[FieldId]");
        }
}
}

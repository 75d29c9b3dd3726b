using System.Data;
using System.Data.SqlClient;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 会员等级（D_UserGrade）：Grade 为各级 "名称|图片|排序|积分"，以逗号分隔；会员组设置 UserGrade 指定用哪一套
    /// </summary>
    public class B_UserGrade
    {
        /// <summary>
        /// 一套等级的各级（列 Name、Image、OrderId、Integral），按所需积分从低到高
        /// </summary>
        private DataTable GetLevels(int id)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Image", typeof(string));
            dt.Columns.Add("OrderId", typeof(int));
            dt.Columns.Add("Integral", typeof(int));
            object grade = SqlHelper.ExecuteScalar(CommandType.Text, "SELECT [Grade] FROM [D_UserGrade] WHERE [Id]=@Id", new SqlParameter("@Id", id));
            foreach (string level in (grade == null ? "" : grade.ToString()).Split(','))
            {
                string[] v = level.Split('|');
                if (v.Length == 4)
                    dt.Rows.Add(v[0], v[1], int.Parse(v[2]), int.Parse(v[3]));
            }
            dt.DefaultView.Sort = "Integral ASC";
            dt = dt.DefaultView.ToTable();
            if (dt.Rows.Count == 0)
                dt.Rows.Add("", "", 0, 0);
            return dt;
        }

        /// <summary>
        /// 积分 integral 所在的等级：所需积分不超过它的最高一级（不够最低一级时为最低一级）
        /// </summary>
        public DataRow GetGrade(int id, int integral)
        {
            DataTable dt = GetLevels(id);
            DataRow row = dt.Rows[0];
            foreach (DataRow r in dt.Rows)
                if ((int)r["Integral"] <= integral)
                    row = r;
            return row;
        }

        /// <summary>
        /// 下一级：所需积分超过 integral 的最低一级；已是最高级时为所需积分比 integral 多 1 的最高级（升级进度为满）
        /// </summary>
        public DataRow GetNextGrade(int id, int integral)
        {
            DataTable dt = GetLevels(id);
            foreach (DataRow r in dt.Rows)
                if ((int)r["Integral"] > integral)
                    return r;
            DataRow top = dt.Rows[dt.Rows.Count - 1];
            top["Integral"] = integral + 1;
            return top;
        }

        private D.IDAL.ITable<D.Model.M_UserGrade> dal = new D.SQLDAL.Table<D.Model.M_UserGrade>("D_UserGrade", "Id");

        /// <summary>
        /// 全部积分等级
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] ASC");
        }

        public D.Model.M_UserGrade GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public int Add(D.Model.M_UserGrade model)
        {
            return dal.Add(model);
        }

        public bool Update(D.Model.M_UserGrade model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除积分等级（系统内置的不删）
        /// </summary>
        public bool Delete(int id)
        {
            return dal.Delete("[Id]=@Id AND [IsSystem]=0", new SqlParameter("@Id", id)) > 0;
        }
    }
}

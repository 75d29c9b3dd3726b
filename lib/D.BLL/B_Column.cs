using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 栏目（删除到回收站的栏目 IsDel 为 1）
    /// </summary>
    public class B_Column
    {
        private ITable<M_Column> dal = new Table<M_Column>("D_Column", "ColId");

        /// <summary>
        /// 没有该栏目时返回 null
        /// </summary>
        public M_Column GetModel(int colId)
        {
            return dal.GetModel(colId);
        }

        /// <summary>
        /// 从顶级栏目到 parentId 的各级栏目编号，逗号分开（导航用）；isSelf 为 false 时不含 parentId 本身
        /// </summary>
        public string GetParentColId(int parentId, bool isSelf)
        {
            List<int> ids = new List<int>();
            for (int id = parentId; id != 0 && !ids.Contains(id); )
            {
                M_Column model = dal.GetModel(id);
                if (model == null)
                    break;
                ids.Insert(0, id);
                id = model.ParentId;
            }
            if (!isSelf && ids.Count > 0 && ids[ids.Count - 1] == parentId)
                ids.RemoveAt(ids.Count - 1);
            return string.Join(",", ids);
        }

        /// <summary>
        /// 添加栏目，返回新栏目的编号
        /// </summary>
        public int Add(M_Column model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改栏目，添加时间不变
        /// </summary>
        public bool Update(M_Column model)
        {
            M_Column old = dal.GetModel(model.ColId);
            if (old != null)
                model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        /// <summary>
        /// 英文名（目录名）是否已被使用
        /// </summary>
        public bool Exists(string enName)
        {
            return dal.Count("[EnName]=@EnName", new SqlParameter("@EnName", enName)) > 0;
        }

        /// <summary>
        /// 栏目不做缓存，没有要清除的
        /// </summary>
        public void ClearCache()
        {
        }

        /// <summary>
        /// colId 及其全部下级栏目的编号，逗号分开；isSelf 为 false 时不含 colId 本身（含回收站中的，同 GetChildId(colId, isSelf, true)）
        /// </summary>
        public string GetChildId(int colId, bool isSelf)
        {
            return GetChildId(colId, isSelf, true);
        }

        /// <summary>
        /// 删除一组栏目（编号逗号分开）：type 0 移到回收站，1 彻底删除，2 从回收站还原
        /// </summary>
        public void Delete(string colIds, int type)
        {
            List<string> ids = new List<string>();
            foreach (string id in (colIds ?? "").Split(','))
            {
                int i;
                if (int.TryParse(id, out i))
                    ids.Add(i.ToString());
            }
            if (ids.Count == 0)
                return;
            string where = "[ColId] IN (" + string.Join(",", ids) + ")";
            if (type == 1)
            {
                dal.Delete(where);
                SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_ExpandField] WHERE " + where);
            }
            else
                SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Column] SET [IsDel]=" + (type == 0 ? 1 : 0) + " WHERE " + where);
        }

        /// <summary>
        /// 下级栏目（不含回收站中的）：isAll 为 false 时只取直接下级，为 true 时取全部下级
        /// </summary>
        public DataTable GetList(int parentId, bool isAll)
        {
            return GetList(parentId, isAll, false);
        }

        private DataTable GetList(int parentId, bool isAll, bool withDel)
        {
            DataTable dt = dal.GetTable("[ParentId]=@ParentId" + (withDel ? "" : " AND [IsDel]=0"), "[OrderId],[ColId]", new SqlParameter("@ParentId", parentId));
            if (isAll)
            {
                foreach (DataRow row in dt.Copy().Rows)
                    if ((int)row["ColId"] != parentId)
                        dt.Merge(GetList((int)row["ColId"], true, withDel));
            }
            return dt;
        }

        /// <summary>
        /// 回收站中的栏目
        /// </summary>
        public DataTable GetListRevert()
        {
            return dal.GetTable("[IsDel]=1", "[ParentId],[OrderId],[ColId]");
        }

        /// <summary>
        /// 从 parentId 起的栏目树（列 ColId、CnName、ParentId、UserAddData，CnName 按层级缩进），供下拉列表用
        /// </summary>
        public DataTable GetColumnTree(int parentId)
        {
            DataTable tree = new DataTable();
            tree.Columns.Add("ColId", typeof(int));
            tree.Columns.Add("CnName", typeof(string));
            tree.Columns.Add("ParentId", typeof(int));
            tree.Columns.Add("UserAddData", typeof(string));
            AddTree(tree, parentId, "", new List<int>());
            return tree;
        }

        private void AddTree(DataTable tree, int parentId, string prefix, List<int> seen)
        {
            foreach (DataRow row in GetList(parentId, false).Rows)
            {
                int colId = (int)row["ColId"];
                if (seen.Contains(colId))
                    continue;
                seen.Add(colId);
                tree.Rows.Add(colId, prefix + "├ " + row["CnName"], parentId, row["UserAddData"]);
                AddTree(tree, colId, prefix + "│ ", seen);
            }
        }

        /// <summary>
        /// 用到该栏目的内容模型的栏目字段（列 TableName、FieldName、FieldAlias）。
        /// 栏目字段是模型字段中 Content 为 "名称=栏目编号|选中|含下级,...,Type=3,..." 的字段（模型的 SetInfoModel 页写入）
        /// </summary>
        public DataTable GetColumnForModel(int colId)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TableName");
            dt.Columns.Add("FieldName");
            dt.Columns.Add("FieldAlias");
            string parents = "," + GetParentColId(colId, false) + ",";
            DataTable fields = SqlHelper.ExecuteTable(CommandType.Text, "SELECT [TableName],[Name],[Alias],[Content] FROM [D_Field] WHERE [Content] LIKE '%Type=3%' ORDER BY [FieldId]");
            foreach (DataRow field in fields.Rows)
            {
                string content = field["Content"].ToString();
                int start = content.IndexOf('='), end = content.IndexOf(",DefaultValue=");
                if (start < 0 || end < start)
                    continue;
                foreach (string item in content.Substring(start + 1, end - start - 1).Split(','))
                {
                    string[] parts = item.Split('|');
                    bool withChild = parts.Length > 2 && (parts[2] == "1" || parts[2].ToLower() == "true");
                    if (parts[0] == colId.ToString() || (withChild && parents.Contains("," + parts[0] + ",")))
                    {
                        dt.Rows.Add(field["TableName"], field["Name"], field["Alias"]);
                        break;
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 栏目的录入权限串 "组编号=列表|添加|修改,..." 中 groupId 的 type（list、insert、edit）权限是否打开
        /// </summary>
        public bool getColumnAddData(string param, int groupId, string type)
        {
            int index = type == "list" ? 0 : type == "insert" ? 1 : 2;
            return new B_Common().GetSplitInfo(groupId.ToString(), index, param) == "1";
        }
        /// <summary>
        /// 全部栏目
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[ColId] ASC");
        }

        /// <summary>
        /// 栏目树（同 GetColumnTree(parentId)）；isSelf 为 true 时第一行为 parentId 本身
        /// </summary>
        public DataTable GetColumnTree(int parentId, bool isSelf)
        {
            DataTable tree = GetColumnTree(parentId);
            M_Column self = dal.GetModel(parentId);
            if (isSelf && self != null)
            {
                DataRow row = tree.NewRow();
                row["ColId"] = parentId;
                row["CnName"] = self.CnName;
                row["ParentId"] = self.ParentId;
                tree.Rows.InsertAt(row, 0);
            }
            return tree;
        }

        /// <summary>
        /// 栏目浏览权限（Charge 的 ReadColumn：0 开放，1 会员，2 指定会员组）：不是 0 时访问者都转到提示页
        /// </summary>
        public void CallColumnPower(M_Column column)
        {
            string read = new B_Common().GetSplitInfo("ReadColumn", 0, column.Charge);
            if (read.Length > 0 && read != "0")
                Function.UserMsg(0, "<li>该栏目只对会员开放，请先登录</li><li><a href='" + Param.ApplicationRootPath + "/user/login.aspx'>会员登录</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        /// <summary>
        /// 模型 tableName 中栏目字段 fieldName（顶级栏目 colId 的英文名）可选的栏目：colId 及其下级栏目，
        /// 列 ColId、CnName、FieldName（模型表中栏目字段 Col_Id 的前缀 Col）、FieldData（字段的控件类型）
        /// </summary>
        public DataTable getColumnField(string tableName, string fieldName, int colId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT [ColId],[CnName],'Col' AS [FieldName],'dropdownlist' AS [FieldData] FROM [D_Column] WHERE [ColId] IN (" + GetChildId(colId, true) + ") AND [IsDel]=0 ORDER BY [OrderId],[ColId]");
        }

        /// <summary>
        /// colId 及其全部下级栏目的编号，逗号分开；isSelf 为 false 时不含 colId 本身，withDel 为 true 时含回收站中的栏目
        /// </summary>
        public string GetChildId(int colId, bool isSelf, bool withDel)
        {
            List<string> ids = new List<string>();
            if (isSelf)
                ids.Add(colId.ToString());
            foreach (DataRow row in GetList(colId, true, withDel).Rows)
                ids.Add(row["ColId"].ToString());
            return string.Join(",", ids);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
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
        /// 在 parentId 下添加一项
        /// </summary>
        public int Add(int parentId, string text, string value, int orderId)
        {
            return dal.Add(new M_Dictionary { ParentId = parentId, Text = text, Value = value, OrderId = orderId, AddTime = DateTime.Now, UpdateTime = DateTime.Now });
        }

        /// <summary>
        /// 修改文字、值和排序（上级与添加时间不变）
        /// </summary>
        public bool Update(M_Dictionary model)
        {
            M_Dictionary old = GetModel(model.Id);
            model.ParentId = old.ParentId;
            model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一组项，idList 为逗号分开的编号
        /// </summary>
        public void Delete(string idList)
        {
            foreach (string id in idList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                dal.Delete(int.Parse(id));
        }

        /// <summary>
        /// id 及其全部下级的编号，逗号分开
        /// </summary>
        public string GetChildId(int id)
        {
            List<int> ids = new List<int> { id };
            for (int i = 0; i < ids.Count; i++)
                foreach (M_Dictionary child in dal.GetList("[ParentId]=@ParentId", null, new SqlParameter("@ParentId", ids[i])))
                    if (!ids.Contains(child.Id))
                        ids.Add(child.Id);
            return string.Join(",", ids);
        }

        /// <summary>
        /// parentId 下最大的排序值，没有下级时为 0
        /// </summary>
        public int GetMaxOrderId(int parentId)
        {
            object max = SqlHelper.ExecuteScalar(CommandType.Text, "SELECT MAX([OrderId]) FROM [D_Dictionary] WHERE [ParentId]=@ParentId", new SqlParameter("@ParentId", parentId));
            return max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max);
        }

        /// <summary>
        /// 导出用：id 及其全部下级（列 编号、上级编号、层级、文字、值、排序），按树的次序
        /// </summary>
        public DataTable GetAllList(int id)
        {
            DataTable dt = new DataTable();
            foreach (string col in new[] { "Id", "ParentId", "Level", "Text", "Value", "OrderId" })
                dt.Columns.Add(col, col == "Text" || col == "Value" ? typeof(string) : typeof(int));
            M_Dictionary model = dal.GetModel(id);
            if (model != null)
                AddTree(dt, model, 1);
            return dt;
        }

        private void AddTree(DataTable dt, M_Dictionary model, int level)
        {
            dt.Rows.Add(model.Id, model.ParentId, level, model.Text, model.Value, model.OrderId);
            foreach (M_Dictionary child in dal.GetList("[ParentId]=@ParentId", "[OrderId] ASC,[Id] ASC", new SqlParameter("@ParentId", model.Id)))
                if (child.Id != model.Id)
                    AddTree(dt, child, level + 1);
        }

        /// <summary>
        /// 导入一个字典：在 parentId 下添加名为 name 的一项，再按 template 添加其下级。
        /// template 每行一项（"文字" 或 "文字|值"），行首缩进（空格或制表符）多于上一行的为上一行的下级
        /// </summary>
        public int ImportDictionary(int parentId, string name, string template, int orderId)
        {
            int rootId = Add(parentId, name, name, orderId);
            List<KeyValuePair<int, int>> stack = new List<KeyValuePair<int, int>>();   // 缩进 -> 编号
            foreach (string line in template.Replace("\r", "").Split('\n'))
            {
                string item = line.Trim();
                if (item.Length == 0)
                    continue;
                int indent = line.Length - line.TrimStart().Length;
                while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent)
                    stack.RemoveAt(stack.Count - 1);
                int parent = stack.Count == 0 ? rootId : stack[stack.Count - 1].Value;
                string[] pair = item.Split('|');
                int id = Add(parent, pair[0].Trim(), (pair.Length > 1 ? pair[1] : pair[0]).Trim(), GetMaxOrderId(parent) + 1);
                stack.Add(new KeyValuePair<int, int>(indent, id));
            }
            return rootId;
        }

        /// 全部字典项
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] ASC");
        }

        /// <summary>
        /// 从 parentId 起的字典树（列 Id、Text、Value、ParentId）：第二级的 Text 前加 ┣，第三级起加 ┃┣；isSelf 为 true 时第一行为 parentId 本身
        /// </summary>
        public DataTable GetTree(int parentId, bool isSelf)
        {
            DataTable tree = new DataTable();
            tree.Columns.Add("Id", typeof(int));
            tree.Columns.Add("Text", typeof(string));
            tree.Columns.Add("Value", typeof(string));
            tree.Columns.Add("ParentId", typeof(int));
            M_Dictionary self = dal.GetModel(parentId);
            if (isSelf && self != null)
                tree.Rows.Add(self.Id, self.Text, self.Value, self.ParentId);
            AddTree(tree, parentId, 0, new List<int>());
            return tree;
        }

        private void AddTree(DataTable tree, int parentId, int level, List<int> seen)
        {
            foreach (M_Dictionary item in dal.GetList("[ParentId]=@ParentId", "[OrderId] ASC,[Id] ASC", new SqlParameter("@ParentId", parentId)))
            {
                if (seen.Contains(item.Id))
                    continue;
                seen.Add(item.Id);
                tree.Rows.Add(item.Id, (level == 0 ? "" : level == 1 ? "┣" : new string('┃', level - 1) + "┣") + item.Text, item.Value, parentId);
                AddTree(tree, item.Id, level + 1, seen);
            }
        }
    }
}

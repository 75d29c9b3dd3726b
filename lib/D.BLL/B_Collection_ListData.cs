using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 采集列表数据（D_Collection_ListData）：列表页中每一行按间隔符分成若干列，各字段取默认值、指定值或某一列。
    /// 字段设置 FieldContent 为 "FieldId=1,SetValue=3,DefaultValue=(UrlEncode),ListData=0☂FieldId=2,..."，SetValue 1 默认值、2 指定值、3 列表数据的列
    /// </summary>
    public class B_Collection_ListData
    {
        private ITable<M_Collection_ListData> dal = new Table<M_Collection_ListData>("D_Collection_ListData", "ItemId");
        private B_Collection_Common common = new B_Collection_Common();

        public int Add(M_Collection_ListData model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改项目设置（第一步），列表规则与字段设置不变
        /// </summary>
        public bool Update(M_Collection_ListData model)
        {
            M_Collection_ListData old = dal.GetModel(model.ItemId);
            if (old == null)
                return false;
            model.AddTime = old.AddTime;
            model.ListBeginCode = old.ListBeginCode;
            model.ListEndCode = old.ListEndCode;
            model.RowBeginCode = old.RowBeginCode;
            model.RowEndCode = old.RowEndCode;
            model.JianGeCode = old.JianGeCode;
            model.PageType = old.PageType;
            model.PageCodeUrlBegin = old.PageCodeUrlBegin;
            model.PageCodeUrlEnd = old.PageCodeUrlEnd;
            model.DesignatedUrl = old.DesignatedUrl;
            model.ScopeBegin = old.ScopeBegin;
            model.ScopeEnd = old.ScopeEnd;
            model.UrlList = old.UrlList;
            model.FieldContent = old.FieldContent;
            return dal.Update(model);
        }

        /// <summary>
        /// 保存列表规则（第二步）
        /// </summary>
        public bool Update2(M_Collection_ListData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 保存字段设置（第三步）
        /// </summary>
        public bool Update3(M_Collection_ListData model)
        {
            return dal.Update(model);
        }

        public bool Delete(int itemId)
        {
            return dal.Delete(itemId);
        }

        /// <summary>
        /// 没有该项目时返回 null
        /// </summary>
        public M_Collection_ListData GetModel(int itemId)
        {
            return dal.GetModel(itemId);
        }

        /// <summary>
        /// 复制项目（名称后加“(复制)”），返回新编号
        /// </summary>
        public int CopyListData(int itemId)
        {
            M_Collection_ListData model = dal.GetModel(itemId);
            if (model == null)
                return 0;
            model.Name += "(复制)";
            model.AddTime = model.UpdateTime = DateTime.Now;
            return dal.Add(model);
        }

        /// <summary>
        /// 一行按间隔符分成的各列（去掉 HTML 标签）
        /// </summary>
        public string[] GetCells(string row, string jianGeCode)
        {
            string[] cells = string.IsNullOrEmpty(jianGeCode) ? new[] { row } : row.Split(new[] { jianGeCode }, StringSplitOptions.None);
            for (int i = 0; i < cells.Length; i++)
                cells[i] = Regex.Replace(cells[i], "<[^>]*>", string.Empty).Trim();
            return cells;
        }

        /// <summary>
        /// 测试间隔：一行的各列，写作 "[0]第一列 [1]第二列 ..."
        /// </summary>
        public string getJianGeData(string row, string jianGeCode)
        {
            StringBuilder sb = new StringBuilder();
            string[] cells = GetCells(row, jianGeCode);
            for (int i = 0; i < cells.Length; i++)
                sb.Append((i > 0 ? " " : "") + "[" + i + "]" + cells[i]);
            return sb.ToString();
        }

        /// <summary>
        /// 列表页中的各行（列表区域内行开始与结束代码之间）
        /// </summary>
        public ArrayList GetRows(M_Collection_ListData model, string html)
        {
            return common.GetArray(common.GetSubstring(html, model.ListBeginCode, model.ListEndCode), model.RowBeginCode, model.RowEndCode);
        }

        /// <summary>
        /// 随机取列表页一行，其各列为选项（列 Id 为列序号、Name 为该列内容），供字段选择“列表数据”
        /// </summary>
        public DataTable RandomListData(M_Collection_ListData model)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("Name");
            if (model == null || string.IsNullOrEmpty(model.Url))
                return dt;
            ArrayList rows = GetRows(model, common.GetPageCode(model.Url, model.CodeType));
            if (rows.Count == 0)
                return dt;
            string[] cells = GetCells(rows[new Random().Next(rows.Count)].ToString(), model.JianGeCode);
            for (int i = 0; i < cells.Length; i++)
                dt.Rows.Add(i.ToString(), "[" + i + "]" + cells[i]);
            return dt;
        }

        /// <summary>
        /// FieldContent 中某字段的设置段（"FieldId=..,SetValue=..,DefaultValue=..,ListData=.."），没有时为空
        /// </summary>
        public string getFieldContent(int fieldId, string fieldContent)
        {
            foreach (string part in (fieldContent ?? "").Split('☂'))
                if (GetPart(part, "FieldId") == fieldId.ToString())
                    return part;
            return string.Empty;
        }

        private static string GetPart(string content, string name)
        {
            foreach (string kv in content.Split(','))
                if (kv.StartsWith(name + "="))
                    return kv.Substring(name.Length + 1);
            return string.Empty;
        }

        /// <summary>取值方式：1 默认值、2 指定值、3 列表数据</summary>
        public string getSetValue(string content)
        {
            return GetPart(content, "SetValue");
        }

        /// <summary>指定值</summary>
        public string getDefaultValue(string content)
        {
            return D.Common.Function.UrlDecode(GetPart(content, "DefaultValue"));
        }

        /// <summary>所取的列序号</summary>
        public string getListData(string content)
        {
            return GetPart(content, "ListData");
        }
    }
}

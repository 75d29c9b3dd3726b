using System;
using System.Collections.Generic;
using System.Data;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 执行列表数据采集：各列表页的每一行按字段设置存为模型的一条信息。在后台线程运行，静态成员为进度
    /// </summary>
    public class B_CollectionListData
    {
        /// <summary>是否有列表数据采集在运行</summary>
        public static bool ExcePlay;
        /// <summary>要采集的行数，0 尚在统计，-1 没有可采集的行</summary>
        public static int CountValue;
        /// <summary>已处理的行数</summary>
        public static int ProgValue;
        /// <summary>正在采集的列表页地址</summary>
        public static string PlayUrl = string.Empty;
        /// <summary>采集开始时间</summary>
        public static DateTime startTime;

        private M_Collection_ListData model;
        private B_Collection_Common common = new B_Collection_Common();
        private B_Collection_ListData bll = new B_Collection_ListData();

        public B_CollectionListData(M_Collection_ListData model)
        {
            this.model = model;
            if (!ExcePlay)
            {
                CountValue = 0;
                ProgValue = 0;
                PlayUrl = string.Empty;
            }
        }

        private List<string> GetPages()
        {
            return common.GetListPages(model.Url, model.CodeType, model.PageType, model.PageCodeUrlBegin, model.PageCodeUrlEnd, model.DesignatedUrl, model.ScopeBegin, model.ScopeEnd, model.UrlList);
        }

        /// <summary>
        /// 统计各列表页的行数（CountValue）
        /// </summary>
        public void GetCount()
        {
            try
            {
                int count = 0;
                foreach (string page in GetPages())
                    count += bll.GetRows(model, common.GetPageCode(page, model.CodeType)).Count;
                CountValue = count == 0 ? -1 : count;
            }
            catch (Exception)
            {
                CountValue = -1;
            }
        }

        /// <summary>
        /// 采集各行存入模型；不允许重复时跳过 FieldName 字段的值已存在的行。结束时 ExcePlay 为 false
        /// </summary>
        public void ExecCollection()
        {
            try
            {
                ProgValue = 0;
                M_InfoModel infoModel = new B_InfoModel().GetModel(model.ModelId);
                DataTable fields = new B_Field().GetList(infoModel.TableName);
                B_Model bllModel = new B_Model();
                foreach (string page in GetPages())
                {
                    PlayUrl = page;
                    foreach (object row in bll.GetRows(model, common.GetPageCode(page, model.CodeType)))
                    {
                        AddRow(infoModel.TableName, fields, bll.GetCells(row.ToString(), model.JianGeCode), bllModel);
                        ProgValue++;
                    }
                }
            }
            finally
            {
                ExcePlay = false;
            }
        }

        private void AddRow(string tableName, DataTable fields, string[] cells, B_Model bllModel)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("FieldName");
            dt.Columns.Add("FieldValue");
            dt.Columns.Add("FieldData");
            foreach (DataRow field in fields.Rows)
            {
                string content = bll.getFieldContent((int)field["FieldId"], model.FieldContent);
                string value;
                int index;
                switch (bll.getSetValue(content))
                {
                    case "2":
                        value = bll.getDefaultValue(content);
                        break;
                    case "3":
                        if (!int.TryParse(bll.getListData(content), out index) || index >= cells.Length)
                            continue;
                        value = cells[index];
                        break;
                    default:
                        continue;
                }
                string name = field["Name"].ToString();
                if (model.IsRepeat == 0 && name.Equals(model.FieldName, StringComparison.OrdinalIgnoreCase)
                    && bllModel.GetInfo("SELECT [" + name.Replace("]", "]]") + "] FROM [" + tableName.Replace("]", "]]") + "] WHERE [" + name.Replace("]", "]]") + "]=N'" + value.Replace("'", "''") + "'").Rows.Count > 0)
                    return;
                dt.Rows.Add(name, value, "VarChar");
            }
            if (dt.Rows.Count > 0)
            {
                int infoId = B_Collection.AddInfo(tableName, dt, model.ColId);
                if (model.IsCreate)
                    new B_AutoCreate().Create(new B_InfoModel().GetModel(model.ModelId), infoId);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 执行采集：取列表页、截取内容页链接、逐页截取字段、过滤，存入项目指定的模型与栏目。
    /// 采集在后台线程运行，静态成员为进度（采集进度页轮询）
    /// </summary>
    public class B_Collection
    {
        /// <summary>是否有采集在运行</summary>
        public static bool ExcePlay;
        /// <summary>要采集的内容页数，0 尚在统计，-1 没有可采集的页</summary>
        public static int CountValue;
        /// <summary>已处理的内容页数</summary>
        public static int ProgValue;
        /// <summary>正在采集的地址</summary>
        public static string PlayUrl = string.Empty;
        /// <summary>采集开始时间</summary>
        public static DateTime startTime;

        private M_Collection_Item item;
        private M_Collection_List list;
        private B_Collection_Common common = new B_Collection_Common();
        private B_Collection_History bllHistory = new B_Collection_History();

        public B_Collection(M_Collection_Item item, M_Collection_List list)
        {
            this.item = item;
            this.list = list;
            if (!ExcePlay)
            {
                CountValue = 0;
                ProgValue = 0;
                PlayUrl = string.Empty;
            }
        }

        /// <summary>
        /// 统计要采集的内容页数（CountValue）
        /// </summary>
        public void GetCount()
        {
            try
            {
                int count = GetContentUrls(false).Count;
                CountValue = count == 0 ? -1 : count;
            }
            catch (Exception)
            {
                CountValue = -1;
            }
        }

        /// <summary>
        /// 采集全部内容页；项目记录历史时跳过已成功采集的地址。结束时 ExcePlay 为 false
        /// </summary>
        public void ExecCollection()
        {
            try
            {
                ProgValue = 0;
                foreach (string url in GetContentUrls(true))
                {
                    PlayUrl = url;
                    if (!(item.IsHistory && bllHistory.Exists(item.ItemId, url)))
                    {
                        try
                        {
                            ExecCollecionUrl(url);
                        }
                        catch (Exception)
                        {
                            // 失败已记入采集历史
                        }
                        if (item.JianGeTime > 0)
                            Thread.Sleep(item.JianGeTime * 1000);
                    }
                    ProgValue++;
                }
            }
            finally
            {
                ExcePlay = false;
            }
        }

        /// <summary>
        /// 内容页地址：各列表页中列表区域内的链接，转为绝对地址并做链接替换；项目为倒序时反过来。
        /// record 为 true 时，没有应答的列表页记入采集历史
        /// </summary>
        private List<string> GetContentUrls(bool record)
        {
            List<string> urls = new List<string>();
            string baseUrl = string.IsNullOrEmpty(item.WebSite) ? item.Url : item.WebSite;
            foreach (string page in common.GetListPages(item.Url, item.CodeType, list.PageType, list.PageCodeUrlBegin, list.PageCodeUrlEnd, list.DesignatedUrl, list.ScopeBegin, list.ScopeEnd, list.UrlList))
            {
                string code = common.GetPageCode(page, item.CodeType);
                if (code.Length == 0)
                {
                    if (record)
                        bllHistory.Add(item.ItemId, page, item.Name, false, "列表页没有应答：" + page);
                    continue;
                }
                code = common.GetSubstring(code, list.ListBeginCode, list.ListEndCode);
                foreach (object link in common.GetArray(code, list.LinkBeginCode, list.LinkEndCode))
                {
                    string url = common.GetReplaceLink(common.ConvertToAbsluteUrl(link.ToString(), baseUrl), list.LinkOldCode, list.LinkNewCode);
                    if (!urls.Contains(url))
                        urls.Add(url);
                }
            }
            if (item.Order == 1)
                urls.Reverse();
            return urls;
        }

        /// <summary>
        /// 采集一个内容页存入模型，结果记入采集历史；失败时抛出带原因的异常
        /// </summary>
        public void ExecCollecionUrl(string url)
        {
            string title = string.Empty;
            try
            {
                title = CollectUrl(url);
                bllHistory.Add(item.ItemId, url, title, true, "采集成功");
            }
            catch (Exception ex)
            {
                bllHistory.Add(item.ItemId, url, title, false, ex.Message);
                throw;
            }
        }

        private string CollectUrl(string url)
        {
            string html = common.GetPageCode(url, item.InfoCode);
            if (html.Length == 0)
                throw new Exception("没有获取到页面内容：" + url);
            M_InfoModel infoModel = new B_InfoModel().GetModel(item.ModelId);
            if (infoModel == null)
                throw new Exception("该采集所属模型不存在");
            B_Collection_Field bllCollectionField = new B_Collection_Field();
            DataTable dt = new DataTable();
            dt.Columns.Add("FieldName");
            dt.Columns.Add("FieldValue");
            dt.Columns.Add("FieldData");
            string title = string.Empty;
            foreach (DataRow field in new B_Field().GetList(infoModel.TableName).Rows)
            {
                M_Collection_Field cf = bllCollectionField.GetModel(item.ItemId, (int)field["FieldId"]);
                if (cf == null || cf.SetValue == 1 || cf.SetValue == 3 && string.IsNullOrEmpty(cf.BeginCode + cf.EndCode))
                    continue;
                string value = cf.SetValue == 2 ? cf.Value : CutField(html, url, cf);
                string name = field["Name"].ToString();
                if (name.Equals("Title", StringComparison.OrdinalIgnoreCase))
                    title = value;
                dt.Rows.Add(name, value, "VarChar");
            }
            foreach (string name in (item.FieldNull ?? "").Split(','))
            {
                DataRow[] rows = dt.Select("FieldName='" + name.Trim().Replace("'", "''") + "'");
                if (name.Trim().Length > 0 && (rows.Length == 0 || rows[0]["FieldValue"].ToString().Trim().Length == 0))
                    throw new Exception("字段“" + name.Trim() + "”没有采集到内容：" + url);
            }
            if (!item.IsRepeat && title.Length > 0 && new B_Model().GetInfo("SELECT [Title] FROM [" + infoModel.TableName.Replace("]", "]]") + "] WHERE [Title]=N'" + title.Replace("'", "''") + "'").Rows.Count > 0)
                throw new Exception("标题已存在：" + title);
            int infoId = AddInfo(infoModel.TableName, dt, item.ColId);
            if (item.IsCreate)
                new B_AutoCreate().Create(infoModel, infoId);
            return title;
        }

        /// <summary>
        /// 采集到的一条信息存入模型表：加上栏目（colId 的第一个编号）与添加、更新时间，返回信息的编号
        /// </summary>
        public static int AddInfo(string tableName, DataTable dt, string colId)
        {
            B_Model bllModel = new B_Model();
            int id;
            if (int.TryParse((colId ?? "").Split(',')[0].Trim(), out id) && bllModel.Exists(tableName, "Col_Id"))
                dt.Rows.Add("Col_Id", id.ToString(), "Integer");
            foreach (string time in new[] { "AddTime", "UpdateTime" })
                if (bllModel.Exists(tableName, time))
                    dt.Rows.Add(time, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Date");
            return bllModel.AddInfoModel(tableName, dt);
        }

        /// <summary>
        /// 按规则截取字段：开始与结束代码之间；截得地址时取该地址的源码；字段分页时各页内容相接；再用公共过滤器与常用过滤
        /// </summary>
        private string CutField(string html, string url, M_Collection_Field cf)
        {
            string value = common.GetSubstring(html, cf.BeginCode, cf.EndCode);
            if (D.Common.Function.CheckUrl(value))
                value = common.GetPageCode(value, item.CodeType);
            List<string> pages = new List<string>();
            if (cf.PageType == 4)
            {
                foreach (object link in common.GetArray(common.GetSubstring(html, cf.PaingBegin, cf.PaingEnd), cf.LinkBegin, cf.LinkEnd))
                    pages.Add(common.ConvertToAbsluteUrl(link.ToString(), url));
            }
            else if (cf.PageType > 0)
            {
                pages = common.GetListPages(url, item.InfoCode, cf.PageType, cf.PageCodeUrlBegin, cf.PageCodeUrlEnd, cf.DesignatedUrl, cf.ScopeBegin, cf.ScopeEnd, cf.UrlList);
            }
            foreach (string page in pages)
                if (page != url)
                    value += common.GetSubstring(common.GetPageCode(page, item.InfoCode), cf.BeginCode, cf.EndCode);
            B_Collection_Filter bllFilter = new B_Collection_Filter();
            foreach (string id in (cf.PublicFilter ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                M_Collection_Filter filter = bllFilter.GetModel(int.Parse(id));
                if (filter != null)
                    value = bllFilter.Apply(filter, value);
            }
            foreach (string type in (cf.PrivateFilter ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                value = common.GetFilterStr(type, value);
            return value;
        }
    }
}

// Stand-in for Wuqi.Webdiyer.AspNetPager of AspNetPager.dll (the AspNetPager paging control), written from the pages:
// they set PageSize (markup), RecordCount, CurrentPageIndex and CustomInfoHTML, read PageCount, and page either
// by URL (UrlPaging="true" UrlPageIndexName="p": links carry ?p=N, the page reads Request.QueryString["p"])
// or by postback (__doPostBack links raising PageChanging with e.NewPageIndex, as Comment.aspx.cs handles it).
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    /// <summary>自定义信息区（CustomInfoHTML）显示的位置</summary>
    public enum ShowCustomInfoSection
    {
        Never,
        Left,
        Right
    }

    public class PageChangingEventArgs : CancelEventArgs
    {
        private int newPageIndex;

        public PageChangingEventArgs(int newPageIndex)
        {
            this.newPageIndex = newPageIndex;
        }

        /// <summary>要转到的页（从 1 开始）</summary>
        public int NewPageIndex
        {
            get { return newPageIndex; }
        }
    }

    public delegate void PageChangingEventHandler(object src, PageChangingEventArgs e);

    /// <summary>分页控件：状态保存在 ViewState 中</summary>
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public AspNetPager()
            : base(HtmlTextWriterTag.Div)
        {
        }

        public event PageChangingEventHandler PageChanging;

        #region 属性

        private T Get<T>(string key, T defaultValue)
        {
            object o = ViewState[key];
            return o == null ? defaultValue : (T)o;
        }

        /// <summary>总记录数</summary>
        public int RecordCount
        {
            get { return Get("RecordCount", 0); }
            set { ViewState["RecordCount"] = value < 0 ? 0 : value; }
        }

        /// <summary>每页记录数</summary>
        public int PageSize
        {
            get { return Get("PageSize", 10); }
            set { ViewState["PageSize"] = value < 1 ? 1 : value; }
        }

        /// <summary>当前页（从 1 开始）</summary>
        public int CurrentPageIndex
        {
            get { return Get("CurrentPageIndex", 1); }
            set { ViewState["CurrentPageIndex"] = value < 1 ? 1 : value; }
        }

        /// <summary>总页数（至少 1 页）</summary>
        public int PageCount
        {
            get
            {
                int count = (RecordCount + PageSize - 1) / PageSize;
                return count < 1 ? 1 : count;
            }
        }

        /// <summary>自定义信息区的 HTML，如“当前第1/5页 共48条记录 每页10条”</summary>
        public string CustomInfoHTML
        {
            get { return Get("CustomInfoHTML", string.Empty); }
            set { ViewState["CustomInfoHTML"] = value; }
        }

        /// <summary>自定义信息区的位置，默认在左侧</summary>
        public ShowCustomInfoSection ShowCustomInfoSection
        {
            get { return Get("ShowCustomInfoSection", ShowCustomInfoSection.Left); }
            set { ViewState["ShowCustomInfoSection"] = value; }
        }

        /// <summary>只有一页时是否仍显示</summary>
        public bool AlwaysShow
        {
            get { return Get("AlwaysShow", false); }
            set { ViewState["AlwaysShow"] = value; }
        }

        /// <summary>是否用 URL 分页（链接带 ?UrlPageIndexName=页码），否则用回发分页</summary>
        public bool UrlPaging
        {
            get { return Get("UrlPaging", false); }
            set { ViewState["UrlPaging"] = value; }
        }

        /// <summary>URL 分页时页码参数的名称</summary>
        public string UrlPageIndexName
        {
            get { return Get("UrlPageIndexName", "page"); }
            set { ViewState["UrlPageIndexName"] = value; }
        }

        /// <summary>同时显示的数字页码按钮个数</summary>
        public int NumericButtonCount
        {
            get { return Get("NumericButtonCount", 10); }
            set { ViewState["NumericButtonCount"] = value < 1 ? 1 : value; }
        }

        public string FirstPageText
        {
            get { return Get("FirstPageText", "首页"); }
            set { ViewState["FirstPageText"] = value; }
        }

        public string PrevPageText
        {
            get { return Get("PrevPageText", "上一页"); }
            set { ViewState["PrevPageText"] = value; }
        }

        public string NextPageText
        {
            get { return Get("NextPageText", "下一页"); }
            set { ViewState["NextPageText"] = value; }
        }

        public string LastPageText
        {
            get { return Get("LastPageText", "尾页"); }
            set { ViewState["LastPageText"] = value; }
        }

        #endregion

        #region 翻页

        protected virtual void OnPageChanging(PageChangingEventArgs e)
        {
            if (PageChanging != null)
                PageChanging(this, e);
        }

        private void GoToPage(int index)
        {
            if (index < 1)
                index = 1;
            PageChangingEventArgs e = new PageChangingEventArgs(index);
            OnPageChanging(e);
            if (!e.Cancel)
                CurrentPageIndex = index;
        }

        /// <summary>回发分页：__doPostBack(UniqueID, 页码)</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (int.TryParse(eventArgument, out index))
                GoToPage(index);
        }

        /// <summary>URL 分页：地址中带页码时转到该页</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (UrlPaging && !Page.IsPostBack)
            {
                int index;
                if (int.TryParse(Page.Request.QueryString[UrlPageIndexName], out index))
                    GoToPage(index);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!UrlPaging && Page != null)
                Page.ClientScript.GetPostBackEventReference(this, string.Empty); // 确保页面输出 __doPostBack
        }

        #endregion

        #region 输出

        protected override void Render(HtmlTextWriter writer)
        {
            if (PageCount <= 1 && !AlwaysShow)
                return;
            base.Render(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (ShowCustomInfoSection == ShowCustomInfoSection.Left)
                RenderCustomInfo(writer);
            writer.Write("<span class=\"pagerNav\">");
            int current = CurrentPageIndex, count = PageCount;
            if (current > count)
                current = count;
            RenderLink(writer, 1, FirstPageText, current > 1);
            RenderLink(writer, current - 1, PrevPageText, current > 1);
            int start = current - NumericButtonCount / 2;
            if (start < 1)
                start = 1;
            int end = start + NumericButtonCount - 1;
            if (end > count)
            {
                end = count;
                start = Math.Max(1, end - NumericButtonCount + 1);
            }
            for (int i = start; i <= end; i++)
            {
                if (i == current)
                    writer.Write("<span class=\"current\">" + i + "</span> ");
                else
                    RenderLink(writer, i, i.ToString(), true);
            }
            RenderLink(writer, current + 1, NextPageText, current < count);
            RenderLink(writer, count, LastPageText, current < count);
            writer.Write("</span>");
            if (ShowCustomInfoSection == ShowCustomInfoSection.Right)
                RenderCustomInfo(writer);
        }

        private void RenderCustomInfo(HtmlTextWriter writer)
        {
            writer.Write("<span class=\"pagerInfo\">" + CustomInfoHTML + "</span> ");
        }

        private void RenderLink(HtmlTextWriter writer, int index, string text, bool enabled)
        {
            if (enabled)
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(PageUrl(index)) + "\">" + text + "</a> ");
            else
                writer.Write("<span class=\"disabled\">" + text + "</span> ");
        }

        private string PageUrl(int index)
        {
            if (!UrlPaging)
                return Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString());
            HttpRequest request = Page.Request;
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            query[UrlPageIndexName] = index.ToString();
            return request.Path + "?" + query.ToString();
        }

        #endregion
    }
}

/*
 * Renders one page of a model's list from a named template and returns the bare HTML fragment. The
 * page number, model id and template name come from the query. An empty list yields an empty
 * response, and for two models the page number is kept in a cookie.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;

public partial class common_ajaxmodel : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    private string template = string.Empty;
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    private int page;
    private int modelid;
    private int colid;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["page"]))
        {
            try
            {
                page = int.Parse(Request.QueryString["page"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["modelid"]))
        {
            try
            {
                modelid = int.Parse(Request.QueryString["modelid"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["colid"]))
        {
            try
            {
                colid = int.Parse(Request.QueryString["colid"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["template"]))
        {
            try
            {
                // A name that contains ".." is dropped, leaving template empty.
                if (Request.QueryString["template"].IndexOf("..") == -1)
                {
                    template = Request.QueryString["template"];
                }
            }
            catch { }
        }

        string _html = bllCreate.CreateModelPage(D.Common.Function.IsMobile(), "/系统模板/" + template + ".html", null, null, modelid, page);
        // The shared stylesheet link is stripped from the fragment, and the surrounding whitespace
        // is trimmed.
        _html = _html.Replace("<link href=\"/images/css/viciao.css\" rel=\"stylesheet\" type=\"text/css\" />", "").Trim();
        int li = _html.IndexOf("</li>");//检测列表是否为空，直接显示的分页信息也要统计
        // Without any </li> the whole result is discarded, paging text included, so the caller
        // gets an empty body.
        if (li == -1)
        {
            _html = string.Empty;
        }
        else
        {
            switch (modelid)
            {
                // Models 4 and 5 each store the current page in their own cookie for 10 minutes.
                // Other models store nothing.
                case 4:
                    D.Common.Function.SaveCookies("lianmengP", page.ToString(), "minutes", 10);
                    break;
                case 5:
                    D.Common.Function.SaveCookies("zhishiP", page.ToString(), "minutes", 10);
                    break;
            }
        }
        Response.Write(_html);
    }
}

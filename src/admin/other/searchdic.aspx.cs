/*
 * Searches the word dictionary through B_Lucene, and lets an administrator add a word with a
 * frequency and the value chosen in dropPos. The search term travels through the keyword query
 * string. Button1_Click redirects with it, and Page_Load filters it and binds the result list on
 * that first GET when it is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_other_searchdic : System.Web.UI.Page
{
    B_Lucene bllLucene = new B_Lucene();
    private PanGu.Dict.WordDictionary dic = new PanGu.Dict.WordDictionary();
    public string _Version = "";
    private string keyword = string.Empty;

    private B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {
            try
            {
                // Function.Filter runs on the raw value; if it throws, keyword stays empty and
                // nothing is bound.
                keyword = Function.Filter(Request.QueryString["keyword"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (keyword.Length > 0)
                BindKeyword();
        }
    }

    private void BindKeyword()
    {
        List<string> notExistsList = bllLucene.SearchWord(keyword);
        Repeater1.DataSource = notExistsList;
        Repeater1.DataBind();
    }

    /// <summary>
    /// 搜索
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // This local keyword hides the field. UrlEncode keeps spaces and symbols intact in the
        // query string.
        string keyword = txtkeyword.Text.Trim();
        Response.Redirect("searchdic.aspx?keyword=" + Server.UrlEncode(keyword));
    }

    #region 词库管理//////////////
    /// <summary>
    /// 保存Word
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // double.Parse and int.Parse throw on blank or non-numeric input, and nothing here catches
        // the exception, so the success message shows only after addKeyword returns.
        bllLucene.addKeyword(txtkeyword1.Text.Trim(), double.Parse(txtfrequency.Text.Trim()), int.Parse(dropPos.SelectedValue));
        Function.AdminMsg(1, "<li>成功创建关键词</li><li><a href=\"other/searchdic.aspx\">返回上一页</a></li>");
    }
    #endregion
}

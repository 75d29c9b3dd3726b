/*
 * Lets a logged-in admin browse dictionary entries one level at a time and pick one for the
 * control named in the query string. On first load it builds a breadcrumb of links from the root
 * down to ParentId, then binds the children of ParentId to the repeater.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
public partial class admin_column_SelectDictionary : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Dictionary bllDictionary = new B_Dictionary();
    M_Dictionary modelDictionary = new M_Dictionary();
    /// <summary>
    /// Stays 0 when the query value is missing or not an integer, so the page then lists the
    /// entries under parent 0.
    /// </summary>
    int ParentId;
    protected string ControlId = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (ParentId != 0)
            {
                string LitTitle = string.Empty;
                // GetParentId returns a comma-separated id path. For example, "3,7" loads entries
                // 3 and 7 and appends " >> " plus a link for each.
                string ppath = bllDictionary.GetParentId(ParentId, true);
                string[] path = ppath.Split(',');
                for (int i = 0; i < path.Length; i++)
                {
                    modelDictionary = bllDictionary.GetModel(int.Parse(path[i].ToString()));
                    // ControlId is carried into every breadcrumb link so the target control
                    // survives navigation between levels.
                    LitTitle = LitTitle + " >> <a href=\"?ControlId=" + HttpUtility.UrlEncode(ControlId) + "&ParentId=" + modelDictionary.Id + "\">" + modelDictionary.Text + "</a>";
                }
                LitColumn.Text = LitTitle;
            }
            ColumnBind();
        }
    }

    private void ColumnBind()
    {
        RepColumn.DataSource = bllDictionary.GetList(ParentId);
        RepColumn.DataBind();
    }
}

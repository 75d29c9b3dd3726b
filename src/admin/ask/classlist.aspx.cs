/*
 * Admin page that lists the child categories of one Q&A category, shows a breadcrumb to its
 * ancestors and lets rows be deleted. ParentId is read from the query string on every request,
 * including postbacks, so the rebind after a delete still lists the same parent's children. The
 * breadcrumb and skin stylesheet are built only on first load, while the repeater command handler
 * deletes and then calls ClassBind again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
public partial class admin_ask_classlist : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.Ask.B_Class bllClass = new D.BLL.Ask.B_Class();
    D.Model.Ask.M_Class modelClass = new D.Model.Ask.M_Class();
    /// <summary>
    /// Stays 0 when the query value is missing or unparsable; 0 shows the top-level list and no
    /// breadcrumb.
    /// </summary>
    private int ParentId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {

        // 检查是否登录
        bllAdmin.CheckIsLogin();
        // 栏目id
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            // A parse failure is swallowed, so a value like "abc" falls back to the top-level
            // list.
            try
            {
                this.ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            if (this.ParentId != 0)
            {
                string classLink = string.Empty;
                // The ancestor ids come back as one comma-separated string, and each entry is
                // parsed and loaded in turn, so "1,5" yields two " >> " links in that order.
                string[] arr = bllClass.GetParentColId(this.ParentId, true).Split(',');
                for (int i = 0; i < arr.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(arr[i].ToString()));
                    // Each crumb links back to this page with that category's id, so clicking it
                    // lists that category's children.
                    classLink += " >> <a href=\"classlist.aspx?ParentId=" + modelClass.ClassId + "\">" + modelClass.CnName + "</a>";
                }
                LitClass.Text = classLink;
            }
            //绑定信息
            ClassBind();
        }
    }

    /// <summary>
    /// 绑定子栏目列表
    /// </summary>
    private void ClassBind()
    {
        // Lists the children of the current ParentId, which is 0 for the top level.
        RepClass.DataSource = bllClass.GetList(ParentId);
        RepClass.DataBind();
    }
    protected void RepClass_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold the integer category id, or int.Parse throws.
        int id = int.Parse(e.CommandArgument.ToString());
        // The command name is lowercased, so "Del" and "del" both delete.
        switch (e.CommandName.ToLower())
        {
            case "del":
                bllClass.Delete(id);
                break;
            default:
                break;
        }
        // The repeater is rebound after every command, including unknown ones, so the list
        // reflects the deletion.
        ClassBind();
    }
}

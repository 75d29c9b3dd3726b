/*
 * Serves a dialog where an admin picks which field of a table is shown for the previous or next
 * item link. Page_Load reads Control, TableName and PreOrNext from the query string, sets the
 * title text and fills the drop-down from B_Field.GetList. Button1_Click builds a tag from the
 * chosen field name and passes it to WinOpenLhgDialog, whose output is written to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;

public partial class admin_common_PreOrNext : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    protected string Control = string.Empty;
    private string TableName = string.Empty;
    private string PreOrNext = string.Empty;
    B_Field bllField = new B_Field();
    B_Common bllCommon = new B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Control"]))
        {
            try
            {
                Control = Request.QueryString["Control"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["TableName"]))
        {
            try
            {
                TableName = Request.QueryString["TableName"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["PreOrNext"]))
        {
            try
            {
                PreOrNext = Request.QueryString["PreOrNext"];
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // Only "pre", in any letter case, picks the previous-item title. An empty or any other
            // value falls through to the next-item title.
            if (PreOrNext.ToLower() == "pre")
            {
                Header.Title = "选择上一篇显示字段";
                Literal1.Text = "选择上一篇显示字段";
            }
            else
            {
                Header.Title = "选择下一篇显示字段";
                Literal1.Text = "选择下一篇显示字段";

            }
            DataTable dt = new DataTable();
            dt = bllField.GetList(TableName);
            DropDownList1.DataSource = dt;
            // Users see the Alias column, while SelectedValue yields the Name column used to build
            // the tag.
            DropDownList1.DataTextField = "Alias";
            DropDownList1.DataValueField = "Name";
            DropDownList1.DataBind();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string str = DropDownList1.SelectedValue;
        // Field "Title" with PreOrNext "pre" yields the tag "{D_F_Title#pre()}".
        Response.Write(bllCommon.WinOpenLhgDialog("{D_F_" + str + "#" + PreOrNext + "()}"));

    }
}

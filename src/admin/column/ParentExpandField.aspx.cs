/*
 * Lets an admin choose which expand fields of a column's parent apply to the column named by the
 * ColId query value. On the first request the repeater is bound from
 * bllExpandField.GetParentColumnField. On postback Button1_Click reads the ticked rows back from
 * the repeater as view state restored it. It stores their names as one comma-separated string in
 * the column's ExpandField, clears the column cache and reloads the parent window.
 */
using System.Data;
using System.Linq.Expressions;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using System.Data.SqlClient;
using D.Common;
using D.Common;
using D.Model;

using System.Web.Profile;

public class admin_column_ParentExpandField : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Repeater RepExpandField;
    protected Button Button1;
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    B_Admin bllAdmin = new B_Admin();
    B_ExpandField bllExpandField = new B_ExpandField();
    B_Model bllModel = new B_Model();
    B_Column bllColumn = new B_Column();

    private int ColId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                // A missing or non-numeric ColId leaves ColId at 0, because "?ColId=abc" is
                // swallowed by the empty catch.
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // Binding only on the first request keeps the ticked checkboxes intact. Rebinding in
            // Page_Load on postback would rebuild the items before Button1_Click reads them.
            BindExpandField();
        }
    }
    private void BindExpandField()
    {
        DataTable dt = bllExpandField.GetParentColumnField(ColId);
        RepExpandField.DataSource = dt;
        RepExpandField.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string ExpandField = string.Empty; ;
        for (int i = 0; i < RepExpandField.Items.Count; i++)
        {
            if (((CheckBox)RepExpandField.Items[i].FindControl("CheckBox1")).Checked)
            {
                // Each ticked row adds its Literal1 text plus a comma, so ticking "Title" and
                // "Author" gives "Title,Author,", which is trimmed below to "Title,Author". If
                // nothing is ticked, an empty string is stored.
                ExpandField += ((Literal)RepExpandField.Items[i].FindControl("Literal1")).Text + ",";
            }
        }
        if (ExpandField.EndsWith(","))
            ExpandField = ExpandField.Substring(0, ExpandField.Length - 1);
        bllModel.UpdateOneFieldValue("D_Column", "ExpandField", ExpandField, "ntext", "ColId", ColId + "", "int");
        bllColumn.ClearCache();
        // Reloads the parent window, then closes the hosting dialog through frameElement.api.
        Response.Write("<script>window.parent.location.reload();frameElement.api.close();</script>");
    }
}

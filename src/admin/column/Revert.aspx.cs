/*
 * Lists the columns in the recycle bin from bllColumn.GetListRevert and lets an admin delete or
 * restore them. Every action first turns a column id into an id list with GetChildId(ColId, true)
 * and passes that list to bllColumn.Delete. The delete paths pass mode 1 and the restore button
 * passes mode 2, as their confirmation messages report. The repeater is bound only on the first
 * request, so the buttons read the ticked rows from view state.
 */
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
using D.Model;
using D.Common;

using System.Web.Profile;

public class admin_column_Revert : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected ScriptManager ScriptManager1;
    protected Repeater RepColumn;
    protected Button Button2;
    protected Button Button1;
    protected UpdatePanel UpdatePanel1;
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
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();

    int ParentId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Column");
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                // Left at 0 when the value is missing or not a number.
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            ColumnBind();
        }
    }
    private void ColumnBind()
    {
        RepColumn.DataSource = bllColumn.GetListRevert();
        RepColumn.DataBind();
    }
    protected void RepColumn_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            // The row's CommandArgument carries the column id, and this row command uses the same
            // mode 1 as Button1_Click.
            int ColId = Convert.ToInt32(e.CommandArgument);
            bllColumn.Delete(bllColumn.GetChildId(ColId, true),1);
        }
        // Rebinds after any command, not only "delete", so the list shows what GetListRevert
        // returns now.
        ColumnBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        int ColId = 0;
        if (RepColumn.Items.Count > 0)
        {
            for (int i = 0; i < RepColumn.Items.Count; i++)
            {
                if (((CheckBox)RepColumn.Items[i].FindControl("CheckBox1")).Checked)
                {
                    // LitColId holds the row's id as text. Rows are handled one at a time in
                    // repeater order, each with its own Delete call.
                    ColId = int.Parse(((Literal)RepColumn.Items[i].FindControl("LitColId")).Text);
                    bllColumn.Delete(bllColumn.GetChildId(ColId, true),1);
                }
            }
            // The message appears whenever the list has rows, even if none were ticked. An empty
            // list shows nothing.
            Function.AdminMsg(1, "<li>成功删除选中栏目</li><li><a href='column/Revert.aspx'>返回栏目回收站</a></li>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        int ColId = 0;
        if (RepColumn.Items.Count > 0)
        {
            for (int i = 0; i < RepColumn.Items.Count; i++)
            {
                if (((CheckBox)RepColumn.Items[i].FindControl("CheckBox1")).Checked)
                {
                    ColId = int.Parse(((Literal)RepColumn.Items[i].FindControl("LitColId")).Text);
                    // Same loop as Button1_Click, but with mode 2, which the message reports as a
                    // restore.
                    bllColumn.Delete(bllColumn.GetChildId(ColId, true), 2);
                }
            }
            Function.AdminMsg(1, "<li>成功还原选中栏目</li><li><a href='column/Revert.aspx'>返回栏目回收站</a></li>");
        }
    }
}

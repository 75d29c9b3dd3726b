/*
 * Lets a logged-in admin pick a database table and two of its columns, then builds a select
 * statement from them and hands it back to the page that opened this dialog. Page_Load checks the
 * login, reads ControlId from the query string and, on the first request only, fills the table
 * list. Choosing a table refills both column drop-downs from the same column set. Button1_Click
 * assembles the query from the selections plus the optional top, where and order text, then writes
 * a script that stores it in the parent window's element named by ControlId and closes the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.Common;

public partial class admin_common_SelectLinkTable : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    /// <summary>
    /// Id of the element in the parent window that receives the generated query; stays empty when
    /// the query string has no ControlId.
    /// </summary>
    protected string ControlId = string.Empty;
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; }
            catch { }
        }

        // Styling and binding run only on the first request; calling BindTable on a postback would
        // append every table again and reset the user's selection.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindTable();
        }

    }
    private void BindTable()
    {
        DataTable dt = new DataTable();
        dt = bllModel.GetAllTable();

        if (dt.Rows.Count > 0)
        {

            // Each table name is used as both the display text and the value.
            for (int i = 0; i < dt.Rows.Count; i++)
                ListTable.Items.Add(new ListItem(dt.Rows[i]["TABLE_NAME"].ToString(), dt.Rows[i]["TABLE_NAME"].ToString()));
        }
    }
    protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string listTableName = string.Empty;
        // The loop keeps the last selected item in list order; the name stays empty when nothing
        // is selected.
        for (int ie = 0; ie < ListTable.Items.Count; ie++)
            if (ListTable.Items[ie].Selected)
                listTableName = ListTable.Items[ie].Value;

        if (listTableName.Length > 0)
        {
            DataTable dt = new DataTable();
            dt = bllModel.GetTableField(listTableName);
            if (dt.Rows.Count > 0)
            {
                // Both lists are cleared before refilling so switching tables does not pile up
                // columns; if the chosen table returns no columns, the previous lists stay as they
                // were.
                DropFieldText.Items.Clear();
                DropFieldValue.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DropFieldText.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString(), dt.Rows[i]["COLUMN_NAME"].ToString()));
                    DropFieldValue.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString(), dt.Rows[i]["COLUMN_NAME"].ToString()));
                }
            }

        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string listTableName = string.Empty;
        for (int ie = 0; ie < ListTable.Items.Count; ie++)
            if (ListTable.Items[ie].Selected)
                listTableName = ListTable.Items[ie].Value;

        if (listTableName.Length == 0)
            Function.AlertJsSkip("请选择关联表", Request.Url.AbsoluteUri);

        string fieldText = DropFieldText.SelectedValue;
        if (fieldText.Length == 0)
            Function.AlertJsSkip("请选择Text字段", Request.Url.AbsoluteUri);

        string fieldValue = DropFieldValue.SelectedValue;
        if (fieldValue.Length == 0)
            Function.AlertJsSkip("请选择Value字段", Request.Url.AbsoluteUri);

        // Empty, non-numeric or non-positive input leaves topnum at 0 or below, which drops the
        // top clause.
        int topnum = 0;
        try { topnum = int.Parse(txtTopNum.Text.Trim()); }
        catch { }
        StringBuilder sb = new StringBuilder();
        sb.Append("select");
        if (topnum > 0)
            sb.Append(" top " + topnum);
        // The value field comes before the text field; for table News, value Id, text Title, top
        // 10 and order Id desc, the result is select top 10 Id,Title from [News] order by Id desc.
        sb.Append(" " + fieldValue + "," + fieldText + " from [" + listTableName + "]");
        if (txtwhere.Text.Trim().Length > 0)
            sb.Append(" where " + txtwhere.Text.Trim());
        if (txtorder.Text.Trim().Length > 0)
            sb.Append(" order by " + txtorder.Text.Trim());
        // ControlId and the query are both JavaScript-string-encoded so quotes or line breaks in
        // them cannot end the emitted string literals early.
        Response.Write("<script>window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\").value='" + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "';frameElement.api.close();</script>");
    }
}

/*
 * An admin page for editing one of two HTML snippets stored on a column record, chosen by the
 * TypeId query value: 1 selects the admin snippet and 2 the user snippet. Each request first
 * checks the admin login and reads ColId and TypeId from the query string. On first load it fills
 * the text box from the column, builds a link to the expand-field list and a breadcrumb of parent
 * columns, and binds the column's expand fields. On submit it writes the text back to the matching
 * column field, clears the column cache and shows a result message.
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
using D.Model;

using System.Web.Profile;

public class admin_column_ColumnInsertHtml : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Literal LitColumn;
    protected Literal Literal1;
    protected Literal Literal2;
    protected DataList DataList1;
    protected TextBox txtHtml;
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

    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Model bllModel = new B_Model();
    B_ExpandField bllExpandField = new B_ExpandField();
    B_Admin bllAdmin = new B_Admin();

    /// <summary>
    /// Both stay 0 when the query value is missing or not an integer, because parse errors are
    /// swallowed; with TypeId 0 neither switch case runs, so nothing is loaded into or saved from
    /// the text box.
    /// </summary>
    private int ColId = 0, TypeId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Column");
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["TypeId"]))
        {
            try
            {
                TypeId = int.Parse(Request.QueryString["TypeId"]);
            }
            catch { }
        }
        // The query values are parsed again on every postback, so Button1_Click works with the
        // same ColId and TypeId as the first load.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            modelColumn = bllColumn.GetModel(ColId);
            switch (TypeId)
            {
                case 1:
                    txtHtml.Text = modelColumn.AdminExpandHtml;
                    Literal2.Text = "设置管理员HTML代码";
                    break;
                case 2:
                    txtHtml.Text = modelColumn.UserExpandHtml;
                    Literal2.Text = "设置用户HTML代码";
                    break;
            }
            // This link has to be built before the breadcrumb loop below, because that loop
            // overwrites modelColumn with each parent column.
            Literal1.Text = "<a href='ExpandFieldList.aspx?ColId=" + ColId + "'>【" + modelColumn.CnName + "】扩展字段列表</a>";
            if (modelColumn.ParentId != 0)
            {
                string strContent = string.Empty;
                // The returned comma-separated ids are loaded one by one and each is appended as a
                // " >> " link in the returned order, so "1,5" yields two links.
                string[] strArr = bllColumn.GetParentColId(modelColumn.ParentId, true).Split(',');
                for (int i = 0; i < strArr.Length; i++)
                {
                    modelColumn = bllColumn.GetModel(int.Parse(strArr[i].ToString()));
                    strContent += " >> <a href=\"ColumnList.aspx?ParentId=" + modelColumn.ColId + "\">" + modelColumn.CnName + "</a>";
                }
                LitColumn.Text = strContent;
            }
            BindExpandField();
        }
    }
    private void BindExpandField()
    {
        // The bound table holds every expand field of ColId.
        DataTable dt = bllExpandField.GetColumnAllExpandField(ColId);
        DataList1.DataSource = dt;
        DataList1.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string HTML = txtHtml.Text;

        switch (TypeId)
        {
            case 1:
                bllModel.UpdateOneFieldValue("D_Column", "AdminExpandHtml", HTML, "ntext", "ColId", ColId + "", "int");
                break;
            case 2:
                bllModel.UpdateOneFieldValue("D_Column", "UserExpandHtml", HTML, "ntext", "ColId", ColId + "", "int");
                break;
        }
        // Runs after the switch even when TypeId matched neither case and nothing was written.
        bllColumn.ClearCache();
        Function.AdminMsg(1, "<li>成功更新录入HTML</li><li><a href=\"column/ColumnList.aspx\">返回栏目列表</a> <a href=\"column/ExpandFieldList.aspx?ColId=" + ColId + "\">扩展字段列表</a></li>");
    }
}

/*
 * Shows the extension fields of the column named by the ColId query string. On first load it shows
 * the column name, binds the fields listed in the column's ExpandField value and the column's own
 * fields, and builds a breadcrumb of parent columns. A delete command removes one field and
 * rebinds the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using D.Common;
using D.BLL;
using D.Garvanex;

public partial class admin_column_ExpandFieldList : System.Web.UI.Page
{

    private D.BLL.B_ExpandField bllExpandField = new B_ExpandField();
    private D.BLL.B_Column bllColumn = new B_Column();
    private D.Model.M_Column modelColumn = new D.Model.M_Column();
    private D.BLL.B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// Read again from the query string on every request, postbacks included, because the rebind
    /// after a command uses it.
    /// </summary>
    private int ColId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Column");

        #region 获取栏目编号
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                // If parsing fails, the error is swallowed and ColId stays 0.
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch
            { }
        }
        #endregion

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            modelColumn = bllColumn.GetModel(ColId);
            Literal1.Text = modelColumn.CnName;
              
            // Both bindings must run before the breadcrumb loop, which overwrites modelColumn with
            // each parent.
            ParentExpandFieldBind();
            ExpandFieldDataBind();

            #region 获取当前栏目父路径
            if (modelColumn.ParentId != 0)
            {
                string s_Path = string.Empty;
                string ColorArray = bllColumn.GetParentColId(modelColumn.ParentId, true);
                // Each comma-separated entry goes through int.Parse, so a non-numeric entry
                // throws.
                string[] SimpleArray = ColorArray.Split(',');

                for (int i = 0; i < SimpleArray.Length; i++)
                {
                    modelColumn = bllColumn.GetModel(int.Parse(SimpleArray[i].ToString()));
                    s_Path = s_Path + " >> <a href=\"ColumnList.aspx?ParentId=" + modelColumn.ColId + "\">" + modelColumn.CnName + "</a>";
                }
                LitColumn.Text = s_Path;
            }
            #endregion

        }
    }

    #region 父级关联扩展字段绑定
    private void ParentExpandFieldBind()
    {
        // An empty ExpandField leaves Repeater1 unbound.
        if (modelColumn.ExpandField.Length > 0)
        {
            DataView dv = new DataView(bllExpandField.GetAll());
            // ExpandField is placed into an IN list as-is, so a value like "3,5" keeps only the
            // rows whose FieldId is 3 or 5.
            dv.RowFilter = "FieldId in(" + modelColumn.ExpandField + ")";
            Repeater1.DataSource = dv.ToTable();
            Repeater1.DataBind();
        }
    }
    #endregion

    #region 绑定扩展字段
    private void ExpandFieldDataBind()
    {
        RepExpandField.DataSource = bllExpandField.GetList(ColId);
        RepExpandField.DataBind();
    }
    #endregion

    #region 控制操作
    protected void RepExpandField_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        #region 定义变量并获取值
        // CommandArgument holds the field id.
        int FieldId = Convert.ToInt32(e.CommandArgument);
        #endregion
        // 控制操作
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllExpandField.Delete(FieldId);
                break;

        }
        // Runs after every command, including unknown names, so the list always shows the current
        // rows.
        ExpandFieldDataBind();
    }
    #endregion
}

/*
 * Builds a relation tag that links a column of the current table to columns of another table.
 * Page_Load fills DropDownList1 with the columns of the table named in the query string and
 * DropDownList2 with all table names. Choosing a table in DropDownList2 fills DropDownList3 and
 * DropDownList4 with that table's columns on postback. Button1_Click needs a real selection in
 * both of those lists, then writes the tag built from the four selected values through
 * B_Common.WinOpenLhgDialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

public partial class admin_common_RelTable : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    protected string Control = string.Empty;
    /// <summary>
    /// Set from the query string on each request and overwritten by the DropDownList2 handler, so
    /// it does not survive across postbacks by itself.
    /// </summary>
    private string TableName = string.Empty;
    B_Field bllField = new B_Field();
    B_Model bllModel = new B_Model();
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
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataTable dt = new DataTable();
            //字段
            dt = bllModel.GetTableField(TableName);
            DropDownList1.DataSource = dt;
            DropDownList1.DataTextField = "column_name";
            DropDownList1.DataValueField = "column_name";
            DropDownList1.DataBind();
            //表名
            dt = bllModel.GetAllTable();
            // Items are appended after any entries the list already has, rather than replacing
            // them through data binding.
            for (int i = 0; i < dt.Rows.Count; i++)
                DropDownList2.Items.Add(new ListItem(dt.Rows[i]["table_name"].ToString(), dt.Rows[i]["table_name"].ToString()));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string zTableName = DropDownList1.SelectedValue;//主表字段
        string cTableName = DropDownList2.SelectedValue;//从表
        string zTableField = DropDownList3.SelectedValue;//从表关联字段
        string cTableField = DropDownList4.SelectedValue;//从表返回字段
        // "0" is the placeholder value that DropDownList2_SelectedIndexChanged adds when no table
        // is chosen.
        if (zTableField == "0")
        {
            Response.Write("<script>alert('请选择从表关联字段')</script>");
            return;
        }
        if (cTableField == "0")
        {
            Response.Write("<script>alert('请选择从表返回字段')</script>");
            return;
        }
        // For example, selections Id, Users, UserId and Name produce
        // {D_F_Relating#Table(Id,Users,UserId,Name)}.
        Response.Write(bllCommon.WinOpenLhgDialog("{D_F_Relating#Table("+zTableName+","+cTableName+","+zTableField+","+cTableField+")}"));
    }

    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        TableName = DropDownList2.SelectedValue;
        DataTable dt = new DataTable();
        // Both lists are cleared first, so switching tables never mixes the columns of two tables.
        DropDownList3.Items.Clear();
        DropDownList4.Items.Clear();
        // Selecting "0" resets both lists to a single "0" placeholder, which Button1_Click
        // rejects.
        if (TableName != "0")
        {
            dt = bllModel.GetTableField(TableName);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropDownList3.Items.Add(new ListItem(dt.Rows[i]["column_name"].ToString(), dt.Rows[i]["column_name"].ToString()));
                DropDownList4.Items.Add(new ListItem(dt.Rows[i]["column_name"].ToString(), dt.Rows[i]["column_name"].ToString()));
            }
        }
        else
        {
            DropDownList3.Items.Add(new ListItem("请选择", "0"));
            DropDownList4.Items.Add(new ListItem("请选择", "0"));
        }
    }
}

/*
 * Builds an ORDER BY clause for a data source dialog from the columns of a host table and a guest
 * table named in the query string. Page_Load reads the table names, record Id and target ControlId
 * on every request, and on first load fills two list boxes with each table's columns. Button1
 * turns the selected columns into a numbered DataTable bound to RepOrder. The repeater commands
 * rebuild that table from the repeater's own controls to move or drop rows. Button3 joins the
 * final rows and writes script that puts the clause into the parent window's control and closes
 * the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using System.Text;
using D.BLL;
public partial class admin_label_DataSourceOrder : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    string hostTableValue = string.Empty;
    string guestTableValue = string.Empty;
    /// <summary>
    /// Id of the element in the parent window that receives the finished clause in Button3_Click.
    /// </summary>
    string ControlId = string.Empty;
    D.BLL.B_Model bllModel = new B_Model();
    /// <summary>
    /// Stays 0 when the Id parameter is absent or not an integer, which makes BindFieldList use the
    /// single-argument GetTableField overload.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VSFree");

        // Fields start empty on each request, so the query string is read again on postbacks for
        // the click handlers to see the table names.
        if (!string.IsNullOrEmpty(Request.QueryString["hostTableValue"]))
        {
            try
            {
                hostTableValue = Request.QueryString["hostTableValue"];
            }
            catch { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["guestTableValue"]))
        {
            try
            {
                guestTableValue = Request.QueryString["guestTableValue"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        // Binding only on first load keeps the list box selections posted back by the user;
        // rebinding would replace the items before Button1_Click reads them.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");

                     
                // Table names come straight from the query string, so they are HTML-encoded before
                // going into the literals.
                LitHostTable.Text = HttpUtility.HtmlEncode(hostTableValue);
                LitGuestTable.Text = HttpUtility.HtmlEncode(guestTableValue);
                BindFieldList();
                // An empty display value shows Table1, the column picker, while Table2, the
                // ordering panel, stays hidden until Button1 is clicked.
                Table1.Style.Value = "display:";
                Table2.Style.Value = "display:none";

        }

    }
    private void BindFieldList()
    {
        DataTable dt = new DataTable();
        // The value "0" means no table was chosen, so that list is just cleared.
        if (hostTableValue != "0")
        {
            if (Id == 0)
                dt = bllModel.GetTableField(hostTableValue);
            else
                dt = bllModel.GetTableField(hostTableValue, Id);
            // When the query returns no rows the host list is left as it was.
            if (dt.Rows.Count > 0)
            {
                ListHostTable.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                    ListHostTable.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString(), dt.Rows[i]["COLUMN_NAME"].ToString() + "_" + dt.Rows[i]["Data_Type"].ToString()));
            }
        }
        else
            ListHostTable.Items.Clear();
        if (guestTableValue != "0")
        {
            if (Id == 0)
                dt = bllModel.GetTableField(guestTableValue);
            else
                dt = bllModel.GetTableField(guestTableValue, Id);
                // An empty guest result returns early and leaves the guest list untouched.
                if (dt.Rows.Count <= 0)
                {
                    return;
                }
                ListGuestTable.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                    ListGuestTable.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString(), dt.Rows[i]["COLUMN_NAME"].ToString() + "_" + dt.Rows[i]["Data_Type"].ToString()));
               
            
        }
        else
            ListGuestTable.Items.Clear();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Swaps the panels so the ordering repeater is shown in place of the column picker.
        Table1.Style.Value = "display:none";
        Table2.Style.Value = "display:";
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("Name", typeof(string)));
        dt.Columns.Add(new DataColumn("DataType", typeof(string)));
        dt.Columns.Add(new DataColumn("Link", typeof(string)));
        // OrderId fixes each row's place; the repeater commands swap or renumber it rather than
        // moving rows in the table.
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));

        // i runs across both lists, so guest columns are numbered after all selected host columns:
        // two host picks and one guest pick get 0, 1 and 2.
        int i = 0;
        DataRow row = null;

        for (int j = 0; j < ListHostTable.Items.Count; j++)
        {
            if (ListHostTable.Items[j].Selected)
            {
                row = dt.NewRow();
                // Names are qualified with the table name, so a Title column of host table News
                // becomes "News.Title"; the type is the second '_'-separated piece of the item
                // value, so "Title_varchar" yields "varchar".
                row[0] = hostTableValue + "." + ListHostTable.Items[j].Text;
                //字段类型
                row[1] = ListHostTable.Items[j].Value.Split('_')[1];
                //连接方式
                row[2] = "ASC";
                //排序方式
                row[3] = i;
                dt.Rows.Add(row);
                i++;
            }
        }
        for (int h = 0; h < ListGuestTable.Items.Count; h++)
        {
            if (ListGuestTable.Items[h].Selected)
            {
                row = dt.NewRow();
                row[0] = guestTableValue + "." + ListGuestTable.Items[h].Text;
                row[1] = ListGuestTable.Items[h].Value.Split('_')[1];
                row[2] = "ASC";
                row[3] = i;
                dt.Rows.Add(row);
                i++;
            }
        }
        //排序数据表
        dt.DefaultView.Sort = "OrderId";
        // A DataTable bound as a data source is enumerated through its DefaultView, so the OrderId
        // sort set just above applies to the repeater.
        RepOrder.DataSource = dt;
        RepOrder.DataBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Table1.Style.Value = "display:";
        Table2.Style.Value = "display:none";
    }
    /// <summary>
    /// 排序重复加载
    /// </summary>
    protected void RepOrderItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        //创建表
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("Name", typeof(string)));
        dt.Columns.Add(new DataColumn("DataType", typeof(string)));
        dt.Columns.Add(new DataColumn("Link", typeof(string)));
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));

        // The argument is compared with each row's OrderId text box, so it is the OrderId of the
        // clicked row.
        int CommandArgument = Convert.ToInt32(e.CommandArgument);
        DataRow row = null; 
        switch (e.CommandName.ToLower())
        { 
            case "up":
                // Up swaps the clicked row with the one above it: with argument 2, the row with
                // OrderId 2 becomes 1 and the row with OrderId 1 becomes 2, while all others keep
                // their numbers. With argument 0 neither branch matches, so the order is
                // unchanged.
                for (int h = 0; h < RepOrder.Items.Count; h++)
                {
                row = dt.NewRow();
                row[0] = ((Label)RepOrder.Items[h].FindControl("LabName")).Text;
                row[1] = ((Label)RepOrder.Items[h].FindControl("LabDataType")).Text;
                row[2] = ((DropDownList)RepOrder.Items[h].FindControl("DropLink")).SelectedValue;
                if (CommandArgument != 0 && ((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text == CommandArgument.ToString())
                    row[3] = CommandArgument - 1; 
                else if (int.Parse(((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text) + 1 == CommandArgument)
                    row[3] = int.Parse(((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text) + 1;
                else
                    row[3] = int.Parse(((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text);

                dt.Rows.Add(row);

                }  
                break;
            case "down":
                // Down is the mirror case: with argument 1, row 1 becomes 2 and row 2 becomes 1.
                // For the last row (argument equal to Items.Count - 1) the first branch is skipped
                // and no row has an OrderId one above it, so nothing moves.
                for (int h = 0; h < RepOrder.Items.Count; h++)
                {
                row = dt.NewRow();
                row[0] = ((Label)RepOrder.Items[h].FindControl("LabName")).Text;
                row[1] = ((Label)RepOrder.Items[h].FindControl("LabDataType")).Text;
                row[2] = ((DropDownList)RepOrder.Items[h].FindControl("DropLink")).SelectedValue;
                if (CommandArgument != RepOrder.Items.Count - 1 && ((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text == CommandArgument.ToString())
                    row[3] = CommandArgument + 1;
                else if (int.Parse(((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text)-1 == CommandArgument)
                    row[3] = int.Parse(((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text) -1;                
                else
                    row[3] = int.Parse(((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text);

                dt.Rows.Add(row);

                }
                break;
            case "del":
                #region 删除
                int num = 0;
                // Rows other than the clicked one are kept and renumbered from 0 in repeater
                // order, so deleting OrderId 1 from 0, 1, 2 leaves 0 and 1 with no gap.
                for (int h =  0; h < RepOrder.Items.Count; h++)
                {
                    if (((TextBox)RepOrder.Items[h].FindControl("OrderId")).Text != CommandArgument.ToString())
                    {
                            row = dt.NewRow();
                            row[0] = ((Label)RepOrder.Items[h].FindControl("LabName")).Text;
                            row[1] = ((Label)RepOrder.Items[h].FindControl("LabDataType")).Text;
                            row[2] = ((DropDownList)RepOrder.Items[h].FindControl("DropLink")).SelectedValue;
                            row[3] = num;

                            dt.Rows.Add(row);
                            num++;
                    }

                }

                #endregion

                break;
        }
        // Sorting by OrderId puts the two exchanged rows in their new positions when the repeater
        // rebinds.
        dt.DefaultView.Sort = "OrderId";
        RepOrder.DataSource = dt;
        RepOrder.DataBind();
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        //排序结果显示
        StringBuilder sb = new StringBuilder();
        string labName = string.Empty;
        string selectValue = string.Empty;
        if (RepOrder.Items.Count > 0)
        {
            // Rows are read in repeater order, which is the sorted OrderId order from the last
            // bind.
            for (int i = 0; i < RepOrder.Items.Count; i++)
            {
                labName = ((Label)RepOrder.Items[i].FindControl("LabName")).Text;
                selectValue = ((DropDownList)RepOrder.Items[i].FindControl("DropLink")).SelectedValue;
                sb.Append(labName + " " + selectValue);
                sb.Append(",");
            }
        }
        // Removes the trailing comma; with no rows the builder stays empty and the clause becomes
        // just " Order by ".
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);
        
        // Both values are JavaScript-encoded because they go inside quoted script strings. Two
        // rows News.Title and News.Id both left at ASC give " Order by News.Title ASC,News.Id
        // ASC".
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value=' Order by " + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "';frameElement.api.close();</script>");

    }
}

/*
 * Edits a list of entries held entirely in the txtContent text box as comma-separated records of
 * the form name|image|order|integral. Adding, editing and deleting rewrite that string and then
 * call GradeBind. GradeBind parses the string into a fresh DataTable, shows it in GridView1 and
 * suggests the next order number. Grid rows are keyed by each record's position in the string, so
 * every handler finds its record by that index. Between postbacks the string lives only as the
 * text box's posted value.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.Shop.BLL;
using D.Shop.Model;

public partial class admin_shop_SetGuige : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_ShopBank bllShopBank = new B_ShopBank();
    M_ShopBank modelShopBank = new M_ShopBank();

    private int Id;
    /// <summary>
    /// A new table is built for each request, and GradeBind adds its columns to it. GradeBind can
    /// therefore run only once per request; a second call would throw on a duplicate column name.
    /// </summary>
    DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("Bank");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A non-numeric Id is swallowed and leaves Id at 0.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0)
                GetShow();
        }
    }

    #region 绑定
    private void GradeBind()
    {
        dt.Columns.Add(new DataColumn("Id", typeof(int)));
        dt.Columns.Add(new DataColumn("Name", typeof(string)));
        dt.Columns.Add(new DataColumn("Image", typeof(string)));
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("Integral", typeof(int)));

        string content = txtContent.Text;
        // Splitting an empty string still gives one element, so it is the content length check
        // that stops an empty list from producing a row.
        string[] strArr = content.Split(',');
        if (strArr.Length > 0 && content.Length > 0)
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                DataRow dr = dt.NewRow();
                // The Id column holds the record's position in the string rather than a stored
                // value, so it changes whenever an earlier record is removed.
                dr[0] = i;
                dr[1] = strArr[i].Split('|')[0];
                dr[2] = strArr[i].Split('|')[1];
                // Each record needs all four parts, with numeric order and integral fields, or the
                // indexing or int.Parse throws.
                dr[3] = int.Parse(strArr[i].Split('|')[2]);
                dr[4] = int.Parse(strArr[i].Split('|')[3]);
                dt.Rows.Add(dr);
            }
        }
        DataView dv = new DataView(dt);
        dv.Sort = "OrderId";

        // The view is sorted by the integer OrderId, so its last row holds the highest order;
        // records with orders 2 and 5 give a suggestion of 6.
        if(dv.Count>0)
            txtOrderId.Text =( int.Parse(dv[dt.Rows.Count-1]["OrderId"].ToString()) + 1).ToString() ;
        else
            txtOrderId.Text = "1";

        GridView1.DataSource = dv;
        GridView1.DataBind();
    }
    #endregion

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Field values are trimmed and joined as entered, so a comma or pipe inside a field
        // changes how GradeBind later splits the record.
        string strNew = txtName.Text.Trim() + "|" + txtColor.Text.Trim() + "|" + txtOrderId.Text.Trim() + "|" + txtIntegral.Text.Trim();
        string content = txtContent.Text;
        if (content.Length == 0)
            txtContent.Text = strNew;
        else
            txtContent.Text = content + "," + strNew;

        GradeBind();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

    }

    private void GetShow()
    {
    }


    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        GradeBind();
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        GradeBind();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The data key is the position index GradeBind wrote into the Id column. Deleting key 1
        // from "a,b,c" builds "a,c,", and the trailing comma is then trimmed to give "a,c".
        int Id = (int)GridView1.DataKeys[e.RowIndex].Value;
        string content = txtContent.Text;
        StringBuilder sb = new StringBuilder();
        string[] strArr = content.Split(',');
        if (strArr.Length > 0 && content.Length > 0)
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                if (i != Id)
                    sb.Append(strArr[i] + ",");
            }
        }
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);
        txtContent.Text = sb.ToString();
        GridView1.EditIndex = -1;
        GradeBind();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // Edited values are read from the row's template text boxes and replace the record at the
        // same position; all other records are copied unchanged.
        int Id = (int)GridView1.DataKeys[e.RowIndex].Value;
        string content = txtContent.Text;
        string txtName = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Name")).Text.Trim();
        string txtImage = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Image")).Text.Trim();
        string txtOrderId = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_OrderId")).Text.Trim();
        string txtIntegral = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Integral")).Text.Trim();

        string[] strArr = content.Split(',');
        StringBuilder sb = new StringBuilder();
        if (strArr.Length > 0 && content.Length > 0)
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                if (i == Id)
                    sb.Append(txtName + "|" + txtImage + "|" + txtOrderId + "|" + txtIntegral + ",");
                else
                    sb.Append(strArr[i] + ",");
            }
        }
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);
        txtContent.Text = sb.ToString();
        // Clearing the edit index before rebinding makes the grid show the updated row in
        // read-only form.
        GridView1.EditIndex = -1;
        GradeBind();
    }
}

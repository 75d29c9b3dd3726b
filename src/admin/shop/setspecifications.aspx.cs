/*
 * Creates or updates a product specification whose Content is a comma-separated list of name|image
 * entries, edited in the txtContent text box. On first load, an Id from the query string loads the
 * saved record into the form. SpecificationsBind then parses the content into a DataTable for
 * GridView1 and adds an image preview column. The grid's edit and delete handlers and the add
 * button rewrite the content string by entry position and rebind. Button1 saves the name, content,
 * order and show type through B_Specifications, adding when Id is 0 and updating otherwise.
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

public partial class admin_shop_setspecifications : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Specifications bllSpecifications = new B_Specifications();
    M_Specifications modelSpecifications = new M_Specifications();

    private int Id;
    /// <summary>
    /// A new table is built for each request, and SpecificationsBind adds columns to it, so it can
    /// run only once per request.
    /// </summary>
    DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A malformed Id is ignored, leaving 0 so the page acts as an add form.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // GetShow must come first because it fills txtContent, which SpecificationsBind then
            // parses.
            if (Id != 0)
                GetShow();
            SpecificationsBind();
        }
    }

    #region 绑定
    private void SpecificationsBind()
    {
        dt.Columns.Add(new DataColumn("Id", typeof(int)));
        dt.Columns.Add(new DataColumn("Name", typeof(string)));
        dt.Columns.Add(new DataColumn("Image", typeof(string)));
        dt.Columns.Add(new DataColumn("ShowImage", typeof(string)));

        string content = txtContent.Text;
        string[] strArr = content.Split(',');
        if (strArr.Length > 0 && content.Length > 0)
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                DataRow dr = dt.NewRow();
                // Id is the entry's index in the string and is the key the row handlers match
                // against.
                dr[0] = i;
                dr[1] = strArr[i].Split('|')[0];
                // Each entry needs a pipe, or index 1 is out of range.
                dr[2] = strArr[i].Split('|')[1];
                if (strArr[i].Split('|')[1].Length > 0)
                {
                    string showimg = string.Empty;
                    // A path starting with a slash is used as is. Otherwise the name goes under
                    // the upload folder's user directory, so "a.png" becomes root + "/" + upload
                    // folder + "/user/a.png".
                    if (strArr[i].Split('|')[1].StartsWith("/") || strArr[i].Split('|')[1].StartsWith("/"))
                    {
                        showimg = strArr[i].Split('|')[1];
                    }
                    else
                    {
                        showimg = Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/user/" + strArr[i].Split('|')[1];
                    }
                    dr[3] = "<img src=\"" + showimg + "\" width=\"40\">";
                }
                else
                {
                    // An empty image leaves the preview column empty.
                    dr[3] = strArr[i].Split('|')[1];
                }
                dt.Rows.Add(dr);
            }
        }
        DataView dv = new DataView(dt);
        // Sorting by Id keeps the grid in the same order as the string.
        dv.Sort = "Id";
        GridView1.DataSource = dv;
        GridView1.DataBind();
    }
    #endregion


    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        SpecificationsBind();
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        SpecificationsBind();
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Removing one entry shifts every later index down by one, and the rebind renumbers them.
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
        SpecificationsBind();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        int Id = (int)GridView1.DataKeys[e.RowIndex].Value;
        string content = txtContent.Text;
        // Commas in the name are swapped for a full-width comma so the name cannot split the entry
        // list.
        string txtName = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Name")).Text.Trim().Replace(",", "，");
        string txtImage = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Image")).Text.Trim();

        string[] strArr = content.Split(',');
        StringBuilder sb = new StringBuilder();
        if (strArr.Length > 0 && content.Length > 0)
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                if (i == Id)
                    sb.Append(txtName + "|" + txtImage + ",");
                else
                    sb.Append(strArr[i] + ",");
            }
        }
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);
        txtContent.Text = sb.ToString();
        GridView1.EditIndex = -1;
        SpecificationsBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelSpecifications.Name = txtName.Text;
        modelSpecifications.Content = txtContent.Text;
        modelSpecifications.AddTime = DateTime.Now;
        modelSpecifications.UpdateTime = DateTime.Now;
        // The order and show type values must be numeric, or int.Parse throws.
        modelSpecifications.OrderId =int.Parse( txtOrderId.Text.Trim());
        modelSpecifications.ShowType = int.Parse(radShowType.SelectedValue);
        if (Id == 0)
        {
            // Add returns the new record's Id, which is used in the edit link of the message.
            Id = bllSpecifications.Add(modelSpecifications);
            Function.AdminMsg(D.Common.Msg.Type.Ok, "<li>成功添加商品规格</li><li><a href='shop/specificationslist.aspx'>返回列表</a> <a href='shop/setspecifications.aspx'>继续添加</a> <a href='shop/setspecifications.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
        else
        {
            // The query-string Id selects the record to overwrite.
            modelSpecifications.Id = Id;
            bllSpecifications.Update(modelSpecifications);
            Function.AdminMsg(D.Common.Msg.Type.Ok, "<li>成功更新商品规格</li><li><a href='shop/specificationslist.aspx'>返回列表</a> <a href='shop/setspecifications.aspx'>继续添加</a> <a href='shop/setspecifications.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
    }

    #region 显示
    private void GetShow()
    {
        // When no record exists for the Id, the form stays blank but Id stays nonzero, so a later
        // save takes the update path.
        modelSpecifications = bllSpecifications.GetModel(Id);
        if (modelSpecifications != null)
        {
            txtName.Text = modelSpecifications.Name;
            txtContent.Text = modelSpecifications.Content;
            txtOrderId.Text = modelSpecifications.OrderId.ToString();
            radShowType.SelectedValue = modelSpecifications.ShowType.ToString();
        }
    }
    #endregion

    protected void Button2_Click(object sender, EventArgs e)
    {
        // A comma is added only when the list already has content, so an empty list never gets a
        // leading comma.
        string strNew = txtsetName.Text.Trim().Replace(",", "，") + "|" + txtsetImage.Text.Trim();
        string content = txtContent.Text;
        if (content.Length == 0)
            txtContent.Text = strNew;
        else
            txtContent.Text = content + "," + strNew;

        SpecificationsBind();
    }
}

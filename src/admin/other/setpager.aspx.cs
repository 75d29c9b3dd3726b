/*
 * Add-or-edit form for a pager template. Each of the five link parts has a shown and a hidden text
 * box, saved as one string joined by '☂' and split back by GetShow; the other fields are stored as
 * entered. A non-zero Id query value loads the template on the first request and makes saving an
 * update instead of an add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class admin_other_setpager : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Pager bllPager = new D.BLL.B_Pager();
    D.Model.M_Pager modelPager = new D.Model.M_Pager();
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0)
                GetShow();
        }
    }
    /// <summary>
    /// No field is validated before saving.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelPager.Name = txtName.Text.Trim();
        // Shown "A" and hidden "B" are stored as "A☂B"; empty boxes still store the separator
        // alone.
        modelPager.FirstPage = txtFirstPageShow.Text.Trim() + "☂" + txtFirstPageHidden.Text.Trim();
        modelPager.PrevPage = txtPrevPageShow.Text.Trim() + "☂" + txtPrevPageHidden.Text.Trim();
        modelPager.PageNum = txtPageNumShow.Text.Trim() + "☂" + txtPageNumHidden.Text.Trim();
        modelPager.NextPage = txtNextPageShow.Text.Trim() + "☂" + txtNextPageHidden.Text.Trim();
        modelPager.LastPage = txtLastPageShow.Text.Trim() + "☂" + txtLastPageHidden.Text.Trim();
        modelPager.TatalPage = txtTatalPage.Text.Trim();
        modelPager.TatalCount = txtTatalCount.Text.Trim();
        modelPager.PageSize = txtPageSize.Text.Trim();
        modelPager.Html = txtHtml.Text.Trim();
        modelPager.AddTime = DateTime.Now;
        modelPager.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new id. The edit link uses a lowercase id key, which
            // Request.QueryString still finds as "Id" because its lookup ignores case.
            Id = bllPager.Add(modelPager);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='other/pagerlist.aspx'>返回信息列表</a> <a href='other/setpager.aspx?id=" + Id + "'>修改信息</a> <a href='other/setpager.aspx'>继续添加</a></li>");
        }
        else
        {
            modelPager.Id = Id;
            bllPager.Update(modelPager);
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='other/pagerlist.aspx'>返回信息列表</a> <a href='other/setpager.aspx?id=" + Id + "'>修改信息</a> <a href='other/setpager.aspx'>继续添加</a></li>");
        }
    }
    private void GetShow()
    {
        modelPager = bllPager.GetModel(Id);
        txtName.Text = modelPager.Name;
        // Index 0 is the shown part and index 1 the hidden part; index 1 exists only when the
        // stored value holds the separator, as every value saved by Button1_Click does.
        txtFirstPageShow.Text = modelPager.FirstPage.Split('☂')[0];
        txtFirstPageHidden.Text = modelPager.FirstPage.Split('☂')[1];
        txtPrevPageShow.Text = modelPager.PrevPage.Split('☂')[0];
        txtPrevPageHidden.Text = modelPager.PrevPage.Split('☂')[1];
        txtPageNumShow.Text = modelPager.PageNum.Split('☂')[0];
        txtPageNumHidden.Text = modelPager.PageNum.Split('☂')[1];
        txtNextPageShow.Text = modelPager.NextPage.Split('☂')[0];
        txtNextPageHidden.Text = modelPager.NextPage.Split('☂')[1];
        txtLastPageShow.Text = modelPager.LastPage.Split('☂')[0];
        txtLastPageHidden.Text = modelPager.LastPage.Split('☂')[1];
        txtTatalPage.Text = modelPager.TatalPage;
        txtTatalCount.Text = modelPager.TatalCount;
        txtPageSize.Text = modelPager.PageSize;
        txtHtml.Text = modelPager.Html;
    }
}

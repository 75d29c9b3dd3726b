/*
 * Shows the logged-in admin's inbox one page at a time, newest first: emails whose ReceiveId is
 * that admin and whose TypeId is 1. The page number comes from the p query value. BindEmail
 * rebinds both the list and the pager control after every change. Rows can be moved to TypeId 4,
 * which the page messages call the recycle bin, or deleted outright. This works one row at a time
 * through the repeater or in bulk through the checked rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;
using D.Model;
using Wuqi.Webdiyer;
using D.OA.BLL;
using D.OA.Model;
using B_Email = D.OA.BLL.B_Email; // D.BLL.B_Email 是邮件地址簿
using M_Email = D.OA.Model.M_Email;

public partial class admin_oa_email_receive : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_Email bllEmail = new B_Email();
    M_Email modelEmail = new M_Email();
    Pager page = new Pager();
    /// <summary>
    /// Current page number; stays 1 when p is missing or not an integer.
    /// </summary>
    protected int P = 1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");

            this.P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            BindEmail();
        }
    }

    void BindEmail()
    {
        // Condition string for the pager, matching rows where ReceiveId equals the admin's id and
        // TypeId equals 1.
        string strWhere = "ReceiveId[int](=)" + modelAdmin.AdminId + "@and;TypeId[int](=)1";
        DataTable dt = page.GetWhereTable(strWhere);

        page.tableName = "D_OA_Email";//设置要查询的表名
        page.Id = "Id"; //设置主键ID
        page.strOrder = "Id desc"; //设置排序， [12/01/2010] 修改bug排序
        // Page size is taken from the pager control, so the repeater and the pager agree on how
        // many rows make a page.
        page.pageSize = Pager.PageSize;//用循环加载页码
        page.pageIndex = P;

        RepEmail.DataSource = page.GetPage(dt);
        RepEmail.DataBind();

        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // For example, page 2 of 5 with 43 records and 10 per page fills the info text with 2, 5,
        // 43 and 10.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    /// <summary>
    /// 执行删除操作，然后重新绑定列表
    /// </summary>
    protected void RepEmail_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int id = Convert.ToInt32(e.CommandArgument);
            bllEmail.UpdateType(id, 4);
        }
        BindEmail();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepEmail.Items.Count > 0)
        {
            int id = 0;
            for (int i = 0; i < RepEmail.Items.Count; i++)
            {
                if (((CheckBox)RepEmail.Items[i].FindControl("CheckBox1")).Checked)
                {
                    id = int.Parse(((TextBox)RepEmail.Items[i].FindControl("txtId")).Text);
                    M_Email owned = bllEmail.GetModel(id);
                    // A checked row is only moved when the stored email exists and was received by
                    // the logged-in admin. A txtId that is not an integer makes int.Parse throw.
                    if (owned != null && owned.ReceiveId == modelAdmin.AdminId)
                        bllEmail.UpdateType(id, 4);
                }
            }
            // The success message is shown whenever the list has rows, even if no box was checked.
            Function.AdminMsg(1, "<li>成功把选中邮件移动到回收站</li><li><a href='oa/email/receive.aspx'>返回收件箱</a></li>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepEmail.Items.Count > 0)
        {
            int id = 0;
            for (int i = 0; i < RepEmail.Items.Count; i++)
            {
                if (((CheckBox)RepEmail.Items[i].FindControl("CheckBox1")).Checked)
                {
                    id = int.Parse(((TextBox)RepEmail.Items[i].FindControl("txtId")).Text);
                    M_Email owned = bllEmail.GetModel(id);
                    if (owned != null && owned.ReceiveId == modelAdmin.AdminId)
                        bllEmail.Delete(id);
                }
            }
            Function.AdminMsg(1, "<li>成功删除选中邮件</li><li><a href='oa/email/receive.aspx'>返回收件箱</a></li>");
        }
    }
}

/*
 * Lists records from the D_Purpose table for a logged-in admin and generates JS files for them
 * through B_Purpose.CreateJS. Page_Load reads the page number and binds the list. Row commands
 * delete a record or generate its file, and Button1_Click generates files for each checked row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.BLL;
using D.Common;

public partial class admin_ad_purposelist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    /// <summary>
    /// Current page number. It stays 1 when p is missing or not numeric.
    /// </summary>
    protected int P = 1;
    private B_Purpose bllPurpose = new B_Purpose();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                this.P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            PurposeBind();
        }
    }

    //绑定信息
    private void PurposeBind()
    {
        // Empty filter string, unlike the ad pages, which pass a ParentId or ClassId condition.
        string strWhere = "";
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Purpose";
        page.Id = "Id";
        page.strOrder = "Id desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepPurpose.DataSource = page.GetPage(dt);
        RepPurpose.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepPurpose_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int id = int.Parse(e.CommandArgument.ToString());
        // ToLower makes "Del" and "del", and any casing of "create", reach the same branch.
        switch (e.CommandName.ToLower())
        {
            case "del":
                bllPurpose.Delete(id);
                // Only deletion rebinds. "create" leaves the list as it is and shows a message.
                PurposeBind();
                break;
            case "create":
                bllPurpose.CreateJS(id);
                Function.AdminMsg(1, "<li>成功生成JS文件</li><li><a href='ad/purposelist.aspx'>返回信息列表</a></li>");
                break;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepPurpose.Items.Count > 0)
        {
            for (int i = 0; i < RepPurpose.Items.Count; i++)
            {
                // Each row's Literal1 holds the record Id and CheckBox1 its selection. Unchecked
                // rows are skipped.
                if (((CheckBox)RepPurpose.Items[i].FindControl("CheckBox1")).Checked)
                {
                    bllPurpose.CreateJS(int.Parse(((Literal)RepPurpose.Items[i].FindControl("Literal1")).Text));
                }
            }
            // The success message appears whenever the repeater has rows, even if none were
            // checked. An empty repeater shows nothing.
            Function.AdminMsg(1, "<li>成功生成选中内容</li><li><a href='ad/purposelist.aspx'>返回列表</a></li>");
        }
    }
}

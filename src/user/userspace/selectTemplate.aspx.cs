/*
 * Lists user-space templates for the logged-in user to choose from. On first load, templates with
 * IsShow=1 are bound to DataList1. GetImage and ExistsUserGroup are public helpers that return a
 * preview image URL and a disabled attribute for a given template.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class user_userspace_selectTemplate : System.Web.UI.Page
{
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.UserSpace.BLL.B_Template bllTemplate = new D.UserSpace.BLL.B_Template();

    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();  //站点信息

    protected string ControlId = string.Empty;

    protected HtmlLink CssName;
    protected DataList DataList1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/css.css");
            TemplateBind();
        }
    }


    /// <summary>
    /// 绑定模板列表
    /// </summary>
    private void TemplateBind()
    {
        DataTable templates = new DataTable();
        templates = bllTemplate.GetAll();
        DataView dataView = new DataView(templates);

        // The filter runs on the DataView, so every template is loaded and hidden ones are dropped
        // in memory.
        dataView.RowFilter = "IsShow=1";
        DataList1.DataSource = dataView;
        DataList1.DataBind();
    }

    /// <summary>
    /// 返回图片
    /// </summary>
    public string GetImage(string img)
    {
        // Preview images sit in a userspace subfolder of the site's upload folder under the
        // application root.
        return D.Common.Param.ApplicationRootPath + '/' + modelSite.UploadFolder + '/' + "userspace/" + img;
    }
    /// <summary>
    /// 验证用户组是否存在
    /// </summary>
    /// <param name="s">用户组</param>
    public string ExistsUserGroup(string s)
    {
        string d = "";
        // The group list must be wrapped in commas. For ",2,5,", group 5 matches ",5," and gets an
        // empty string, while group 3 gets the disabled attribute. A list without outer commas
        // never matches its first or last group.
        if (s.IndexOf("," + modelUser.UserGroupId + ",") == -1)
        {
            d = "disabled=\"disabled\"";
        }
        return d;
    }
}

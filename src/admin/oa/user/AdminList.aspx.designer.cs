public partial class admin_oa_user_AdminList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropDepartment;
    protected global::System.Web.UI.WebControls.DropDownList DropPost;
    protected global::System.Web.UI.WebControls.DropDownList DropTitle;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepAdminList;
    protected global::System.Web.UI.WebControls.TextBox txtKeyword;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}

public partial class admin_user_UserInfoList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropUserType;
    protected global::System.Web.UI.WebControls.Literal LitUser;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepUserList;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWord;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.Button Button4;
}

public partial class admin_info_FormInfoList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepTableInfo;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}

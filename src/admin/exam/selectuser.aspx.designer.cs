public partial class admin_exam_selectuser
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Repeater RepUser;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}

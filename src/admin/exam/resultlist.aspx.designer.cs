public partial class admin_exam_resultlist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitItemName;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Repeater RepResultList;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}

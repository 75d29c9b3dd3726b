public partial class admin_label_selectExportLabel
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitStyleClass;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
    protected global::System.Web.UI.WebControls.Repeater RepLabel;
    protected global::System.Web.UI.WebControls.Repeater RepLabelClass;
}

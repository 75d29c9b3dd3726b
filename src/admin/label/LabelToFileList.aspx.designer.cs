public partial class admin_label_LabelToFileList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepLabel;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}

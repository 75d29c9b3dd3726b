public partial class admin_common_Comment
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadData;
    protected global::System.Web.UI.WebControls.RadioButtonList RadiShowType;
}

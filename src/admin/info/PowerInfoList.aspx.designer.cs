namespace ObriLin.ADMIN {
public partial class admin_info_PowerInfoList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepPowerInfo;
}
}

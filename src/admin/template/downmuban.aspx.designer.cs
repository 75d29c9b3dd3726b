public partial class admin_template_downmuban
{
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadCodeType;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.WebControls.RadioButtonList radismobile;
    protected global::System.Web.UI.WebControls.TextBox txtLoadInfo;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtURL;
}

public partial class admin_iframe_iframeTop
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframeTop;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtfa;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.RadioButtonList RadAspxcs;
    protected global::System.Web.UI.WebControls.Button Button1;
}

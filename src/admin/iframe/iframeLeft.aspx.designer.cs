public partial class admin_iframe_iframeLeft
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframeLeft;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframeLeft2;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioShowType;
    protected global::System.Web.UI.WebControls.Button Button1;
}

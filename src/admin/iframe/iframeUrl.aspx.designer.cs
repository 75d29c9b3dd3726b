public partial class admin_iframe_iframeUrl
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Literal Literal2;
    protected global::System.Web.UI.WebControls.Literal Literal3;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframeUrl;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframeUrl2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframeUrl3;
    protected global::System.Web.UI.WebControls.Repeater RepIframeUrl;
    protected global::System.Web.UI.WebControls.TextBox txtId;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    protected global::System.Web.UI.WebControls.TextBox txtUrlId;
    protected global::System.Web.UI.WebControls.TextBox txtLinkText;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.WebControls.TextBox txtName2;
    protected global::System.Web.UI.WebControls.TextBox txtUrl2;
    protected global::System.Web.UI.WebControls.TextBox txtUrlId2;
    protected global::System.Web.UI.WebControls.TextBox txtLinkText2;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
    protected global::System.Web.UI.WebControls.TextBox txtImages;
    protected global::System.Web.UI.WebControls.TextBox txtfa;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.Button Button1;
}

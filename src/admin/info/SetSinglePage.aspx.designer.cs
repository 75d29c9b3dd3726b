namespace ObriLin.ADMIN {
public partial class admin_info_SetSinglePage
{
    protected global::System.Web.UI.WebControls.CheckBox ChImg;
    protected global::System.Web.UI.WebControls.CheckBox CheckIsOutUrl;
    protected global::System.Web.UI.WebControls.CheckBox Chswf;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList ExpandName;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow OutUrl;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DropDownList SinglePageClass;
    protected global::System.Web.UI.WebControls.TextBox txtClick;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtEnName;
    protected global::System.Web.UI.WebControls.TextBox txtFileName;
    protected global::System.Web.UI.WebControls.TextBox txtFilePath;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.TextBox txtKeywords;
    protected global::System.Web.UI.WebControls.TextBox txtMobileTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtOutUrl;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
}
}

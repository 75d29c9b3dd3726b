public partial class admin_ad_Setad
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsTimeLimit;
    protected global::System.Web.UI.WebControls.Literal LitMsg;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioAuditing;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioMenu;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioShowType;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioTransparent;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.TextBox txtFlash;
    protected global::System.Web.UI.WebControls.TextBox txtFlashHeight;
    protected global::System.Web.UI.WebControls.TextBox txtFlashWidth;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.TextBox txtImageHeight;
    protected global::System.Web.UI.WebControls.TextBox txtImageMemo;
    protected global::System.Web.UI.WebControls.TextBox txtImageUrl;
    protected global::System.Web.UI.WebControls.TextBox txtImageWidth;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtPriority;
    protected global::System.Web.UI.WebControls.TextBox txtShowNum;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtText;
    protected global::System.Web.UI.WebControls.TextBox txtTextClass;
    protected global::System.Web.UI.WebControls.TextBox txtTextUrl;
}

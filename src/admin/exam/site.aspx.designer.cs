public partial class admin_exam_site
{
    protected global::System.Web.UI.WebControls.CheckBox CheckShowIntegral;
    protected global::System.Web.UI.WebControls.CheckBox CheckShowPoint;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList ExpandName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsCreatePage;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Literal Literal2;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioTransitionExpandName;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioTransitionPage;
    protected global::System.Web.UI.WebControls.TextBox txtAnswerTitle;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtFolder;
    protected global::System.Web.UI.WebControls.TextBox txtIntegral;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWords;
    protected global::System.Web.UI.WebControls.TextBox txtMobileTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtMobileTransitionTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtPoint;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtTransitionTemplate;
    protected global::System.Web.UI.WebControls.Button Button1;
}

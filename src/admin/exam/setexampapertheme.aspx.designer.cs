public partial class admin_exam_setexampapertheme
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.RadioButtonList RadThemeType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ValueName;
    protected global::System.Web.UI.WebControls.TextBox txtThemeValue;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivLess;
    protected global::System.Web.UI.WebControls.TextBox txtLessValue;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivKongNum;
    protected global::System.Web.UI.WebControls.TextBox txtKongNum;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.RadioButtonList RadThemeSource;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Tab1;
    protected global::System.Web.UI.WebControls.TextBox txtThemeId;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.Button Button5;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Tab2;
    protected global::System.Web.UI.WebControls.TextBox txtThemeNum;
    protected global::System.Web.UI.WebControls.DropDownList DropStartDifficult;
    protected global::System.Web.UI.WebControls.DropDownList DropEndDifficult;
    protected global::System.Web.UI.WebControls.TextBox txtClassName;
    protected global::System.Web.UI.WebControls.TextBox txtClassId;
    protected global::System.Web.UI.WebControls.Button Button1;
}

public partial class admin_exam_SetExamStyle
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList StyleClass;
    protected global::System.Web.UI.WebControls.RadioButtonList RadUsType;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.Literal LitPoint;
    protected global::System.Web.UI.WebControls.Button Button5;
}

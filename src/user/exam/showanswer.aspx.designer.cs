public partial class user_exam_showanswer
{
    protected global::System.Web.UI.WebControls.Literal LitQuestion;
    protected global::System.Web.UI.WebControls.TextBox txtAnswer;
}

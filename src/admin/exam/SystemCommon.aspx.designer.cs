public partial class admin_exam_SystemCommon
{
    protected global::System.Web.UI.WebControls.CheckBox CheckExamText;
    protected global::System.Web.UI.WebControls.CheckBox CheckHomeText;
    protected global::System.Web.UI.WebControls.CheckBox CheckShowWeiZhiText;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivExamName;
    protected global::System.Web.UI.WebControls.DropDownList DropExamClassInfo;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell ExamName;
    protected global::System.Web.UI.WebControls.TextBox txtExamText;
    protected global::System.Web.UI.WebControls.TextBox txtHomeText;
    protected global::System.Web.UI.WebControls.TextBox txtSpaceCharacter;
    protected global::System.Web.UI.WebControls.TextBox txtStyle;
    protected global::System.Web.UI.WebControls.TextBox txtStyleId;
    protected global::System.Web.UI.WebControls.TextBox txtWeiZhiText;
    protected global::System.Web.UI.WebControls.TextBox txtType;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Button Button1;
}

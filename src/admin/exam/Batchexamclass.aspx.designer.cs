public partial class admin_exam_Batchexamclass
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList ParentId;
    protected global::System.Web.UI.WebControls.RadioButtonList RadIsAdd;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.Button Button1;
}

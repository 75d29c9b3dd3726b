public partial class admin_model_setmorewhere
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataField;
    protected global::System.Web.UI.WebControls.TextBox FieldString;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioModel;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioURLRewriter;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.TextBox txtBuXian;
    protected global::System.Web.UI.WebControls.TextBox txtMoRenHtml;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtSearchName;
    protected global::System.Web.UI.WebControls.TextBox txtXuanZhongHtml;
}

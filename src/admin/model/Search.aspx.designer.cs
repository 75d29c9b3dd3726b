public partial class admin_model_Search
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.DataList DataList2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivDataList;
    protected global::System.Web.UI.WebControls.DropDownList DropPager;
    protected global::System.Web.UI.WebControls.Literal LitParam;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadAspxcs;
    protected global::System.Web.UI.WebControls.RadioButtonList RadDirection;
    protected global::System.Web.UI.WebControls.RadioButtonList RadLayout;
    protected global::System.Web.UI.WebControls.RadioButtonList Radmethod;
    protected global::System.Web.UI.WebControls.DropDownList dropModelName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl method;
    protected global::System.Web.UI.WebControls.TextBox txtColumn;
    protected global::System.Web.UI.WebControls.TextBox txtCssName;
    protected global::System.Web.UI.WebControls.TextBox txtFileName;
    protected global::System.Web.UI.WebControls.TextBox txtFilePath;
    protected global::System.Web.UI.WebControls.TextBox txtFormHtml;
    protected global::System.Web.UI.WebControls.TextBox txtHeaderHtml;
    protected global::System.Web.UI.WebControls.TextBox txtHeaderStyle;
    protected global::System.Web.UI.WebControls.TextBox txtItemHtml;
    protected global::System.Web.UI.WebControls.TextBox txtItemStyle;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
}

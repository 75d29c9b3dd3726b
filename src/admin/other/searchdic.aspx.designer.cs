public partial class admin_other_searchdic
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtkeyword;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.TextBox txtkeyword1;
    protected global::System.Web.UI.WebControls.TextBox txtfrequency;
    protected global::System.Web.UI.WebControls.DropDownList dropPos;
    protected global::System.Web.UI.WebControls.Button Button2;
}

public partial class admin_ObriLin
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl topFrame;
}

public partial class user_Agreement
{
    protected global::System.Web.UI.WebControls.Literal LitAgree;
}

public partial class ask_search
{
    protected global::System.Web.UI.WebControls.Literal LitPager;
    protected global::System.Web.UI.WebControls.Repeater ObriLinAskSearch;
}

public partial class common_showvote
{
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Repeater RepVoteResult;
}

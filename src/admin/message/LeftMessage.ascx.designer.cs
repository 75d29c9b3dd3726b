public partial class admin_message_LeftMessage
{
    protected global::System.Web.UI.WebControls.TreeView TreeMessage;
}

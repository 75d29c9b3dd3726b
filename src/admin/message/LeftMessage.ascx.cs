/*
 * Builds the message section's navigation tree. One root node links to the message list, and two
 * child nodes link to sending messages and to the recycle bin. Every node opens in the frame named
 * InfoFrame, and the tree is rebuilt on every load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
public partial class admin_message_LeftMessage : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TreeMessageBind();
    }
    private void TreeMessageBind()
    {
        TreeNode node = new TreeNode();
        node.Text = "\u3000站内短信";
        node.Target = "InfoFrame";
        node.ImageUrl = "../images/world.gif";
        node.NavigateUrl = "messagelist.aspx";
        TreeMessage.Nodes.Add(node);

        TreeNode child1 = new TreeNode();
        child1.Text = "发送短信";
        child1.NavigateUrl = "SetMessage.aspx";
        child1.Target = "InfoFrame";
        // Nodes[0] is the root node added just above.
        TreeMessage.Nodes[0].ChildNodes.Add(child1);

        TreeNode child2 = new TreeNode();
        child2.Text = "回收站";
        child2.NavigateUrl = "Recycle.aspx";
        child2.Target = "InfoFrame";
        TreeMessage.Nodes[0].ChildNodes.Add(child2);
    }
}

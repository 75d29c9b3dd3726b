/*
 * Builds the admin form tree on every load. Under one root node, each form returned by GetAll
 * becomes a child linking to InfoList.aspx with its FormId. Each child gets a single grandchild
 * linking to Set_{FormId}.aspx. All links open in the InfoFrame target.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
public partial class admin_form_LeftForm : System.Web.UI.UserControl
{
    B_Form bllForm = new B_Form();
    protected void Page_Load(object sender, EventArgs e)
    {
        TreeFormBind();
    }
    private void TreeFormBind()
    {
        TreeNode node = new TreeNode();
        node.Text = "易点表单";
        node.Target = "InfoFrame";
        node.ImageUrl = "../images/world.gif";
        this.TreeForm.Nodes.Add(node);


        System.Data.DataTable dt = new System.Data.DataTable();
        dt = bllForm.GetAll();
        for(int i=0;i<dt.Rows.Count;i++)
        {
            TreeNode node2 = new TreeNode();
            node2.Text = dt.Rows[i]["Name"].ToString();
            node2.NavigateUrl = "InfoList.aspx?FormId=" + dt.Rows[i]["FormId"];
            node2.Target = "InfoFrame";
            // Children are appended in row order, so child i of the root is the node for row i.
            TreeForm.Nodes[0].ChildNodes.Add(node2);

            TreeNode node3 = new TreeNode();
            node3.Text = "发布信息";
            node3.NavigateUrl = "Set_" + dt.Rows[i]["FormId"].ToString() + ".aspx";
            node3.Target = "InfoFrame";
            // ChildNodes[i] is the node just added above, which holds only while the root starts
            // with no children.
            TreeForm.Nodes[0].ChildNodes[i].ChildNodes.Add(node3);
        }
    }
}

/*
 * Single-choice variant of the special picker that writes back to the window that opened it. Tree
 * loading works the same way: a root node with value 0, children fetched by parent id when a node
 * is expanded, and query errors shown as error child nodes. The checkbox nodes share the radio
 * group "Special". Button1_Click writes the checked names and ids, both comma-separated, into
 * fields of window.opener and then closes the window.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using NineRays.WebControls;
using D.BLL;
using D.Common;
using D.Model;


public partial class admin_special_selectspecial2 : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// Target element id from the query. The ids go to the element whose id is this value plus
    /// "Id", with no separator.
    /// </summary>
    protected string ControlId = string.Empty;
    B_Special bllSpecial = new B_Special();
    M_Special modelSpecial = new M_Special();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            this.SpecialTreeBind(SpecialTree.Nodes);
            Page.Title = "选择值—powered by ObriLin";
        }
    }
    private void SpecialTreeBind(FlyTreeNodeCollection nodes)
    {
        FlyTreeNode fnode = new FlyTreeNode();
        fnode.Text = "选择专题";
        fnode.Value = "0";
        nodes.Add(fnode);

        try
        {
            fnode.PopulateNodesOnDemand = bllSpecial.GetList(0, false).Rows.Count > 0;
        }
        catch (Exception ex)
        {
            this.AddExceptionNode(fnode.ChildNodes, ex);
        }
    }

    private void AddExceptionNode(FlyTreeNodeCollection nodes, Exception ex)
    {
        FlyTreeNode child = new FlyTreeNode();
        child.Text = HttpUtility.HtmlEncode(ex.Message);
        child.NodeTypeID = "errorType";
        nodes.Add(child);
    }

    //当树在服务器上异步填充节点时引发。
    protected void SpecialTree_PopulateNodes(object sender, FlyTreeNodeEventArgs e)
    {
        // e.Node.Value holds the special id, so expanding the root ("0") loads the top-level
        // specials.
        this.SpecialTreeNodes(e.Node.ChildNodes, int.Parse(e.Node.Value));
    }

    public void SpecialTreeNodes(FlyTreeNodeCollection nodes, int Id)
    {
        DataTable dt = bllSpecial.GetList(Id, false);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            FlyTreeNode fnode = new FlyTreeNode();
            fnode.Text = dt.Rows[i]["CnName"].ToString();
            fnode.Value = dt.Rows[i]["Id"].ToString();
            fnode.IsCheckbox = true;

            // Every checkbox node joins the same radio group "Special", so only one special can be
            // checked at a time.
            fnode.RadioGroup = "Special";

            nodes.Add(fnode);
            try
            {
                // One extra GetList per child decides whether that child gets loaded on demand.
                fnode.PopulateNodesOnDemand = bllSpecial.GetList(int.Parse(dt.Rows[i]["Id"].ToString()), false).Rows.Count > 0;
            }
            catch (Exception ex)
            {
                this.AddExceptionNode(fnode.ChildNodes, ex);
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        StringBuilder sbId = new StringBuilder();

        GetCheckedNode(SpecialTree.Nodes, sb, sbId);

        if (sb.ToString().EndsWith(","))
        {
            sb.Remove(sb.Length - 1, 1);
        }
        // Ids here end with a comma rather than a pipe and are not wrapped, so a single pick of id
        // 5 sends "5".
        if (sbId.ToString().EndsWith(","))
        {
            sbId.Remove(sbId.Length - 1, 1);
        }
        string jsControlId = HttpUtility.JavaScriptStringEncode(this.ControlId);
        // Writes to window.opener and closes with window.close(). Both values are
        // JavaScript-string-encoded for the quoted literals.
        Response.Write("<script>window.opener.ObriLin_$(\"" + jsControlId + "\").value='" + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "';;window.opener.ObriLin_$(\"" + jsControlId + "Id\").value='" + HttpUtility.JavaScriptStringEncode(sbId.ToString()) + "';window.close();</script>");
    }

    private void GetCheckedNode(FlyTreeNodeCollection tnc, StringBuilder sb, StringBuilder sbid)
    {
        foreach (FlyTreeNode fnode in tnc)
        {
            if (fnode.Checked)
            {
                sb.Append(fnode.Text + ",");
                sbid.Append(fnode.Value + ",");
            }
            // Recurses into every loaded subtree, so a checked node at any loaded depth is found.
            GetCheckedNode(fnode.ChildNodes, sb, sbid);
        }
    }

}

/*
 * Lets a user pick columns from a tree in a dialog and hands the choice back to the parent page.
 * The first load normalizes the preselected id list v and adds one root node for StartId. Deeper
 * levels are loaded on demand through ColTree_PopulateNodes and ColTreeColumnNodes, which check
 * preselected nodes and flag each node that has children of its own. Button1_Click walks the
 * loaded tree, joins the names and ids of checked nodes, and writes a script that fills two fields
 * of the parent and closes the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.DBUtility;
using D.BLL;

using D.Common;
using System.Text;
using NineRays.WebControls;

public partial class common_SelectColumn : System.Web.UI.Page
{
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();

    B_Admin bllAdmin = new B_Admin();

    protected string ControlId = string.Empty;

    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();

    private string SelectType = string.Empty;
    private int StartId = 0;

    /// <summary>
    /// Holds the pipe-separated ids of the columns to show as already checked.
    /// </summary>
    string v = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; }
            catch { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["SelectType"]))
        {
            try { SelectType = Request.QueryString["SelectType"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["StartId"]))
        {
            try { StartId = int.Parse(Request.QueryString["StartId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["v"]))
        {
            try { v = Request.QueryString["v"]; }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            // Wrapping v in '|' lets the check in ColTreeColumnNodes match whole ids: "3|12"
            // becomes "|3|12|", which contains "|12|" but not "|2|". An empty v becomes just "|"
            // and matches nothing.
            if (!v.StartsWith("|")) v = "|" + v;
            if (!v.EndsWith("|")) v = v + "|";
            this.ColTreeBind(this.ColTree.Nodes);
            this.Page.Title = "选择值—powered by ObriLin";
        }
    }

    private void ColTreeBind(FlyTreeNodeCollection nodes)
    {
        modelColumn = bllColumn.GetModel(StartId);
        if (StartId == 0) modelColumn = new M_Column();   // 0：全部栏目的根（GetModel 对没有的栏目返回 null）
        if (modelColumn != null)
        {
            bllColumn.GetList(StartId, false);
            FlyTreeNode node = new FlyTreeNode();
            node.Text = modelColumn.CnName;
            node.Value = modelColumn.ColId.ToString();           
            nodes.Add(node);

            //追加栏目树            
            try
            {
                // The expander is shown only when the start column has children. If the lookup
                // fails, an error child is added instead of breaking the page.
                node.PopulateNodesOnDemand = (bllColumn.GetList(StartId, false).Rows.Count > 0);
            }
            catch (Exception ex)
            {
                AddExceptionNode(node.ChildNodes, ex);
            }
        }
    }
    public void ColTreeColumnNodes(FlyTreeNodeCollection nodes, int ColId)
    {
        DataTable Dt = bllColumn.GetList(ColId, false);
        for (int i = 0; i < Dt.Rows.Count; i++)
        {
            FlyTreeNode node = new FlyTreeNode();
            node.Text = Dt.Rows[i]["CnName"].ToString();
            node.Value = Dt.Rows[i]["ColId"].ToString();

            if (v.IndexOf("|" + Dt.Rows[i]["ColId"].ToString() + "|") != -1)
                node.Checked = true;

            // Every node gets a checkbox; with SelectType "radio", all nodes also share the
            // RadioGroup "Column".
            if (SelectType.ToLower() == "radio")
            {
                node.IsCheckbox = true;
                node.RadioGroup = "Column";
            }
            else
                node.IsCheckbox = true;
            nodes.Add(node);

            //追加栏目树
            try
            {
                // One more GetList per child decides whether that child can be expanded later.
                node.PopulateNodesOnDemand = (bllColumn.GetList(int.Parse(Dt.Rows[i]["ColId"].ToString()), false).Rows.Count > 0);
            }
            catch (Exception ex)
            {
                AddExceptionNode(node.ChildNodes, ex);
            }
        }

    }

    private void AddExceptionNode(FlyTreeNodeCollection nodes, Exception ex)
    {
        FlyTreeNode node = new FlyTreeNode();
        // The message is HTML-encoded before it becomes node text, and the errorType node type
        // sets it apart from column nodes.
        node.Text = Server.HtmlEncode(ex.Message);
        node.NodeTypeID = "errorType";
        nodes.Add(node);
    }

    protected void ColTree_PopulateNodes(object sender, FlyTreeNodeEventArgs e)
    {
        #region Load the Column             
        // The node value holds the column id set in ColTreeBind or ColTreeColumnNodes, so it
        // parses as an int here.
        ColTreeColumnNodes(e.Node.ChildNodes, Int32.Parse((e.Node.Value)));
        #endregion
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();        
        StringBuilder sbid = new StringBuilder();
        GetCheckedNode(this.ColTree.Nodes, sb,sbid);
        // Trailing separators are trimmed: checked nodes "News" (3) and "Sports" (12) give
        // "News,Sports" and "3|12".
        if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);
        if (sbid.ToString().EndsWith("|")) sbid.Remove(sbid.Length - 1, 1);
        // Each value is JavaScript-string-encoded for its quoted literal. The ids go to the
        // element named by the ValueId query value or, when that is absent, to ControlId plus
        // "_Id".
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "';window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["ValueId"] ?? ControlId + "_Id") + "').value='" + HttpUtility.JavaScriptStringEncode(sbid.ToString()) + "';frameElement.api.close();</script>");
    }
    /// <summary>
    /// Walks depth-first over nodes already in the tree, so children that were never expanded are
    /// not visited; a parent is appended before its children.
    /// </summary>
    void GetCheckedNode(FlyTreeNodeCollection tnc, StringBuilder sb,StringBuilder sbid)
    {
        foreach (FlyTreeNode node in tnc)
        {
            if (node.Checked)
            {
                sb.Append(node.Text + ",");
                sbid.Append(node.Value + "|");
            }
            GetCheckedNode(node.ChildNodes, sb,sbid);
        }
    }


}

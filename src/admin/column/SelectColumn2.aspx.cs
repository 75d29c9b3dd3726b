/*
 * Popup page that shows the column tree as checkboxes and sends the checked column ids back to a
 * field in the window that opened it. Page_Load reads ModelId and ControlId from the query string
 * and checks that the information model exists. On first load it adds a single root node.
 * ColTree_PopulateNodes then loads each level only when a node is expanded. Button1_Click walks
 * the tree, joins each checked id with the two radio selections, and writes a script that fills
 * the opener's control and closes the popup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.BLL;
using D.Model;
using D.Common;
public partial class admin_column_SelectColumn2 : System.Web.UI.Page
{
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Admin bllAdmin = new B_Admin();
    protected string ControlId = string.Empty;
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    private int ModelId;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // A value that does not parse is ignored, leaving ModelId at 0.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            {
            }
        }
        // The model check runs on every request, postbacks included, not only on the first load.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            Function.AdminMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>>");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            ColTreeBind(ColTree.Nodes);
            this.Page.Title = "选择栏目—powered by ObriLin";
        }
    }
    private void ColTreeBind(NineRays.WebControls.FlyTreeNodeCollection nodes)
    {
        bllColumn.GetList(0, false);
        NineRays.WebControls.FlyTreeNode rootNode = new NineRays.WebControls.FlyTreeNode();
        rootNode.Text = "选择栏目";
        // Value "0" lets ColTree_PopulateNodes parse it and load the columns whose parent is 0.
        // The root has no checkbox, so it can never be returned.
        rootNode.Value = "0";
        nodes.Add(rootNode);
        try
        {
            // The expand marker appears only when children exist. If the query throws, an error
            // node is shown in place of the children.
            rootNode.PopulateNodesOnDemand = bllColumn.GetList(0, false).Rows.Count > 0;
        }
        catch (System.Exception ex)
        {
            AddExceptionNode(rootNode.ChildNodes, ex);
        }
    }
    public void ColTreeColumnNodes(NineRays.WebControls.FlyTreeNodeCollection nodes, int ColId)
    {
        DataTable dt = bllColumn.GetList(ColId, false);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            NineRays.WebControls.FlyTreeNode node = new NineRays.WebControls.FlyTreeNode();
            node.Text = dt.Rows[i]["CnName"].ToString();
            node.Value = dt.Rows[i]["ColId"].ToString();
            node.NavigateTarget = "InfoFrame";
            node.IsCheckbox = true;
            nodes.Add(node);
            try
            {
                // Costs one extra GetList query per listed column, made only to decide whether
                // that column gets an expand marker.
                node.PopulateNodesOnDemand = bllColumn.GetList(int.Parse(dt.Rows[i]["ColId"].ToString()), false).Rows.Count > 0;
            }
            catch (System.Exception ex)
            {
                AddExceptionNode(node.ChildNodes, ex);
            }
        }
    }
    // Adds a node to the tree in the spot where it would have gone had there been no exception.
    // This node explains why normal display is not possible.
    private void AddExceptionNode(NineRays.WebControls.FlyTreeNodeCollection nodes, System.Exception ex)
    {
        NineRays.WebControls.FlyTreeNode exThrownNode = new NineRays.WebControls.FlyTreeNode();
        exThrownNode.Text = HttpUtility.HtmlEncode(ex.Message);
        exThrownNode.NodeTypeID = "errorType";
        nodes.Add(exThrownNode);
    }
    protected void ColTree_PopulateNodes(object sender, NineRays.WebControls.FlyTreeNodeEventArgs e)
    {
        // Node values hold ColId, so the expanded node's id is used to query its direct children.
        ColTreeColumnNodes(e.Node.ChildNodes, int.Parse(e.Node.Value));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        GetCheckedNode(ColTree.Nodes, sb);
        // Drops the trailing separator. Checking columns 5 and 9 with radio values a and b gives
        // "5|a|b,9|a|b".
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);
        // Both values are JavaScript-string-encoded because they are placed inside quoted script
        // literals.
        Response.Write("<script>window.opener.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\").value = \"" + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "\";window.close();</script>");
    }
    private void GetCheckedNode(NineRays.WebControls.FlyTreeNodeCollection tnc, StringBuilder sb)
    {
        foreach (NineRays.WebControls.FlyTreeNode tn in tnc)
        {
            if (tn.Checked)
            {
                // Every checked column gets the same pair of radio values, appended after its id.
                sb.Append(tn.Value + "|" + RadioXuanZhong.SelectedValue + "|" + RadioChild.SelectedValue + ",");
            }
            // Recurses into children whether or not the parent is checked. Only nodes already
            // loaded by expansion are present, so unexpanded branches contribute nothing.
            GetCheckedNode(tn.ChildNodes, sb);
        }
    }
}

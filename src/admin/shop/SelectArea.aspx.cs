/*
 * Runs a dialog for picking areas. It builds a checkbox tree from dictionary entries that hang
 * under the site's ShopAreaId, and loads children only when a node is expanded. Entries whose ids
 * appear in the incoming AreaValue start out checked. On submit, every checked node is collected
 * as "Text=Id" pairs separated by commas. Script in the parent window then writes that list into
 * the control named by ControlId, clicks the parent's ImageButton1, and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using NineRays.WebControls;

public partial class admin_shop_SelectArea : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    protected String ControlId = string.Empty;
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.Model.M_Dictionary modelDictionary = new D.Model.M_Dictionary();
    /// <summary>
    /// Uses the format that Button1_Click produces: comma-separated "Text=Id" pairs such as
    /// "A=12,B=15".
    /// </summary>
    String AreaValue = string.Empty;

    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Tells caches not to store the response, then requires a logged-in admin.
        Response.Cache.SetNoStore(); bllAdmin.CheckIsLogin();

        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["AreaValue"]))
        {
            try
            {
                AreaValue = Request.QueryString["AreaValue"];
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");

            ColTreeBind(ColTree.Nodes);
            this.Page.Title = "选择地区—powered by ObriLin";
        }
    }

    #region 绑定地区
    private void ColTreeBind(FlyTreeNodeCollection nodes)
    {
        // The root is the dictionary entry for the site's ShopAreaId. If that entry is null, the
        // tree stays empty. The root gets no checkbox because IsCheckbox is never set on it.
        modelDictionary = bllDictionary.GetModel(modelSite.ShopAreaId);
        if (modelDictionary != null)
        {
            DataTable ds = bllDictionary.GetList(modelSite.ShopAreaId);

            FlyTreeNode fnode = new FlyTreeNode();
            fnode.Text = modelDictionary.Text;
            fnode.Value = modelDictionary.Id.ToString();
            nodes.Add(fnode);
            try
            {
                // Expansion is offered only when the entry has children; expanding a node raises
                // ColTree_PopulateNodes. Any exception is shown as an error child node instead.
                fnode.PopulateNodesOnDemand = (bllDictionary.GetList(modelSite.ShopAreaId).Rows.Count > 0);
            }
            catch (Exception ex)
            {
                AddExceptionNode(fnode.ChildNodes, ex);
            }
        }

    }
    public void ColTreeColumnNodes(FlyTreeNodeCollection nodes, int Id)
    {
        DataTable bb = bllDictionary.GetList(Id);

        // Wrapping the list in commas lets a search for "=Id," match whole ids only. For example,
        // "A=12,B=15" becomes ",A=12,B=15,": id 1 looks for "=1," and finds nothing, while id 12
        // finds "=12,".
        string xh = "," + AreaValue + ",";
        for (int i = 0; i < bb.Rows.Count; i++)
        {
            FlyTreeNode fnode = new FlyTreeNode();
            fnode.Text = bb.Rows[i]["Text"].ToString();
            fnode.Value = bb.Rows[i]["Id"].ToString();
            if (xh.IndexOf("=" + bb.Rows[i]["Id"].ToString() + ",") != -1) fnode.Checked = true; ;

            fnode.IsCheckbox = true;
            nodes.Add(fnode);
            try
            {
                // Each child is queried once more to decide whether it can expand, which costs one
                // extra list query per row.
                fnode.PopulateNodesOnDemand = (bllDictionary.GetList(int.Parse(bb.Rows[i]["Id"].ToString())).Rows.Count > 0);
            }
            catch (Exception ex)
            {
                AddExceptionNode(fnode.ChildNodes, ex);
            }

        }
    }
    #endregion
    void AddExceptionNode(FlyTreeNodeCollection nodes, Exception ex)
    {
        FlyTreeNode fnode = new FlyTreeNode();
        // The message is HTML-encoded for use as node text and tagged with node type "errorType".
        fnode.Text = System.Web.HttpUtility.HtmlEncode(ex.Message);
        fnode.NodeTypeID = "errorType";
        nodes.Add(fnode);
    }

    protected void ColTree_PopulateNodes(object sender, FlyTreeNodeEventArgs e)
    {
        // The node's Value holds the dictionary Id as text; it was set when the node was built.
        ColTreeColumnNodes(e.Node.ChildNodes, int.Parse(e.Node.Value));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder checkedText = new StringBuilder();

        // Walks the tree depth-first, so pairs come out in tree order.
        GetCheckedNode(ColTree.Nodes, checkedText);

        // Drops the trailing comma, so "A=12,B=15," becomes "A=12,B=15".
        if (checkedText.ToString().EndsWith(",")) checkedText.Remove(checkedText.Length - 1, 1);

        // Both values go into single-quoted JavaScript literals, so they are
        // JavaScript-string-encoded first.
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + HttpUtility.JavaScriptStringEncode(checkedText.ToString()) + "';window.parent.ObriLin_$('ImageButton1').focus();window.parent.ObriLin_$('ImageButton1').click();frameElement.api.close();</script>");
    }

    private void GetCheckedNode(FlyTreeNodeCollection tnc, StringBuilder sb)
    {
        foreach (FlyTreeNode ftn in tnc)
        {
            // Child nodes are visited whether or not their parent is checked, but only nodes that
            // have already been loaded exist to be visited.
            if (ftn.Checked) sb.Append(ftn.Text + "=" + ftn.Value + ",");
            GetCheckedNode(ftn.ChildNodes, sb);
        }
    }
}

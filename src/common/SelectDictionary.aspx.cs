/*
 * Shows a checkable tree of dictionary entries in a dialog and returns the chosen ones to the
 * opening page. On first load only the root entry named by StartId is added. Its children are
 * fetched when a node is expanded, through ColTree_PopulateNodes and ColTreeColumnNodes, which
 * marks the ids listed in v as checked. Button1_Click walks the loaded tree and writes a script
 * that fills two parent-window controls and closes the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using System.Text;
using NineRays.WebControls;

public partial class common_SelectDictionary : System.Web.UI.Page
{
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Admin bllAdmin = new B_Admin();
    protected string ControlId = string.Empty;
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    private int StartId;

    private string SelectType = string.Empty;
    B_Dictionary bllDictionary = new B_Dictionary();
    M_Dictionary modelDictionary = new M_Dictionary();
    private string v = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();

        //触发器控件ID
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        //选择类型
        if (!string.IsNullOrEmpty(Request.QueryString["SelectType"]))
        {
            try
            {
                SelectType = Request.QueryString["SelectType"];
            }
            catch { }
        }
        //字典ID，检测到有此选项就直接显示此选项树形菜单。
        if (!string.IsNullOrEmpty(Request.QueryString["StartId"]))
        {
            try
            {
                // A missing or non-numeric StartId stays 0. ColTreeBind then adds a root only if
                // GetModel finds an entry for that id.
                StartId = int.Parse(Request.QueryString["StartId"]);
            }
            catch { }
        }
        //值
        if (!string.IsNullOrEmpty(Request.QueryString["v"]))
        {
            try
            {
                v = Request.QueryString["v"];
            }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            //前后各加一个|号，方便精准匹配选中项。
            if (!v.StartsWith("|")) v = "|" + v;
            // Wrapping makes ids match whole: "13" becomes "|13|", so the search for "|3|" fails
            // and id 3 is not checked.
            if (!v.EndsWith("|")) v = v + "|";

            ColTreeBind(ColTree.Nodes);
            Page.Title = "选择值—powered by ObriLin";
        }
    }

    /// <summary>
    /// 取具体字典树
    /// </summary>
    private void ColTreeBind(FlyTreeNodeCollection nodes)
    {
        modelDictionary = bllDictionary.GetModel(StartId);
        if (modelDictionary != null)
        {
            bllDictionary.GetList(StartId);

            FlyTreeNode node = new FlyTreeNode();
            node.Text = modelDictionary.Text;
            node.Value = modelDictionary.Id.ToString();

            nodes.Add(node);
            try
            {
                // The root shows an expand handle only when it has child rows. If that lookup
                // throws, the error text is added as a child node instead.
                node.PopulateNodesOnDemand = bllDictionary.GetList(StartId).Rows.Count > 0;
            }
            catch (Exception ex)
            {
                AddExceptionNode(node.ChildNodes, ex);
            }
        }
    }

    public void ColTreeColumnNodes(FlyTreeNodeCollection nodes, int Id)
    {
        DataTable dt = bllDictionary.GetList(Id);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            FlyTreeNode node = new FlyTreeNode();
            node.Text = dt.Rows[i]["Text"].ToString();
            node.Value = dt.Rows[i]["Id"].ToString();
            //检测是否被选中
            if (v.IndexOf("|" + dt.Rows[i]["Id"].ToString() + "|") != -1) node.Checked = true;

            // Every child is a checkbox; radio mode also puts all of them into the Dictionary
            // radio group.
            if (SelectType.ToLower() == "radio")
            {
                node.IsCheckbox = true;
                node.RadioGroup = "Dictionary";
            }
            else node.IsCheckbox = true;
            nodes.Add(node);

            try
            {
                // Each child is probed for its own children so it can be expanded on demand, which
                // costs one extra list query per row.
                node.PopulateNodesOnDemand = bllDictionary.GetList(int.Parse(dt.Rows[i]["Id"].ToString())).Rows.Count > 0;
            }
            catch (Exception ex)
            {
                AddExceptionNode(node.ChildNodes, ex);
            }
        }
    }

    private void AddExceptionNode(FlyTreeNodeCollection nodes, Exception ex)
    {
        FlyTreeNode ex1 = new FlyTreeNode();
        ex1.Text = HttpUtility.HtmlEncode(ex.Message);
        ex1.NodeTypeID = "errorType";
        nodes.Add(ex1);
    }

    protected void ColTree_PopulateNodes(object sender, FlyTreeNodeEventArgs e)
    {
        // The node's Value holds the dictionary id set when the node was built, which is why it
        // parses back to an int here.
        ColTreeColumnNodes(e.Node.ChildNodes, int.Parse(e.Node.Value));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        StringBuilder sbid = new StringBuilder();
        GetCheckedNode(ColTree.Nodes, sb, sbid);
        // Trailing separators are dropped: texts "A,B," become "A,B" and ids "3|7|" become "3|7".
        if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);
        if (sbid.ToString().EndsWith("|")) sbid.Remove(sbid.Length - 1, 1);

        // All values are JavaScript-string-encoded. The id list goes to the control named by
        // ValueId, or by ControlId plus "_Id" when ValueId is absent.
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "';window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["ValueId"] ?? ControlId + "_Id") + "').value='" + HttpUtility.JavaScriptStringEncode(sbid.ToString()) + "';frameElement.api.close();</script>");
    }

    /// <summary>
    /// 检测所有节点是否选中
    /// </summary>
    /// <param name="tnc">TreeView 根控件</param>
    private void GetCheckedNode(FlyTreeNodeCollection tnc, StringBuilder sb, StringBuilder sbid)
    {
        foreach (FlyTreeNode tn in tnc)
        {
            if (tn.Checked == true)
            {
                sb.Append(tn.Text + ",");
                sbid.Append(tn.Value + "|");
            }

            // Only nodes already loaded are visited, so entries under nodes never expanded are not
            // collected.
            GetCheckedNode(tn.ChildNodes, sb, sbid); //递归调用，检测子树状节点
        }
    }
}

/*
 * Shows a department tree in a dialog frame where users, not departments, carry checkboxes, and
 * writes the chosen users back to fields on the parent page. Each department node gets its users
 * as children as soon as it is created. Its sub-departments load on expansion through
 * DepartmentTree_PopulateNodes, which parses the node's Value as the department id. Button1_Click
 * collects checked nodes into parallel id and label lists and emits a script that fills the
 * ControlId field with labels and ControlId + "_Id" with AdminId values. The script then closes
 * the dialog through frameElement.api.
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
using D.Common;

public partial class admin_oa_common_SelectWorkUser : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    protected string ControlId = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            DepartmentTreeBind(DepartmentTree.Nodes);
            Page.Title = "选择经办人—powered by ObriLin";
        }
    }
    D.OA.BLL.B_Department bllDepartment = new D.OA.BLL.B_Department();
    D.OA.BLL.B_Post bllPost = new D.OA.BLL.B_Post();
    D.OA.Model.M_Post modelPost = new D.OA.Model.M_Post();

    private void DepartmentTreeBind(NineRays.WebControls.FlyTreeNodeCollection nodes)
    {
        bllDepartment.GetList(0);
        NineRays.WebControls.FlyTreeNode node = new NineRays.WebControls.FlyTreeNode();
        node.Text = "选择用户";
        node.Value = "0";
        nodes.Add(node);
        try
        {
            node.PopulateNodesOnDemand = bllDepartment.GetList(0).Rows.Count > 0;
        }
        catch (Exception ex)
        {
            AddExceptionNode(node.ChildNodes, ex);
        }
    }
    private void AddExceptionNode(NineRays.WebControls.FlyTreeNodeCollection nodes, Exception ex)
    {
        NineRays.WebControls.FlyTreeNode node = new NineRays.WebControls.FlyTreeNode();
        node.Text = HttpUtility.HtmlEncode(ex.Message);
        node.NodeTypeID = "errorType";
        nodes.Add(node);
    }


    protected void DepartmentTree_PopulateNodes(object sender, NineRays.WebControls.FlyTreeNodeEventArgs e)
    {
        DepartmentTreeColumnNodes(e.Node.ChildNodes, int.Parse(e.Node.Value));
    }


    /// <summary>
    /// Department nodes carry no checkbox, so only the user nodes added here can be picked.
    /// Expansion later appends sub-department nodes to the same ChildNodes collection that already
    /// holds the users, so a department's users are listed before its sub-departments.
    /// </summary>
    public void DepartmentTreeColumnNodes(NineRays.WebControls.FlyTreeNodeCollection nodes, int PostId)
    {
        DataTable dt = bllDepartment.GetList(PostId);
        DataTable dt1 = new DataTable();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            NineRays.WebControls.FlyTreeNode node = new NineRays.WebControls.FlyTreeNode();
            node.Text = dt.Rows[i]["Name"].ToString();
            node.Value = dt.Rows[i]["Id"].ToString();
            node.NavigateTarget = "InfoFrame";

            nodes.Add(node);
            dt1 = bllAdmin.GetListForDepartment(int.Parse(dt.Rows[i]["Id"].ToString()));
            for (int i2 = 0; i2 < dt1.Rows.Count; i2++)
            {
                NineRays.WebControls.FlyTreeNode node2 = new NineRays.WebControls.FlyTreeNode();
                // This makes one post lookup per user row. When a post model is found, the label
                // is the name followed by the post name in full-width brackets, e.g. post
                // "Manager" adds "（Manager）". Otherwise the bare name is used.
                modelPost = bllPost.GetModel(int.Parse(dt1.Rows[i2]["PostId"].ToString()));
                if (modelPost != null)
                    node2.Text = dt1.Rows[i2]["TrueName"].ToString() + "（" + modelPost.Name + "）";
                else
                    node2.Text = dt1.Rows[i2]["TrueName"].ToString();
                // The value sent back as an id is AdminId, so the "_Id" field receives user ids
                // rather than department ids.
                node2.Value = dt1.Rows[i2]["AdminId"].ToString();
                node2.NavigateTarget = "InfoFrame";
                node2.IsCheckbox = true;
                node.ChildNodes.Add(node2);
            }
            try
            {
                // The sub-department count decides the expand marker. A department with users but
                // no sub-departments shows its users without any on-demand load.
                node.PopulateNodesOnDemand = bllDepartment.GetList(int.Parse(dt.Rows[i]["Id"].ToString())).Rows.Count > 0;
            }
            catch (Exception ex)
            {
                AddExceptionNode(node.ChildNodes, ex);
            }
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        System.Text.StringBuilder _sb = new System.Text.StringBuilder();
        GetCheckedNode(DepartmentTree.Nodes, sb, _sb);
        // Ids and labels are appended in pairs, so trimming both when the id list ends with a
        // comma keeps them aligned. With nothing checked, both stay empty.
        if (sb.ToString().EndsWith(","))
        {
            sb.Remove(sb.Length - 1, 1);
            _sb.Remove(_sb.Length - 1, 1);
        }


        string controlId = HttpUtility.JavaScriptStringEncode(ControlId);
        // Unlike the department picker, this sets the fields directly on window.parent and closes
        // the dialog through frameElement.api.close().
        Response.Write("<script>window.parent.ObriLin_$('" + controlId + "').value='" + HttpUtility.JavaScriptStringEncode(_sb.ToString()) + "';window.parent.ObriLin_$('" + controlId + "_Id').value='" + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "';frameElement.api.close();</script>");
    }


    private void GetCheckedNode(NineRays.WebControls.FlyTreeNodeCollection tnc, System.Text.StringBuilder sb, System.Text.StringBuilder _sb)
    {
        foreach (NineRays.WebControls.FlyTreeNode tn in tnc)
        {
            if (tn.Checked)
            {
                sb.Append(tn.Value + ",");
                _sb.Append(tn.Text + ",");
            }
            GetCheckedNode(tn.ChildNodes, sb, _sb);
        }
    }

}

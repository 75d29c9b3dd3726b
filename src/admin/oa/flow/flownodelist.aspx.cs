/*
 * Lists the nodes of one OA flow, chosen by the FlowId query value, for an admin holding the Flow
 * OA permission. Each repeater row gets its delete button and edit link set during data binding,
 * and the delete command removes the node and rebinds the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_oa_flow_flownodelist : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.OA.BLL.B_FlowNode bllFlowNode = new D.OA.BLL.B_FlowNode();
    D.OA.BLL.B_Flow bllFlow = new D.OA.BLL.B_Flow();
    D.OA.Model.M_Flow modelFlow = new D.OA.Model.M_Flow();
    int FlowId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("Flow");
        if (!string.IsNullOrEmpty(Request.QueryString["FlowId"]))
        {
            try { FlowId = int.Parse(Request.QueryString["FlowId"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
            modelFlow = bllFlow.GetModel(FlowId);
            // The flow name is shown in brackets as the list heading; a missing or non-numeric
            // FlowId leaves FlowId at 0.
            Literal1.Text = "[" + modelFlow.Name + "]";
            BindFlowNode();
        }
    }
    void BindFlowNode()
    {
        DataTable dt = new DataTable();
        dt = bllFlowNode.GetList(FlowId);
        RepFlowNode.DataSource = dt;
        RepFlowNode.DataBind();
    }
    /// <summary>
    /// Turns the bound NodeType text into an int for NodeTypeString, so text that is not a number
    /// throws FormatException.
    /// </summary>
    public string GetNodeType(string nodetype)
    {
        return bllFlowNode.NodeTypeString(int.Parse(nodetype));
    }
    protected void RepFlowNode_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int NodeId = Convert.ToInt32(e.CommandArgument);
            bllFlowNode.Delete(NodeId);
        }
        // The list is rebound after every command, so a deleted node disappears from the page at
        // once.
        BindFlowNode();
    }
    protected void RepFlowNode_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // Nodes of type 1 or 2 cannot be deleted or edited here: the delete button is disabled
            // and the edit link becomes disabled plain text, while every other node links to
            // setflownode.aspx with its FlowId and NodeId.
            if (dr["NodeType"].ToString() == "1" || dr["NodeType"].ToString() == "2")
            {
                ((LinkButton)e.Item.FindControl("lnkDelete")).Enabled = false;
                ((Literal)e.Item.FindControl("Literal2")).Text = "<span disabled=\"disabled\">修改</span>";
            }
            else
            {
                ((LinkButton)e.Item.FindControl("lnkDelete")).Enabled = true;
                ((Literal)e.Item.FindControl("Literal2")).Text = "<a href='setflownode.aspx?FlowId=" + FlowId + "&NodeId=" + dr["NodeId"].ToString() + "'>修改</a>";
            }
        }
    }
}

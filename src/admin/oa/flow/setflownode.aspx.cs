/*
 * Adds or edits one node of an OA flow. FlowId and NodeId come from the query string; NodeId 0
 * means a new node, and any other value loads that node into the form. For type 4 nodes the page
 * keeps a list of conditions in the RepField repeater, each holding a field, a DropWhere value, a
 * value and a target node. The add-row and delete-row handlers rebuild that list from the current
 * controls and rebind it, and saving packs it into the node's Content string.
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

public partial class admin_oa_flow_setflownode : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.OA.BLL.B_FlowNode bllFlowNode = new D.OA.BLL.B_FlowNode();
    D.OA.Model.M_FlowNode modelFlowNode = new D.OA.Model.M_FlowNode();
    D.OA.BLL.B_Flow bllFlow = new D.OA.BLL.B_Flow();
    D.OA.Model.M_Flow modelFlow = new D.OA.Model.M_Flow();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    int FlowId;
    int NodeId;
    /// <summary>
    /// Filled in Page_Load and read by RepField_ItemDataBound for every condition row.
    /// </summary>
    DataTable dtField;
    DataTable dtNode;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("Flow");
        if (!string.IsNullOrEmpty(Request.QueryString["FlowId"]))
        {
            try { FlowId = int.Parse(Request.QueryString["FlowId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["NodeId"]))
        {
            try { NodeId = int.Parse(Request.QueryString["NodeId"]); }
            catch { }
        }
        // These lookups also run on postbacks, because the button handlers rebind RepField and
        // RepField_ItemDataBound reads dtField and dtNode on each rebind.
        modelFlow = bllFlow.GetModel(FlowId);
        modelInfoModel = bllInfoModel.GetModel(modelFlow.ModelId);
        dtField = bllField.GetList(modelInfoModel.TableName);
        dtNode = bllFlowNode.GetNodeNot4(FlowId);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
            if (NodeId != 0) GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Checks the step number in txtOrderId before it is parsed below.
        Exists();
        modelFlowNode.FlowId = FlowId;
        modelFlowNode.Name = txtName.Text;
        modelFlowNode.NodeType = int.Parse(RadioNodeType.SelectedValue);
        modelFlowNode.AuditingMode = int.Parse(DropAuditingMode.SelectedValue);
        modelFlowNode.UserPowerId = txtUserPower_Id.Text;
        modelFlowNode.UserPower = txtUserPower.Text;
        modelFlowNode.OrderId = int.Parse(txtOrderId.Text.Trim());
        modelFlowNode.AddTime = System.DateTime.Now;
        modelFlowNode.UpdateTime = System.DateTime.Now;

        StringBuilder strSql = new StringBuilder();
        if (RepField.Items.Count > 0)
        {
            for (int i = 0; i < RepField.Items.Count; i++)
            {
                // A value holding "," or "|" is refused, because those characters separate the
                // conditions and their parts inside Content.
                if (((TextBox)RepField.Items[i].FindControl("txtValue")).Text.IndexOfAny(new char[] { ',', '|' }) >= 0) D.Common.Function.AdminMsg(0, "<li>条件值不能包含“,”或“|”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                // Each condition is written as field|DropWhere value|value|target node plus a
                // comma, so two rows give e.g. "Title|1|abc|5,Author|2|x|7," before the trailing
                // comma is removed.
                strSql.Append(((DropDownList)RepField.Items[i].FindControl("DropField")).SelectedValue + "|" + ((DropDownList)RepField.Items[i].FindControl("DropWhere")).SelectedValue + "|" + ((TextBox)RepField.Items[i].FindControl("txtValue")).Text + "|" + ((DropDownList)RepField.Items[i].FindControl("DropNode")).SelectedValue + ",");
            }
        }
        // Removing the last comma keeps GetShow's Split(',') from producing an empty final entry;
        // with no rows, Content stays empty.
        if (strSql.ToString().EndsWith(",")) strSql.Remove(strSql.Length - 1, 1);
        modelFlowNode.Content = strSql.ToString();
        // A new node gets its id from Add, and that id goes into the edit-node link of the
        // message.
        if (NodeId == 0)
        {
            NodeId = bllFlowNode.Add(modelFlowNode);
            D.Common.Function.AdminMsg(1, "<li>成功添加节点信息</li><li><a href='oa/flow/flownodelist.aspx?FlowId=" + FlowId + "'>返回节点列表</a> <a href='oa/flow/setflownode.aspx?FlowId=" + FlowId + "&NodeId=" + NodeId + "'>修改节点</a> <a href='oa/flow/setflownode.aspx?FlowId=" + FlowId + "'>继续添加</a></li>");
        }
        else
        {
            modelFlowNode.NodeId = NodeId;
            bllFlowNode.Update(modelFlowNode);
            D.Common.Function.AdminMsg(1, "<li>成功修改节点信息</li><li><a href='oa/flow/flownodelist.aspx?FlowId=" + FlowId + "'>返回节点列表</a> <a href='oa/flow/setflownode.aspx?FlowId=" + FlowId + "&NodeId=" + NodeId + "'>修改节点</a> <a href='oa/flow/setflownode.aspx?FlowId=" + FlowId + "'>继续添加</a></li>");
        }
    }

    void Exists()
    {
        // The step must be non-empty, numeric and pass the range test, which accepts only 0 to
        // 9998, because -1 and 9999 both fail it.
        if (txtOrderId.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>流程步骤不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!D.Common.Function.CheckNumber(txtOrderId.Text.Trim())) D.Common.Function.AdminMsg(0, "<li>流程步骤必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (int.Parse(txtOrderId.Text.Trim()) <= -1 || int.Parse(txtOrderId.Text.Trim()) >= 9999) D.Common.Function.AdminMsg(0, "<li>流程步骤必须在-1到9999之间</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    void GetShow()
    {
        // Runs only on first load with a nonzero NodeId and fills the form from the stored node.
        modelFlowNode = bllFlowNode.GetModel(NodeId);
        txtName.Text = modelFlowNode.Name;
        RadioNodeType.SelectedValue = modelFlowNode.NodeType.ToString();
        txtOrderId.Text = modelFlowNode.OrderId.ToString();
        DropAuditingMode.SelectedValue = modelFlowNode.AuditingMode.ToString();
        txtUserPower_Id.Text = modelFlowNode.UserPowerId;
        txtUserPower.Text = modelFlowNode.UserPower;
        // Type 3 shows Div3, and type 4 shows Div4 with the saved conditions; any other type
        // leaves both divs as the markup sets them.
        switch (modelFlowNode.NodeType)
        {
            case 3:
                Div3.Style.Value = "";
                Div4.Style.Value = "display:none";
                break;
            case 4:
                Div3.Style.Value = "display:none";
                Div4.Style.Value = "";
                if (modelFlowNode.Content.Length > 0)
                {
                    string[] strField = modelFlowNode.Content.Split(',');
                    string[] strFieldValue = null;
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
                    dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
                    dt.Columns.Add(new DataColumn("NodeId", typeof(string)));
                    dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
                    dt.Columns.Add(new DataColumn("Where", typeof(string)));
                    DataRow dr = null;
                    // i walks the Content entries and o numbers the rows from 1. The parts are
                    // read in the order Button1_Click writes them (0 field, 1 DropWhere value, 2
                    // value, 3 target node), so "Title|1|abc|5" becomes FieldName Title, Where 1,
                    // FieldValue abc, NodeId 5, OrderId 1.
                    for (int i = 0, o = 1; i < strField.Length; i++, o++)
                    {
                        strFieldValue = strField[i].Split('|');
                        dr = dt.NewRow();
                        dr[0] = strFieldValue[0];
                        dr[1] = strFieldValue[2];
                        dr[2] = strFieldValue[3];
                        dr[3] = o;
                        dr[4] = strFieldValue[1];
                        dt.Rows.Add(dr);
                    }
                    BindField(dt);
                }
                break;
        }
    }


    /// <summary>
    /// Adds a condition row. The current rows are first copied from their controls into a new
    /// table, because rebinding RepField would otherwise drop what the user typed, and then a blank
    /// row is appended.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        Div3.Style.Value = "display:none";
        Div4.Style.Value = "";
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("NodeId", typeof(string)));
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("Where", typeof(string)));
        DataRow dr = null;
        if (RepField.Items.Count > 0)
        {
            for (int i = 0, o = 1; i < RepField.Items.Count; i++, o++)
            {
                dr = dt.NewRow();
                dr[0] = ((DropDownList)RepField.Items[i].FindControl("DropField")).SelectedValue;
                dr[1] = ((TextBox)RepField.Items[i].FindControl("txtValue")).Text.Trim();
                dr[2] = ((DropDownList)RepField.Items[i].FindControl("DropNode")).SelectedValue;
                dr[3] = o;
                dr[4] = ((DropDownList)RepField.Items[i].FindControl("DropWhere")).SelectedValue;
                dt.Rows.Add(dr);
            }
        }
        // The new row starts with field "0", an empty value, target node "0", DropWhere "1" and
        // the next number, e.g. 3 when two rows already exist.
        dr = dt.NewRow();
        dr[0] = "0";
        dr[1] = "";
        dr[2] = "0";
        dr[3] = RepField.Items.Count + 1;
        dr[4] = "1";
        dt.Rows.Add(dr);
        BindField(dt);
    }
    void BindField(DataTable dt)
    {
        RepField.DataSource = dt;
        RepField.DataBind();
    }
    /// <summary>
    /// Fills each row's drop-downs: DropField gets the table's fields (Alias shown, Name as value)
    /// and DropNode gets dtNode. The row's stored FieldName and NodeId are then selected.
    /// </summary>
    protected void RepField_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            for (int i = 0; i < dtField.Rows.Count; i++)
                ((DropDownList)e.Item.FindControl("DropField")).Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
            ((DropDownList)e.Item.FindControl("DropField")).SelectedValue = dr["FieldName"].ToString();
            for (int i = 0; i < dtNode.Rows.Count; i++)
                ((DropDownList)e.Item.FindControl("DropNode")).Items.Add(new ListItem(dtNode.Rows[i]["Name"].ToString(), dtNode.Rows[i]["NodeId"].ToString()));
            ((DropDownList)e.Item.FindControl("DropNode")).SelectedValue = dr["NodeId"].ToString();
        }
    }
    /// <summary>
    /// Deletes one condition row by rebuilding the table from the current controls, leaving out the
    /// row whose LitOrder text equals the command argument.
    /// </summary>
    protected void RepField_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int OrderId = Convert.ToInt32(e.CommandArgument);
        if (e.CommandName.ToLower() == "delete")
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
            dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
            dt.Columns.Add(new DataColumn("NodeId", typeof(string)));
            dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
            dt.Columns.Add(new DataColumn("Where", typeof(string)));
            DataRow dr = null;
            if (RepField.Items.Count > 0)
            {
                for (int i = 0, o = 1; i < RepField.Items.Count; i++, o++)
                {
                    if (((Literal)RepField.Items[i].FindControl("LitOrder")).Text != OrderId.ToString())
                    {
                        dr = dt.NewRow();
                        dr[0] = ((DropDownList)RepField.Items[i].FindControl("DropField")).SelectedValue;
                        dr[1] = ((TextBox)RepField.Items[i].FindControl("txtValue")).Text.Trim();
                        dr[2] = ((DropDownList)RepField.Items[i].FindControl("DropNode")).SelectedValue;
                        // o counts every item, skipped ones included, so deleting row 2 of three
                        // leaves rows numbered 1 and 3 until the next rebuild renumbers them.
                        dr[3] = o;
                        dr[4] = ((DropDownList)RepField.Items[i].FindControl("DropWhere")).SelectedValue;
                        dt.Rows.Add(dr);
                    }
                }
            }
            BindField(dt);
        }
    }
}

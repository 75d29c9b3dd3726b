/*
 * Shows one workflow item, identified by FlowId and InfoId, with its processing log, and lets the
 * logged-in admin record a new handling entry. The workflow model and admin model are loaded on
 * every request, including postbacks. Button1_Click reads both when it fills the new log record.
 * The display fields and log list are filled only on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.OA.BLL;
using D.OA.Model;

public partial class admin_oa_flow_workdoing : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();

    B_WorkFlow bllWorkFlow = new B_WorkFlow();
    M_WorkFlow modelWorkFlow = new M_WorkFlow();

    B_WorkFlowLog bllWorkFlowLog = new B_WorkFlowLog();
    M_WorkFlowLog modelWorkFlowLog = new M_WorkFlowLog();

    /// <summary>
    /// FlowId and InfoId together select the workflow. Each stays 0 when its query value is missing
    /// or not an integer.
    /// </summary>
    int FlowId;
    int InfoId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["FlowId"]))
        {
            try
            {
                FlowId = int.Parse(Request.QueryString["FlowId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try
            {
                InfoId = int.Parse(Request.QueryString["InfoId"]);
            }
            catch
            {
            }
        }

        // This runs outside the IsPostBack check so modelWorkFlow is populated when Button1_Click
        // copies its ids and node name.
        modelWorkFlow = bllWorkFlow.GetModel(FlowId, InfoId);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            LitWorkName.Text = modelWorkFlow.Name;
            LitNodeName.Text = modelWorkFlow.NodeName;
            LitApplyUser.Text = modelWorkFlow.ApplyUser;
            LitApplyTime.Text = modelWorkFlow.ApplyTime.ToString();
            LitShowInfo.Text = bllWorkFlow.GetShowInfo(modelWorkFlow);
            BindWorkFlowLog();
        }
    }

    private void BindWorkFlowLog()
    {
        // The log is listed by the FlowId and InfoId of the loaded model rather than the raw query
        // values.
        RepWorkFlowLog.DataSource = bllWorkFlowLog.GetList(modelWorkFlow.FlowId, modelWorkFlow.InfoId);
        RepWorkFlowLog.DataBind();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The new entry is tied to the workflow's current node. The type id comes from the radio
        // button's value and the type text from its label.
        modelWorkFlowLog.FlowId = modelWorkFlow.FlowId;
        modelWorkFlowLog.InfoId = modelWorkFlow.InfoId;
        modelWorkFlowLog.NodeId = modelWorkFlow.NodeId;
        modelWorkFlowLog.NodeName = modelWorkFlow.NodeName;
        modelWorkFlowLog.Content = txtContent.Text;
        modelWorkFlowLog.TypeId = int.Parse(RadioType.SelectedValue);
        modelWorkFlowLog.TypeValue = RadioType.SelectedItem.Text;
        modelWorkFlowLog.AdminId = modelAdmin.AdminId;
        modelWorkFlowLog.TrueName = modelAdmin.TrueName;
        modelWorkFlowLog.AddTime = DateTime.Now;
        bllWorkFlowLog.Add(modelWorkFlowLog);
        Function.AdminMsg(Tips.Success, "<li>成功办理该信息</li><li><a href='oa/flow/nowworkflow.aspx'>返回待办工作列表</a></li>");
    }
}

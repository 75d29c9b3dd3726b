/*
 * Shows one workflow instance without its log, and only after checks on the underlying info row.
 * Page_Load parses FlowId and InfoId and loads the flow, its info model and the row from that
 * model's table. The row's Status must equal "9999" and the admin must have read access. Only then
 * is the workflow record loaded and, on the first request, the literals for name, node, applicant,
 * apply time and display text filled.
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
using D.Common;
using D.OA.BLL;
using D.OA.Model;

public partial class admin_oa_flow_showworkflow2 : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_WorkFlow bllWorkFlow = new B_WorkFlow();
    M_WorkFlow modelWorkFlow = new M_WorkFlow();
    B_WorkFlowLog bllWorkFlowLog = new B_WorkFlowLog();
    M_WorkFlowLog modelWorkFlowLog = new M_WorkFlowLog();
    B_Flow bllFlow = new B_Flow();
    M_Flow modelFlow = new M_Flow();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Info bllInfo = new B_Info();
    B_Create bllCreate = new B_Create();

    private int FlowId;
    private int InfoId;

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
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try
            {
                InfoId = int.Parse(Request.QueryString["InfoId"]);
            }
            catch { }
        }

        modelFlow = bllFlow.GetModel(FlowId);
        if (modelFlow == null)
            Function.AdminMsg(Function.alertType.红色叉, "<li>该信息流程不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        modelInfoModel = bllInfoModel.GetModel(modelFlow.ModelId);
        DataRow drInfo = bllInfo.GetInfo(modelInfoModel.TableName, "Id", InfoId);
        // Status is compared as text, so only the exact string "9999" passes.
        if (drInfo["Status"].ToString() != "9999")
            Function.AdminMsg(Function.alertType.红色叉, "<li>该信息目前还不能够浏览</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        //权限验证
        bool isRead = false;
        //检查录入时所填写的查看权限
        if (drInfo["AdminId"].ToString() == modelAdmin.AdminId.ToString())
            isRead = true;
        // Access is tested in order: the row's AdminId equals the admin's id, else the admin's
        // DepartmentId is in ShowDepartment, else the admin's id is in ShowAdmin. Each column is
        // read only when CheckColumn returns true for it.
        if (!isRead && bllCreate.CheckColumn(drInfo, "ShowDepartment") && drInfo["ShowDepartment"].ToString().IndexOf("," + modelAdmin.DepartmentId + ",") != -1)
            isRead = true;
        // Ids are matched with commas on both sides, so admin 7 matches ",3,7,12," but not ",17,",
        // and a list without leading and trailing commas misses its first and last entries.
        if (!isRead && bllCreate.CheckColumn(drInfo, "ShowAdmin") && drInfo["ShowAdmin"].ToString().IndexOf("," + modelAdmin.AdminId + ",") != -1)
            isRead = true;

        // The error message is sent when none of the three tests granted access.
        if (!isRead)
            Function.AdminMsg(Function.alertType.红色叉, "<li>无浏览信息权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        
        // The workflow record is loaded only after the status and access checks.
        modelWorkFlow = bllWorkFlow.GetModel(FlowId, InfoId);

        if (!Page.IsPostBack)
        {
            //初始化样式
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            //绑定工作流
            LitWorkName.Text = modelWorkFlow.Name;
            LitNodeName.Text = modelWorkFlow.NodeName;
            LitApplyUser.Text = modelWorkFlow.ApplyUser;
            LitApplyTime.Text = modelWorkFlow.ApplyTime.ToString();
            LitShowInfo.Text = bllWorkFlow.GetShowInfo(modelWorkFlow);
        }
    }
}

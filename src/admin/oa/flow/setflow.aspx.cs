/*
 * Creates or edits a flow definition that is tied to an info model and to an input page of that
 * model. Page_Load requires the OA "Flow" permission and reads FlowId. On the first request it
 * fills the model list and, when FlowId is nonzero, loads the saved flow into the form. Choosing
 * another model refills the input-page list for that model's table. Button1_Click validates the
 * form, then adds a new flow when FlowId is 0 and updates the existing one otherwise, and reports
 * links to the follow-up pages.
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

public partial class admin_oa_flow_setflow :System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Flow bllFlow = new B_Flow();
    M_Flow modelFlow = new M_Flow();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();

    private int FlowId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("Flow");

        if (!string.IsNullOrEmpty(Request.QueryString["FlowId"]))
        {
            try
            {
                // A non-numeric FlowId leaves it at 0, so the page then acts as a create form.
                FlowId = int.Parse(Request.QueryString["FlowId"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            //初始化样式
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            //绑定模型
            BindModel();
            if (FlowId != 0)
                GetShow();
        }
    }

    private void BindModel()
    {
        DataTable dt = new DataTable();
        dt = bllInfoModel.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Only models whose ModelType is "4" are offered, shown by ModelName with ModelId as
            // the value.
            if (dt.Rows[i]["ModelType"].ToString() == "4")
                DropModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists sends an error message for an empty name, or for the "0" placeholder in either
        // drop-down list.
        Exists();
        modelFlow.Name = txtName.Text.Trim();
        // int.Parse throws if the selected value is not numeric.
        modelFlow.ModelId = int.Parse(DropModel.SelectedValue);
        modelFlow.Content = txtContent.Text;
        modelFlow.AddTime = DateTime.Now;
        modelFlow.UpdateTime = DateTime.Now;
        modelFlow.InsertWebId = int.Parse(DropInsertWeb.SelectedValue);
        modelFlow.IsWorkUser = int.Parse(IsWorkUser.SelectedValue);
        
        if (FlowId == 0)
        {
            // Add's return value becomes FlowId, so the edit and node links in the message point
            // at the new flow.
            FlowId = bllFlow.Add(modelFlow);
            Function.AdminMsg(Function.alertType.绿色对, "<li>成功创建流程</li><li><a href='oa/flow/flowlist.aspx'>返回流程列表</a> <a href='oa/flow/setflow.aspx?FlowId=" + FlowId + "'>修改流程</a> <a href='oa/flow/setflow.aspx'>继续创建</a> <a href='oa/flow/setflownode.aspx?FlowId=" + FlowId + "'>创建节点</a></li>");
        }
        else
        {
            // Setting FlowId on the model tells Update which existing flow row to change.
            modelFlow.FlowId = FlowId;
            bllFlow.Update(modelFlow);
            Function.AdminMsg(Function.alertType.绿色对, "<li>成功修改流程</li><li><a href='oa/flow/flowlist.aspx'>返回流程列表</a> <a href='oa/flow/setflow.aspx?FlowId=" + FlowId + "'>修改流程</a> <a href='oa/flow/setflow.aspx'>继续创建</a> <a href='oa/flow/setflownode.aspx?FlowId=" + FlowId + "'>创建节点</a></li>");
        }
    }
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(Function.alertType.红色叉, "<li>流程名称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (DropModel.SelectedValue == "0")
            Function.AdminMsg(Function.alertType.红色叉, "<li>请选择模型</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (DropInsertWeb.SelectedValue == "0")
            Function.AdminMsg(Function.alertType.红色叉, "<li>请选择录入界面</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    private void GetShow()
    {
        modelFlow = bllFlow.GetModel(FlowId);
        txtName.Text = modelFlow.Name;
        txtContent.Text = modelFlow.Content;
        DropModel.SelectedValue = modelFlow.ModelId.ToString();
        IsWorkUser.SelectedValue = modelFlow.IsWorkUser.ToString();
        // The input-page list is filled for the saved model before the saved input page is
        // selected, so that value can be found among the items.
        BindInsertWeb(modelFlow.ModelId);
        DropInsertWeb.SelectedValue = modelFlow.InsertWebId.ToString();
    }

    protected void DropModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Clearing the list and re-adding the "0" placeholder drops the input pages of the
        // previously chosen model; "0" is the value that Exists rejects.
        DropInsertWeb.Items.Clear();
        DropInsertWeb.Items.Add(new ListItem("请选择","0"));
        if (DropModel.SelectedValue != "0")
            BindInsertWeb(int.Parse(DropModel.SelectedValue));
    }
    private void BindInsertWeb(int ModelId)
    {
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        DataTable dt = new DataTable();
        // Input pages are looked up by the model's table name, not by its id, so the model has to
        // be loaded first.
        dt = bllInsertWeb.GetListTableName(modelInfoModel.TableName);
        for (int i = 0; i < dt.Rows.Count; i++)
            DropInsertWeb.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
    }
}

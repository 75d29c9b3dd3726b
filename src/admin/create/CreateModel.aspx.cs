/*
 * Lets an admin regenerate pages for selected information models. Page load lists only the models
 * flagged for generation. When ServerThread is 1, the click handler stores the chosen model ids in
 * static B_Create fields and redirects to Create.aspx. Otherwise it builds each model page here
 * with progress reporting and then ends the response.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class admin_create_CreateModel : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //检查用户登录
        bllAdmin.CheckIsLogin("CreateModel");
        // Read on every request because the click handler needs ServerThread on postback.
        modelSite = bllSite.GetModel();//传递网站配置信息到模式页
        if (!this.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataTable CatalogTable = new DataTable();
            CatalogTable = bllInfoModel.GetList();//取得模型表列表
            if (CatalogTable.Rows.Count > 0)
            {
                for (int i = 0; i < CatalogTable.Rows.Count; i++)
                {
                    // IsCreate is accepted as "1" or as "true" in any case, so both numeric and
                    // boolean column values are handled.
                    if (CatalogTable.Rows[i]["IsCreate"].ToString() == "1" || CatalogTable.Rows[i]["IsCreate"].ToString().ToLower() == "true")
                    {
                        // The item value is the ModelId, parsed back to int in the click handler.
                        ModelListBox.Items.Add(new ListItem(CatalogTable.Rows[i]["ModelName"].ToString(), CatalogTable.Rows[i]["ModelId"].ToString()));      
                    }
                }
            }
        }
    }
    /// <summary>
    /// 生成模型页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        // OpenMobile is static and shared, so it is reset on each click before the radio choice
        // sets it.
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
            D.BLL.B_Create.OpenMobile = true;
        #region 生成单线程
        if (modelSite.ServerThread == 1)
        {
            // Refuses to start while the shared IsExecute flag marks a running job.
            if (D.BLL.B_Create.IsExecute == true)
                D.Common.Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ModelListBox.Items.Count; i++)
            {
                if (ModelListBox.Items[i].Selected)
                {
                    sb.Append(ModelListBox.Items[i].Value + ",");
                }
            }
            // Each id carries a trailing comma, e.g. "2,5," becomes "2,5".
            if (sb.ToString().EndsWith(","))
                sb.Remove(sb.Length - 1, 1);

            //传递必要参数
            D.BLL.B_Create.strModelId = sb.ToString();
            D.BLL.B_Create.Tatal = -1;
            D.BLL.B_Create.CreateValue = "model";
            D.BLL.B_Create.ProgValue = 0;
            D.BLL.B_Create.IsExecute = true;
            Response.Redirect("Create.aspx");
        }
        #endregion
        #region 生成多线程
        else
        {
            //主线程
            bllCreate.beginProgress();
            //计算条数
            int totalnum = 0;
            // Selected items are counted first so percentages use the real total, e.g. 4 selected
            // give 25, 50, 75 and 100.
            for (int num = 0; num < ModelListBox.Items.Count; num++)
            {
                if (ModelListBox.Items[num].Selected)
                {
                    totalnum++;
                }
            }
            bllCreate.setTatal(totalnum);
            bllCreate.setProgress(0);
            for (int num = 0, i = 0; num < ModelListBox.Items.Count; num++)
            {
                if (ModelListBox.Items[num].Selected)
                {
                    i++;
                    int tableid = int.Parse(ModelListBox.Items[num].Value);
                    modelInfoModel = bllInfoModel.GetModel(tableid);

                    int progress = ((i * 100) / (totalnum));
                    bllCreate.CreateModelPage(tableid,  D.BLL.B_Create.OpenMobile);
                    bllCreate.setProgress(progress);
                }
            }
            // 100 is sent after the loop even when nothing was selected.
            bllCreate.setProgress(100);
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            Response.End();
        }
        #endregion
    }
}

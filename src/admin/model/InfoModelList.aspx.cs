/*
 * Lists every information model in a repeater and handles the per-row commands and a batch setting
 * for the models. Row commands carry the model id and either delete the model, format it, generate
 * an ashx file or export it. Apart from delete, each command reports success or the exception text
 * through Function.AdminMsg. Format drops and recreates the model's table, then rebuilds its
 * columns from the stored field definitions. Button1_Click serves more than one button and tells
 * them apart by the sender's ID. For every checked row it turns the IsCreate and IsCreateHtml
 * flags on or off.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_model_InfoModelList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Field bllField = new B_Field();
    B_Model bllModel = new B_Model();
    B_Create bllCreate = new B_Create();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Model");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif"; 
            InfoModelDataBind();
        }
    }

    /// <summary>
    /// 绑定模型
    /// </summary>
    private void InfoModelDataBind()
    {
        RepInfoModel.DataSource = bllInfoModel.GetList();
        RepInfoModel.DataBind();
    }

    /// <summary>
    /// 删除，格式化模型
    /// </summary>
    protected void RepInfoModel_Delete(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument is expected to hold the model id as a number; anything else throws here,
        // before the switch.
        int mid=Convert.ToInt32(e.CommandArgument);
        // Lower-casing makes the command names case-insensitive, and unknown commands do nothing.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllInfoModel.Delete(mid);
                // Rebinding only after delete removes the row from the list. The other commands
                // leave the list as it is and show a message.
                InfoModelDataBind();
                break;
            case "format":
                try
                {
                    modelInfoModel=bllInfoModel.GetModel(mid);
                    // The order matters: drop the table, create it again, then add the field
                    // columns. This restores the structure, but the rows that were in the table
                    // are not kept.
                    bllModel.DeleteTable(modelInfoModel.TableName);
                    bllModel.CreateTable(modelInfoModel.TableName);
                    bllField.CreateTableField(mid);
                    Function.AdminMsg(1,"<li>成功格式化【"+modelInfoModel.ModelName+"】</li><li><a href='model/InfoModelList.aspx'>返回模型列表</a></li>", false);
                }
                catch(Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='model/InfoModelList.aspx'>返回模型列表</a></li>");
                }
                break;
            case "ashx":
                try
                {
                    bllInfoModel.CreateASHX(mid);
                    Function.AdminMsg(1, "<li>成功生成ashx文件</li><li><a href='model/InfoModelList.aspx'>返回模型列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='model/InfoModelList.aspx'>返回模型列表</a></li>");
                }
                break;
            case "export":
                try
                {
                    // The model is loaded only to build the export path shown in the success
                    // message.
                    modelInfoModel = bllInfoModel.GetModel(mid);
                    bllInfoModel.ExportModel(mid);
                    Function.AdminMsg(1, "<li>成功导出模型</li><li>" + Param.ApplicationRootPath + "/config/model/" + modelInfoModel.TableName + ".xml</li><li><a href='model/InfoModelList.aspx'>返回模型列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='model/InfoModelList.aspx'>返回模型列表</a></li>");
                }
                break;
        }
    }

    /// <summary>
    /// 批量设置模型
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // If the list is empty, nothing is updated and no message is shown.
        if (RepInfoModel.Items.Count > 0)
        {
            for (int i = 0; i < RepInfoModel.Items.Count; i++)
            {
                // Each repeater row must contain the CheckBox1 and LitModelId controls, or the
                // cast or lookup fails.
                if (((CheckBox)RepInfoModel.Items[i].FindControl("CheckBox1")).Checked)
                {
                    int mid= int.Parse(((Literal)RepInfoModel.Items[i].FindControl("LitModelId")).Text);
                    modelInfoModel = bllInfoModel.GetModel(mid);
                    // The "Button1" ID switches both flags on; a click from any other button
                    // switches them off.
                    if (((Button)sender).ID == "Button1")
                    {
                        modelInfoModel.IsCreate = true;
                        modelInfoModel.IsCreateHtml= true;
                    }
                    else
                    {
                        modelInfoModel.IsCreate = false;
                        modelInfoModel.IsCreateHtml = false;
                    }
                    bllInfoModel.Update(modelInfoModel);
                }
            }
            // This success message appears whenever the list has rows, even if no row was checked.
            Function.AdminMsg(1,"<li>成功设置选中内容模型</li><li><a href='model/InfoModelList.aspx'>返回录入界面列表</a></li>");
        }
    }
}

/*
 * Lists every form from B_Form.GetAll in a repeater and handles two row commands on it. "delete"
 * removes the form record, its field records and its table. "format" drops and recreates the
 * form's table and its columns, then reports success or the exception message through
 * Function.AdminMsg. The repeater is rebound after each command so it shows the current set of
 * forms.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.BLL;
using D.Model;
using D.Common;

public class admin_form_FormList : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Repeater RepForm;
    protected HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    private D.Model.M_Form modelForm = new D.Model.M_Form();

    protected void Page_Load(object sender, EventArgs e)
    {

        // The login check runs on every request, postbacks included, before any data is read.
        bllAdmin.CheckIsLogin("Form");

        if (!Page.IsPostBack)
        {
            // The skin stylesheet path is built from the current CSS name; a name "blue" gives
            // "../css/skin/blue/css.css".
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            FormDataBind();
        }
    } 

    private void FormDataBind()
    {
        RepForm.DataSource = bllForm.GetAll();
        RepForm.DataBind();
    }

    protected void RepForm_Delete(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold the numeric FormId, or Convert.ToInt32 throws; the command
        // name is matched case-insensitively through ToLower.
        int FormId = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                // The model is loaded before Delete so its TableName is still known when the field
                // records and the table are removed.
                modelForm = bllForm.GetModel(FormId);
                bllForm.Delete(FormId);
                bllField.Delete(modelForm.TableName);
                bllModel.DeleteTable(modelForm.TableName);
                break;
            case "format":
                 
                try
                {
                    modelForm = bllForm.GetModel(FormId);
                    // The table is dropped and created again under the same name, so any rows it
                    // held are gone; B_Field.CreateTableField then re-adds its columns.
                    bllModel.DeleteTable(modelForm.TableName);
                    bllModel.CreateTable(modelForm.TableName);
                    bllField.CreateTableField(modelForm.TableName);
                    Function.AdminMsg(1, "<li>成功格式化【" + modelForm.Name + "】</li><li><a href='form/FormList.aspx'>返回表单列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='form/FormList.aspx'>返回表单列表</a></li>");
                }
                break;
        }
        // Rebinding runs for every command name, including ones neither case matches.
        FormDataBind();
    }
}

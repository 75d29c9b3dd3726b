/*
 * Edits one of three HTML snippets of a form, chosen by the TypeId query value: 1 is AdminHtml, 2
 * is UserHtml and 3 is HtmlHtml. On first load the snippet is put into txtHtml and the form's
 * field list is bound to DataList1. On submit the text goes back through the matching B_Form
 * update call. For TypeId 1 or 2, a click on Button6 also runs CreateFormAspx.Start to generate
 * the entry page. FormId and TypeId are read from the query string on every request, so the click
 * handler sees them too.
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

public class admin_form_FormWeb : System.Web.UI.Page
{ 
    protected HtmlLink CssName;
    protected Image P_Go;
    protected DataList DataList1;
    protected TextBox txtHtml;
    protected Button ObriLin_Submit;
    protected Button Button6;
    protected HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    private D.Model.M_Form modelForm = new D.Model.M_Form();

    private D.Garvanex.CreateFormAspx CreateFormAspx = new D.Garvanex.CreateFormAspx(); 
    /// <summary>
    /// Both stay 0 when the query value is missing or not a whole number.
    /// </summary>
    int FormId;
    int TypeId;

    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin("FormWeb");

        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
        {
            // A parse failure is swallowed and FormId stays 0, so GetModel(0) is what gets loaded
            // below.
            try
            {
                FormId = Int32.Parse(Request.QueryString["FormId"]);
            }
            catch
            {

            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["TypeId"]))
        {
            try
            {
                TypeId = Int32.Parse(Request.QueryString["TypeId"]);
            }
            catch
            {

            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            modelForm = bllForm.GetModel(FormId);
            // A TypeId other than 1, 2 or 3 leaves txtHtml empty, but the field list is still
            // bound.
            switch (TypeId)
            {
                case 1 :
                    txtHtml.Text = modelForm.AdminHtml; 
                    break;
                case 2 :
                    txtHtml.Text = modelForm.UserHtml; 
                    break; 
                case 3 :
                    txtHtml.Text = modelForm.HtmlHtml; 
                    break;
            }
            // The field list is looked up by the form's TableName, not by FormId.
            DataList1.DataSource = bllField.GetList(modelForm.TableName);
            DataList1.DataBind();
        }
    }

    /// <summary>
    /// The sender's ID decides whether the entry page is also generated; only a sender with ID
    /// "Button6" triggers it.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        string Html = txtHtml.Text;
        // For a TypeId other than 1 to 3 nothing is saved, yet the final branch still shows the
        // success message.
        switch (TypeId)
        {
            case 1 :
                bllForm.UpdateAdminHtml(Html, FormId);
                break;
            case 2 :
                bllForm.UpdateUserHtml(Html, FormId);
                break;
            case 3 :
                bllForm.UpdateHtmlHtml(Html, FormId);
                break;
        }

        // Generation is only offered for the admin (1) and user (2) snippets; the HtmlHtml snippet
        // (3) is only saved.
        if (TypeId == 1 || TypeId == 2)
        {
            if (((Button)sender).ID == "Button6")
            {
                CreateFormAspx.Start(FormId, TypeId);
                // The links carry the ids back; FormId 5 with TypeId 1 gives
                // "form/FormWeb.aspx?FormId=5&TypeId=1".
                Function.AdminMsg(1, "<li>成功更新并生成表单录入界面</li><li><a href='form/FormWebList.aspx'>返回录入界面列表</a> <a href='form/FormWeb.aspx?FormId=" + FormId + "&TypeId=" + TypeId + "'>重新修改界面</a> <a href='form/FormBrowse.aspx?FormId=" + FormId + "&TypeId=" + TypeId + "'>浏览效果</></li>");
            }
            else
            {
                Function.AdminMsg(1, "<li>成功更新表单录入界面</li><li><a href='form/FormWebList.aspx'>返回录入界面列表</a> <a href='form/FormWeb.aspx?FormId=" + FormId + "&TypeId=" + TypeId + "'>重新修改界面</a> <a href='form/FormBrowse.aspx?FormId=" + FormId + "&TypeId=" + TypeId + "'>浏览效果</></li>");
            }
        }
        else
        {
            Function.AdminMsg(1, "<li>成功更新表单录入界面</li><li><a href='form/FormWebList.aspx'>返回录入界面列表</a> <a href='form/FormWeb.aspx?FormId=" + FormId + "&TypeId=" + TypeId + "'>重新修改界面</a> <a href='form/FormBrowse.aspx?FormId=" + FormId + "&TypeId=" + TypeId + "'>浏览效果</></li>");
        }
    }
}

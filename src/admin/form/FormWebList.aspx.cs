/*
 * Lists all forms and generates their admin-side (type 1) or user-side (type 2) entry pages
 * through CreateFormAspx.Start. Generation runs either for one row through a repeater command or
 * in bulk for every checked row. While rows are bound, each one gets three links to FormWeb.aspx,
 * one per HTML snippet type. A link is disabled when the form's matching IsAuto flag is not
 * "false". Row binding casts each data item to DataRowView, so GetAll must yield a table or view.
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

public class admin_form_FormWebList : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Repeater RepForm;
    protected Button Button1;
    protected Button Button2;
    protected HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    private D.Model.M_Form modelForm = new D.Model.M_Form();

    private D.Garvanex.CreateFormAspx CreateFormAspx = new D.Garvanex.CreateFormAspx();

    protected void Page_Load(object sender, EventArgs e)
    {

        // Runs the login check under the key "FormWeb", the same key FormWeb.aspx uses.
        bllAdmin.CheckIsLogin("FormWeb");

        if (!Page.IsPostBack)
        {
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

    protected void RepForm_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument holds the FormId; command names here are matched case-sensitively,
        // unlike the ToLower match in FormList.
        int FormId = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "CreateAdmin"://生成后台录入
                try
                {
                    // Type 1 generates the admin entry page; each command catches its own
                    // exception so a failure shows its message instead of a success message.
                    CreateFormAspx.Start(FormId, 1);
                    Function.AdminMsg(1, "<li>成功生成Aspx</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
            case "CreateUser":
                try
                {
                    // Type 2 generates the user entry page, with the same catch-and-report
                    // handling.
                    CreateFormAspx.Start(FormId, 2);
                    Function.AdminMsg(1, "<li>成功生成Aspx</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
        }
        // The list is rebound for every command, matched or not.
        FormDataBind();
    }

    protected void RepForm_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no data item, so only normal and alternating
        // rows are processed.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // The cast assumes the data source yields DataRowView items.
            DataRow DR = ((DataRowView)e.Item.DataItem).Row;
            // The flag is compared as lowercase text, so a bit column read as "False" matches. Any
            // other value, including DBNull (which gives an empty string), disables the link.
            if (DR["IsAutoAdminHtml"].ToString().ToLower() == "false")
            {
                ((HyperLink)(e.Item.FindControl("HyperLink1"))).NavigateUrl = "FormWeb.aspx?FormId=" + DR["FormId"].ToString() + "&TypeId=1";
            }
            else
            {
                ((HyperLink)(e.Item.FindControl("HyperLink1"))).Enabled = false;
            }

            // Same rule for the user snippet, which opens FormWeb.aspx with TypeId 2.
            if (DR["IsAutoUserHtml"].ToString().ToLower() == "false")
            {
                ((HyperLink)(e.Item.FindControl("HyperLink2"))).NavigateUrl = "FormWeb.aspx?FormId=" + DR["FormId"].ToString() + "&TypeId=2";
            }
            else
            {
                ((HyperLink)(e.Item.FindControl("HyperLink2"))).Enabled = false;
            }

            // Same rule for the Html snippet, which opens FormWeb.aspx with TypeId 3.
            if (DR["IsAutoHtmlHtml"].ToString().ToLower() == "false")
            {
                ((HyperLink)(e.Item.FindControl("HyperLink3"))).NavigateUrl = "FormWeb.aspx?FormId=" + DR["FormId"].ToString() + "&TypeId=3";
            }
            else
            {
                ((HyperLink)(e.Item.FindControl("HyperLink3"))).Enabled = false;
            }
        }
    }

    /// <summary>
    /// Bulk admin generation reads each checked row's FormId from the text of Literal1, so the row
    /// template must fill it with a number, or int.Parse throws. Unlike the row commands, nothing
    /// here catches an exception from Start.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // With no rows at all, no message is shown.
        if (RepForm.Items.Count > 0)
        {
            for (int i = 0; i < RepForm.Items.Count; i++)
            {
                if (((CheckBox)RepForm.Items[i].FindControl("CheckBox1")).Checked)
                {
                    CreateFormAspx.Start(int.Parse(((Literal)RepForm.Items[i].FindControl("Literal1")).Text), 1);
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中内容</li><li><a href='Form/FormWebList.aspx'>表单录入界面</a></li>");
        }
    }       

    /// <summary>
    /// Same as the admin bulk handler, but it generates type 2 (user) entry pages.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepForm.Items.Count > 0)
        {
            for (int i = 0; i < RepForm.Items.Count; i++)
            {
                if (((CheckBox)RepForm.Items[i].FindControl("CheckBox1")).Checked)
                {
                    CreateFormAspx.Start(int.Parse(((Literal)RepForm.Items[i].FindControl("Literal1")).Text), 2);
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中内容</li><li><a href='Form/FormWebList.aspx'>表单录入界面</a></li>");
        }
    }
}

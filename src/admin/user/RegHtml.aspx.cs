/*
 * Admin page for editing one of three HTML templates of a user model, chosen by Type: 1 is Html, 2
 * is ExpandHtml, 3 is UserHtml. On first load it reads the model, lists the fields of its table in
 * DataList1, and puts the chosen template into txtHtml. Button5_Click saves the text through the
 * matching Update method. When the sender's ID is Button8, it also calls CreateUserRegAspx.Start.
 * A missing or non-integer ModelId or Type stays 0, and a Type outside 1 to 3 loads and saves
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_user_RegHtml : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.Garvanex.CreateUserRegAspx createaspx = new D.Garvanex.CreateUserRegAspx();
    private D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    private D.Model.M_UserModel modelUserModel = new D.Model.M_UserModel();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();

    private int ModelId;
    private int Type;
    protected void Page_Load(object sender, EventArgs e)
    {
        this.bllAdmin.CheckIsLogin("UserModel");
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                this.ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
        {
            try
            {
                this.Type = int.Parse(Request.QueryString["Type"]);
            }
            catch
            { }
        }
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
            // The model must be loaded before ModelDataBind, which uses its TableName.
            this.modelUserModel = this.bllUserModel.GetModel(this.ModelId);
            ModelDataBind();
            switch (this.Type)
            {
                case 1:
                    txtHtml.Text = this.modelUserModel.Html;
                    break;
                case 2:
                    // Button8 is hidden for Type 2 because Button5_Click has no generation case
                    // for ExpandHtml.
                    this.Button8.Visible = false;
                    txtHtml.Text = this.modelUserModel.ExpandHtml;
                    break;
                case 3:
                    txtHtml.Text = this.modelUserModel.UserHtml;
                    break;
            }
        }
    }

    private void ModelDataBind()
    {
        this.DataList1.DataSource = this.bllField.GetList(this.modelUserModel.TableName);
        this.DataList1.DataBind();
    }

    protected void Button5_Click(object sender, EventArgs e)
    {
        // The save runs for either button, before the Button8 check.
        switch (Type)
        {
            case 1:
                this.bllUserModel.UpdateHtml(txtHtml.Text, ModelId);
                break;
            case 2:
                this.bllUserModel.UpdateExpandHtml(txtHtml.Text, ModelId);
                break;
            case 3:
                this.bllUserModel.UpdateUserHtml(txtHtml.Text, ModelId);
                break;
        }
        // Type 1 maps to Start mode 1 and Type 3 to mode 2; any other Type skips generation but
        // still shows the generated message.
        if (((Button)sender).ID == "Button8")
        {
            switch (Type)
            {
                case 1:
                    this.createaspx.Start(this.ModelId, 1);
                    break;
                case 3:
                    this.createaspx.Start(this.ModelId, 2);
                    break;
            }
            D.Common.Function.AdminMsg(1, "<li>成功更新并生成注册模型界面</li><li><a href='user/RegWebList.aspx'>返回注册模型列表</a> <a href='user/reghtml.aspx?ModelId=" + this.ModelId + "&Type=" + this.Type + "'>重新修改注册界面</a></li>");
        }
        else
        {
            D.Common.Function.AdminMsg(1, "<li>成功更新注册模型界面</li><li><a href='user/RegWebList.aspx'>返回注册模型列表</a> <a href='user/reghtml.aspx?ModelId=" + this.ModelId + "&Type=" + this.Type + "'>重新修改注册界面</a></li>");
        }
    }
}

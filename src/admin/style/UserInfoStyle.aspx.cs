/*
 * Admin page that creates or edits a style (UseType -3) bound to a user model's table. Page_Load
 * reads StyleId and ParentId, leaving them 0 when missing or not numeric. On first load it fills
 * the user model radio list, which also shows the first model's fields, and the style class list.
 * It then preselects ParentId and, when StyleId is set, loads the stored style over those
 * defaults. Button5_Click saves the form with Add when StyleId is 0 and with Update otherwise.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_style_UserInfoStyle : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_UserModel bllUserModel = new B_UserModel();
    B_Field bllField = new B_Field();
    private int StyleId = 0;
    private int ParentId = 0;
    B_Style bllStyle = new B_Style();
    M_Style modelStyle = new M_Style();
    B_Class bllClass = new B_Class();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");

        if (!string.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                this.StyleId = int.Parse(Request.QueryString["StyleId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                this.ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            // The site settings are read only to show the point name in LitPoint.
            modelSiteUser = bllSiteUser.GetModel();
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            this.P_Go.ImageUrl = "../images/p_go.gif";
            LitPoint.Text = modelSiteUser.PointName;
            BindUserModel();
            this.StyleClassBind();
            // ListControl needs ParentId to match an item in StyleClass, which StyleClassBind must
            // have filled first.
            StyleClass.SelectedValue = ParentId.ToString();
            // GetShow runs last so the stored class and model replace the defaults chosen above.
            if (this.StyleId != 0)
                GetShow();
        }
    }

    private void BindUserModel()
    {
        DataTable dt = this.bllUserModel.GetAll();
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                RadioUserModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["TableName"].ToString()));
                // The first model is preselected and its fields are bound, so the field list is
                // not empty on first view.
                if (i == 0)
                {
                    RadioUserModel.Items[i].Selected = true;
                    BindField(dt.Rows[i]["TableName"].ToString());
                }
            }
        }
    }
    private void StyleClassBind()
    {
        DataTable dt = new DataTable();
        dt = this.bllClass.GetTree(0, "style");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // GetTree(0, "style") supplies the rows. The list shows name and submits id, which
            // Button5_Click parses as ClassId.
            this.StyleClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
        }
    }
    private void BindField(string TableName)
    {

        DataTable dt = this.bllField.GetList(TableName);
        this.DataList1.DataSource = dt;
        this.DataList1.DataBind();

    }
    protected void RadioUserModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Postback handler that rebinds the field list to the newly chosen model's table.
        BindField(RadioUserModel.SelectedValue);
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        // int.Parse of an empty selection throws FormatException, so a style class must be
        // selected.
        this.modelStyle.ClassId = int.Parse(this.StyleClass.SelectedValue);
        modelStyle.Html = txtHtml.Text;
        modelStyle.Name = txtName.Text;
        modelStyle.AddTime = System.DateTime.Now;
        modelStyle.UpdateTime = System.DateTime.Now;
        modelStyle.TableName = RadioUserModel.SelectedValue;
        // Marks user-info styles. The dictionary style page uses -10 instead.
        modelStyle.UseType = -3;

        if (StyleId == 0)
        {
            // Add returns the new id. Storing it in StyleId makes the "修改样式" link below open the
            // new record.
            StyleId = this.bllStyle.Add(modelStyle);
            D.Common.Function.AdminMsg(1, "<li>成功添加样式</li>" +
                                               "<li><a  href='style/StyleList.aspx'>返回样式列表</a> " +
                                               "<a  href='style/StyleList.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>返回同级列表</a></li>" +
                                               "<li><a href='style/UserInfoStyle.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/UserInfoStyle.aspx?StyleId=" + this.StyleId + "'>修改样式</li>");
        }
        else
        {
            // The record to update is named by the StyleId from the query string.
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            D.Common.Function.AdminMsg(1, "<li>成功修改样式</li>" +
                                               "<li><a  href='style/StyleList.aspx'>返回样式列表</a> " +
                                               "<a  href='style/StyleList.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>返回同级列表</a></li>" +
                                               "<li><a href='style/UserInfoStyle.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/UserInfoStyle.aspx?StyleId=" + this.StyleId + "'>修改样式</li>");
        }
    }
    private void GetShow()
    {

        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        this.StyleClass.SelectedValue = modelStyle.ClassId.ToString();
        RadioUserModel.SelectedValue = modelStyle.TableName;
        // Rebinds the field list to the stored table, replacing the first model's list bound
        // earlier.
        BindField(modelStyle.TableName);
    }
}

/*
 * Lets an admin add or edit one record made of a name, an info model, a column id, a template and
 * content. An Id in the query string selects edit mode. Page_Load fills the model dropdown before
 * GetShow runs, since GetShow selects a model by its value. On submit, Exists checks the inputs,
 * and the record is added when Id is 0 or updated under that Id otherwise.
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
using D.Common;
using D.Model;

public partial class admin_other_setlikepage : System.Web.UI.Page
{
    /// <summary>
    /// Zero means add. It stays zero when the query value is missing or cannot be parsed.
    /// </summary>
    private int Id;
    B_Admin bllAdmin = new B_Admin();
    B_LikePage bllLikePage = new B_LikePage();
    M_LikePage modelLikePage = new M_LikePage();
    B_InfoModel bllInfoModel = new B_InfoModel();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Runs before GetShow so the stored ModelId has an item to select.
            InfoModelBind();
            if (Id != 0)
            {
                GetShow();
            }
        }
    }
    private void InfoModelBind()
    {
        DataTable dt = bllInfoModel.GetList();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Exists();
        modelLikePage.Name = txtName.Text;
        // The dropdown values are model ids filled in by InfoModelBind, so this reads the chosen
        // id.
        modelLikePage.ModelId = int.Parse(DropModel.SelectedValue);
        modelLikePage.ColId = int.Parse(txtColId.Text);
        modelLikePage.Template = txtTemplate.Text;
        modelLikePage.Content = txtContent.Text;
        modelLikePage.AddTime = DateTime.Now;
        modelLikePage.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new id, which the edit link in the message points to.
            Id = bllLikePage.Add(modelLikePage);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='other/likepagelist.aspx'>返回列表</a> <a href='other/setlikepage.aspx?Id=" + Id + "'>修改信息</a> <a href='other/setlikepage.aspx'>继续添加</a></li>");
        }
        else
        {
            modelLikePage.Id = Id;
            bllLikePage.Update(modelLikePage);
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='other/likepagelist.aspx'>返回列表</a> <a href='other/setlikepage.aspx?Id=" + Id + "'>修改信息</a> <a href='other/setlikepage.aspx'>继续添加</a></li>");
        }
    }
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // A selected value of 0 is taken to mean that no model was chosen.
        if (DropModel.SelectedValue == "0")
            D.Common.Function.AdminMsg(0, "<li>请输入模型ID</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The column id must pass Function.CheckNumber, which guards the int.Parse of txtColId in
        // Button2_Click.
        if (!Function.CheckNumber(txtColId.Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>模型ID必须是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtTemplate.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请选择模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    private void GetShow()
    {
        modelLikePage = bllLikePage.GetModel(Id);
        txtName.Text = modelLikePage.Name;
        // The stored id must be among the items that InfoModelBind added for this selection to
        // take.
        DropModel.SelectedValue = modelLikePage.ModelId.ToString();
        txtColId.Text = modelLikePage.ColId.ToString();
        txtTemplate.Text = modelLikePage.Template;
        txtContent.Text = modelLikePage.Content;
    }
}

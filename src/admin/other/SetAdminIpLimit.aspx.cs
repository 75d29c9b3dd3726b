/*
 * Add-or-edit form for an admin IP limit rule, guarded by the "AdminIpLimit" login check. The Id
 * query value picks the mode. A value of 0, also the result of a missing or non-integer value,
 * means add. Any other value loads that rule into the form on the first request and updates it on
 * save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_other_SetAdminIpLimit : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_AdminIpLimit bllAdminIpLimit = new D.BLL.B_AdminIpLimit();
    D.Model.M_AdminIpLimit modelAdminIpLimit = new D.Model.M_AdminIpLimit();
    /// <summary>
    /// 0 unless the query holds an integer id.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("AdminIpLimit");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0)
                GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists sends an empty Ip to AdminMsg with a back link before the model is filled.
        Exists();
        modelAdminIpLimit.ClassId = int.Parse(DropClassId.SelectedValue);
        modelAdminIpLimit.Ip = txtIp.Text.Trim();
        modelAdminIpLimit.AddTime = DateTime.Now;
        modelAdminIpLimit.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new rule's id, which the success message uses for its edit link.
            Id = bllAdminIpLimit.Add(modelAdminIpLimit);
            D.Common.Function.AdminMsg(1, "<li>成功添加Ip限制规则</li><li><a href='other/AdminIpLimitList.aspx'>返回列表</a> <a href='other/SetAdminIpLimit.aspx'>继续添加</a> <a href='other/SetAdminIpLimit.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
        else
        {
            modelAdminIpLimit.Id = Id;
            bllAdminIpLimit.Update(modelAdminIpLimit);
            D.Common.Function.AdminMsg(1, "<li>成功修改Ip限制规则</li><li><a href='other/AdminIpLimitList.aspx'>返回列表</a> <a href='other/SetAdminIpLimit.aspx'>继续添加</a> <a href='other/SetAdminIpLimit.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
    }
    private void Exists()
    {
        if (txtIp.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入限制Ip规则</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    private void GetShow()
    {
        modelAdminIpLimit = bllAdminIpLimit.GetModel(Id);

        txtIp.Text = modelAdminIpLimit.Ip;
        // The class id is selected by its string form, so it must match one of DropClassId's item
        // values.
        DropClassId.SelectedValue = modelAdminIpLimit.ClassId.ToString();
    }
}

/*
 * Adds a tag or edits an existing one. TagId is read from the query string on every request. It
 * decides whether the form is prefilled on first load and, on submit, whether the save adds or
 * updates. Button1_Click validates through Exists, fills the model from the form and reports the
 * result with links to the list, to adding more, or to editing the saved tag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_other_SetTag : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    int TagId = 0;
    B_Tag bllTag = new B_Tag();
    M_Tag modelTag = new M_Tag();

    #region 读取数据
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Tag");
        if (!string.IsNullOrEmpty(Request.QueryString["TagId"]))
        {
            try
            {
                TagId = int.Parse(Request.QueryString["TagId"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // A TagId of 0 means add mode, and a missing or non-numeric TagId leaves it at 0.
            if (TagId != 0) GetShow();
        }
    }
    #endregion
    #region 赋值给表单
    private void GetShow()
    {
        modelTag = bllTag.GetModel(TagId);
        txtName.Text = modelTag.Name;
        txtHits.Text = modelTag.Hits.ToString();
    }
    #endregion
    #region 新增
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        // A non-numeric hit count is saved as 0.
        if (Function.CheckNumber(txtHits.Text.Trim())) modelTag.Hits = int.Parse(txtHits.Text.Trim());
        else modelTag.Hits = 0;
        modelTag.AddTime = DateTime.Now;
        modelTag.Name = txtName.Text.Trim();
        modelTag.UpdateTime = DateTime.Now;
        modelTag.LastUseTime = DateTime.Now;
        if (TagId == 0)
        {
            // The id returned by Add is used so the edit link points at the new tag.
            TagId = bllTag.Add(modelTag);
            Function.AdminMsg(1, "<li>成功添加关键字</li><li><a href='other/TagList.aspx'>返回列表</a> <a href='other/SetTag.aspx'>继续添加</a> <a href='other/SetTag.aspx?TagId=" + TagId + "'>修改信息</a></li>");
        }
        else
        {
            modelTag.TagId = TagId;
            bllTag.Update(modelTag);
            Function.AdminMsg(1, "<li>成功修改关键字</li><li><a href='other/TagList.aspx'>返回列表</a> <a href='other/SetTag.aspx'>继续添加</a> <a href='other/SetTag.aspx?TagId=" + TagId + "'>修改信息</a></li>");
        }
    }
    #endregion
    #region 效验信息
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入关键字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The duplicate-name check applies only when adding, so an edit may keep the tag's current
        // name.
        if (bllTag.Exists(txtName.Text.Trim()) && TagId == 0) Function.AdminMsg(0, "<li>关键字已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    #endregion
}

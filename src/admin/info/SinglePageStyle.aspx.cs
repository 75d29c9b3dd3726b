/*
 * Admin editor for HTML styles belonging to the "D_SinglePage" table. Page_Load checks the "Style"
 * login, reads StyleId from the query string, fills the style-category list and, when editing,
 * loads the stored style into the form. Button5_Click runs CheckExists, copies the form into
 * modelStyle, then adds when StyleId is 0 or updates otherwise. CheckExists and GetShow both
 * replace the shared modelStyle field with the stored record, so the order of calls decides which
 * values the save starts from.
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

public partial class admin_info_singlepagestyle : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modeClass = new D.Model.M_Class();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
   D.Model.M_Style modelStyle = new D.Model.M_Style();

    /// <summary>
    /// Style being edited. It stays 0 when the query value is missing or not an integer, and 0
    /// means add mode.
    /// </summary>
    private int StyleId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");
        #region 参数判断
        if ( !string.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                StyleId = int.Parse(Request.QueryString["StyleId"]);
            }
            catch
            {
            }
        }
        #endregion
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            StyleClassBind();

            // The list is bound first so that GetShow can select the stored ClassId among its
            // items.
            if (StyleId!=0)
            {
                GetShow();
            }         
        }
    }
    private void StyleClassBind()
    {
        DataTable dt = new DataTable();//创建数据表对象
        dt = bllClass.GetTree(0, "style");//调用GetTree方法
        for (int i = 0; i < dt.Rows.Count; i++)//循环数据表的行
        {
            StyleClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));//向DropDownList控件动态添加表项
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        CheckExists();
        // In edit mode CheckExists has just reloaded modelStyle from the store, so properties not
        // set below keep their stored values when Update runs.
        modelStyle.Name=txtName.Text.Trim();
        modelStyle.ClassId=int.Parse(StyleClass.SelectedValue);
        modelStyle.Html=txtHtml.Text;
        modelStyle.AddTime = DateTime.Now;
        modelStyle.UpdateTime = DateTime.Now;
        modelStyle.TableName = "D_SinglePage";
        modelStyle.UseType = -6;
        if (StyleId == 0)
        {
            // Add returns the new StyleId, which goes into the "修改样式" link of the message.
            StyleId = bllStyle.Add(modelStyle);
            // The links reuse the selected category as ParentId, so "back to same level" and "add
            // another" open under the same category.
            D.Common.Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='info/singlepagestyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='info/singlepagestyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
        else
        {
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            D.Common.Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='info/singlepagestyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='info/singlepagestyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
    }
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入样式名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        if (txtHtml.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入填写样式内容</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        // The uniqueness rule differs by mode. A new style fails if any style already has the
        // name.
        if (StyleId == 0)
        {
            if (bllStyle.GetDataRow(txtName.Text.Trim()) != null) D.Common.Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        else
        {
            modelStyle = bllStyle.GetModel(StyleId);
            // An edit fails only when the name changed and the new name is taken. Keeping "A" as
            // "A" passes, while renaming "A" to "B" when "B" exists is reported.
            if (modelStyle.Name != txtName.Text.Trim() && bllStyle.GetDataRow(txtName.Text.Trim()) != null) D.Common.Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
    }
    /// <summary>
    /// The form is filled from the stored record, and the category is matched by its ClassId text.
    /// </summary>
    private void GetShow()
    {
        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        StyleClass.SelectedValue = modelStyle.ClassId.ToString();
    }   
}

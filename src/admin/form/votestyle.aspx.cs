/*
 * Creates or edits a style stored against the D_Vote table. Page_Load reads StyleId, fills the
 * class list from the style class tree and, for an existing style, loads its fields. Button5_Click
 * calls CheckExists first, then fills modelStyle from the form and adds it or updates it. Both
 * outcomes are reported through Function.AdminMsg.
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
using System.Data.SqlClient;

public partial class admin_form_votestyle :System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    M_Class modeClass = new M_Class();
    B_Style bllStyle = new B_Style();
    M_Style modelStyle = new M_Style();
    /// <summary>
    /// 0 means a new style. It stays 0 when the query value is missing or not an integer.
    /// </summary>
    private int StyleId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");
        if (!string.IsNullOrEmpty(Request.QueryString["StyleId"]) && !(string.IsNullOrEmpty(Request.QueryString["StyleId"])))
        {
            try
            {
                StyleId = int.Parse(Request.QueryString["StyleId"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The class list must be filled before GetShow sets its SelectedValue.
            StyleClassBind();            
            if (StyleId != 0)
                GetShow();
        }
    }

    private void StyleClassBind()
    {
        System.Data.DataTable dt = new System.Data.DataTable();
        dt = bllClass.GetTree(0,"style");
        for (int i = 0; i < dt.Rows.Count; i++)
            StyleClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(),dt.Rows[i]["id"].ToString()));
    }

    private void GetShow()
    {
        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        StyleClass.SelectedValue = modelStyle.ClassId.ToString();
    }

    /// <summary>
    /// Requires a non-empty name and HTML, and a name not already in use. For an existing style,
    /// the name lookup runs only when the name has changed, so saving under its own name does not
    /// match itself.
    /// </summary>
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入样式名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        if (txtHtml.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入填写样式内容</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");

        if (StyleId == 0)
        {
            if (bllStyle.GetDataRow(txtName.Text.Trim()) != null)
                Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        else
        {
            // For an existing style, this load also makes Button5_Click edit the stored model, so
            // properties it does not set keep their stored values.
            modelStyle = bllStyle.GetModel(StyleId);
            if(modelStyle.Name != txtName.Text.Trim())
            {
               if( bllStyle.GetDataRow(txtName.Text.Trim())!=null )
                 Function.AdminMsg(0,"<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
            }
        }
    }

    protected void Button5_Click(object sender, EventArgs e)
    {
        CheckExists();
        modelStyle.Name = txtName.Text.Trim();
        modelStyle.ClassId = int.Parse(StyleClass.SelectedValue);
        modelStyle.Html = txtHtml.Text;
        modelStyle.AddTime = DateTime.Now;
        modelStyle.UpdateTime = DateTime.Now;
        // The same D_Vote table name that the vote list pages use, together with the fixed UseType
        // value, is written on both add and update.
        modelStyle.TableName = "D_Vote";
        modelStyle.UseType = -8;
        if (StyleId == 0)
        {
            // Add returns the new id, which the edit link in the message uses.
            StyleId = bllStyle.Add(modelStyle);
            Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='form/votestyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='form/votestyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
        else
        {
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='form/votestyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='form/votestyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
    }
}

/*
 * Admin page that creates or edits a style for the D_Dictionary table, stored with UseType -10.
 * Page_Load reads StyleId, fills the style class list and, when StyleId is set, loads the stored
 * name, HTML and class. Button5_Click calls CheckExists first; in edit mode that call also loads
 * the stored record into modelStyle. The form values are then written onto modelStyle and saved
 * with Add or Update.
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

public partial class admin_style_dictionarystyle : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    M_Class modeClass = new M_Class();
    private int StyleId = 0;
    B_Style bllStyle = new B_Style();
    M_Style modelStyle = new M_Style();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");

        if (!string.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                // A StyleId that is not numeric is ignored and stays 0, so the page opens in
                // create mode.
                this.StyleId = int.Parse(Request.QueryString["StyleId"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            this.P_Go.ImageUrl = "../images/p_go.gif";
            this.StyleClassBind();
            if (this.StyleId != 0)
                GetShow();
        }
    }
    private void StyleClassBind()
    {
        DataTable dt = new DataTable();
        dt = this.bllClass.GetTree(0, "style");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // The list shows the tree's name column and submits id, which is parsed into ClassId
            // on save.
            this.StyleClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        // Must run before the fields are set. In edit mode it replaces modelStyle with the stored
        // record, so M_Style fields not set below keep their stored values.
        CheckExists();
        modelStyle.Name = txtName.Text.Trim();
        modelStyle.ClassId = int.Parse(this.StyleClass.SelectedValue);
        modelStyle.Html = txtHtml.Text;
        modelStyle.AddTime = System.DateTime.Now;
        modelStyle.UpdateTime = System.DateTime.Now;
        modelStyle.TableName = "D_Dictionary";
        modelStyle.UseType = -10;
        if (StyleId == 0)
        {
            // The returned id feeds the edit link in the message below.
            StyleId = this.bllStyle.Add(modelStyle);
            D.Common.Function.AdminMsg(1, "<li>成功添加样式</li>" +
                                               "<li><a  href='style/StyleList.aspx'>返回样式列表</a> " +
                                               "<a  href='style/StyleList.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>返回同级列表</a></li>" +
                                               "<li><a href='style/dictionarystyle.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/dictionarystyle.aspx?StyleId=" + this.StyleId + "'>修改样式</li>");
        }
        else
        {
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            D.Common.Function.AdminMsg(1, "<li>成功添加样式</li>" +
                                               "<li><a  href='style/StyleList.aspx'>返回样式列表</a> " +
                                               "<a  href='style/StyleList.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>返回同级列表</a></li>" +
                                               "<li><a href='style/dictionarystyle.aspx?ParentId=" + this.StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/dictionarystyle.aspx?StyleId=" + this.StyleId + "'>修改样式</li>");
        }
    }
    private void CheckExists()
    {
        // Length is measured after trimming, so a name of only spaces is treated as empty. txtHtml
        // gets the same test.
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入样式名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        if (txtHtml.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入填写样式内容</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        if (StyleId == 0)
        {
            // A non-null row from GetDataRow means a style with this name already exists.
            if (bllStyle.GetDataRow(txtName.Text.Trim()) != null)
                D.Common.Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        else
        {
            modelStyle = bllStyle.GetModel(StyleId);
            // The lookup runs only when the name changed. Editing style A and keeping the name A
            // skips it; renaming it to an existing name B shows the message.
            if (modelStyle.Name != txtName.Text.Trim() && bllStyle.GetDataRow(txtName.Text.Trim()) != null)
                D.Common.Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
    }
    private void GetShow()
    {
        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        this.StyleClass.SelectedValue = modelStyle.ClassId.ToString();
    }
}

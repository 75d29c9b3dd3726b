/*
 * Edits one style record of use type -1 tied to the table named by TableName, creating it when
 * StyleId is 0 and updating it otherwise. Page_Load reads StyleId, TableName and ParentId from the
 * query string. On first load it lists the table's fields and fills the class drop-down from the
 * "style" class tree. For an existing style it also loads the name, HTML and class. Button5_Click
 * runs CheckExists, copies the form into modelStyle, saves it and reports through
 * Function.AdminMsg with links built from the chosen class and TableName.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

public partial class admin_style_FormInfoSytle : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    D.Model.M_Class modeClass = new D.Model.M_Class();
    protected string TableName = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");
        if (!string.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                // A missing or non-numeric StyleId leaves the field at 0, which every later step
                // treats as a new style.
                StyleId = int.Parse(Request.QueryString["StyleId"]);
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["TableName"]))
        {
            try
            {
                TableName = Request.QueryString["TableName"];
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            FieldDataBind();
            StyleClassBind();
            // Items must exist before a value is selected, so StyleClassBind runs first. For an
            // existing style, GetShow then replaces this selection with the stored ClassId.
            StyleClass.SelectedValue = ParentId.ToString();
            if (StyleId != 0) GetShow();
        }
    }
    private void FieldDataBind()
    {
        DataTable dt = new DataTable();
        dt = bllField.GetList(TableName);
        DataList1.DataSource = dt;
        DataList1.DataBind();
    }
    private void StyleClassBind()
    {
        DataTable dt = new DataTable();
        dt = bllClass.GetTree(0, "style");
        for (int i = 0; i < dt.Rows.Count; i++) StyleClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
    }
    private int StyleId;
    private int ParentId;
    B_Field bllField = new B_Field();
    B_Style bllStyle = new B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();


    protected void Button5_Click(object sender, EventArgs e)
    {
        CheckExists();
        // CheckExists may replace modelStyle with the stored record, so the form values are copied
        // only after it returns. Reversing the order would discard them.
        modelStyle.Name = txtName.Text.Trim();
        modelStyle.ClassId = int.Parse(StyleClass.SelectedValue);
        modelStyle.Html = txtHtml.Text;
        modelStyle.AddTime = System.DateTime.Now;
        modelStyle.UpdateTime = System.DateTime.Now;
        modelStyle.TableName = TableName;
        // UseType -1 is the case that StyleList.StyleUrl maps back to FormInfoSytle.aspx, so the
        // list's edit link returns to this page.
        modelStyle.UseType = -1;
        // TableName is URL-encoded for the query string, then attribute-encoded because the result
        // sits inside an href in the message HTML. For example, "a b" becomes "a+b".
        string tableNameParam = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(TableName));
        if (StyleId == 0)
        {
            // The id returned by Add is kept so the message's edit link points at the new record.
            StyleId = bllStyle.Add(modelStyle);
            Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='style/FormInfoSytle.aspx?ParentId=" + StyleClass.SelectedValue + "&TableName=" + tableNameParam + "'>继续添加同级样式</a> <a href='style/FormInfoSytle.aspx?StyleId=" + StyleId +"&TableName="+tableNameParam+ "'>修改样式</li>");
        }
        else
        {
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='style/FormInfoSytle.aspx?ParentId=" + StyleClass.SelectedValue + "&TableName=" + tableNameParam + "'>继续添加同级样式</a> <a href='style/FormInfoSytle.aspx?StyleId=" + StyleId + "&TableName=" + tableNameParam + "'>修改样式</li>");
        }
    }
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    /// <summary>
    /// Requires a non-empty name and HTML after trimming, and a unique name. For a new style, any
    /// existing row with that name fails. For an existing style, the lookup runs only when the name
    /// differs from the stored one, so saving under its own name passes.
    /// </summary>
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入样式名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        if (txtHtml.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入填写样式内容</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        if (StyleId == 0)
        {
            if (bllStyle.GetDataRow(txtName.Text.Trim()) == null)
            {
                return;
            }
            Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        else
        {
            modelStyle = bllStyle.GetModel(StyleId);
            if (modelStyle.Name != txtName.Text.Trim() && bllStyle.GetDataRow(txtName.Text.Trim()) != null) 
            {
                Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
            }
        }
    }
    B_Model bllModel = new B_Model();
    private void GetShow()
    {
        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        StyleClass.SelectedValue = modelStyle.ClassId.ToString();
    }
}

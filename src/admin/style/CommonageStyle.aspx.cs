/*
 * Admin page that adds or edits a style record that is not tied to any model table. Page_Load
 * checks the admin login, reads StyleId from the query string and fills the style class list, and
 * when StyleId is non-zero it loads the stored style into the form. On submit, Button5_Click first
 * runs CheckExists, which validates the inputs and, in edit mode, replaces modelStyle with the
 * stored record. It then saves either a new style or an update and reports the result with links
 * back to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using D.Common;

public partial class admin_style_CommonageStyle : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modeClass = new D.Model.M_Class();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    /// <summary>
    /// Shared between CheckExists and Button5_Click: in edit mode CheckExists swaps in the stored
    /// record, so the save writes the form values onto that loaded object.
    /// </summary>
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    private int StyleId = 0;
    /// <summary>
    /// Redeclares Profile with new to expose the context profile as DefaultProfile;
    /// ApplicationInstance below does the same for the running HttpApplication.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");//检查是否登录
        #region 参数判断
        if (!String.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                // A non-numeric value such as StyleId=abc makes int.Parse throw, and the empty
                // catch then leaves StyleId at 0, so the page behaves as an add.
                StyleId = int.Parse(Request.QueryString["StyleId"]);//样式id
            }
            catch { }
        }

        #endregion
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");//皮肤
            P_Go.ImageUrl = "../images/p_go.gif"; //设置样式按钮
            StyleClassBind();//样式类一

            if (StyleId != 0)//修改样式
            {
                // GetShow runs after StyleClassBind, so the stored ClassId is selected among items
                // that are already bound.
                GetShow();
            }
        }
    }

    /// <summary>
    /// 绑定样式分类
    /// </summary>
    private void StyleClassBind()
    {
        DataTable _dt = new DataTable();
        // Each tree row supplies its name as the item text and its id as the value that
        // Button5_Click later parses into ClassId.
        _dt = bllClass.GetTree(0, "style");
        for (int i = 0; i < _dt.Rows.Count; i++)
        {
            StyleClass.Items.Add(new ListItem(_dt.Rows[i]["name"].ToString(), _dt.Rows[i]["id"].ToString()));
        }
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button5_Click(object sender, EventArgs e)
    {
        CheckExists();//检查重复
        modelStyle.Name = txtName.Text.Trim();
        modelStyle.ClassId = int.Parse(StyleClass.SelectedValue);
        modelStyle.Html = txtHtml.Text;
        modelStyle.AddTime = DateTime.Now;
        modelStyle.UpdateTime = DateTime.Now;
        modelStyle.TableName = string.Empty;
        // Fixed values: this page stores an empty TableName and UseType -2, while the model-bound
        // SetStyle page takes both from its own input.
        modelStyle.UseType = -2;

        if (StyleId == 0)
        {
            // Add returns the new id, which replaces StyleId so the follow-up edit link points at
            // the record just created.
            StyleId = bllStyle.Add(modelStyle);
            Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='style/CommonageStyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/CommonageStyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
        else
        {
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            Function.AdminMsg(1, "<li>成功修改样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='style/CommonageStyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/CommonageStyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
    }
    /// <summary>
    /// 检查重复
    /// </summary>
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入样式名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        if (txtHtml.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入填写样式内容</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        // Names are compared after trimming, and when adding, any existing row with the same name
        // is reported.
        if (StyleId == 0)
        {
            if (bllStyle.GetDataRow(txtName.Text.Trim()) == null)
            {
                return;
            }
            else
            {
                Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
            }
        }
        else
        {
            // When editing, a clash only counts if the name changed: keeping "A" while editing "A"
            // passes, but renaming it to an existing "B" is reported.
            modelStyle = bllStyle.GetModel(StyleId);
            if (modelStyle.Name != txtName.Text.Trim() && bllStyle.GetDataRow(txtName.Text.Trim()) != null)
            {
                Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
            }
        }
    }
    /// <summary>
    /// 获取样式的信息
    /// </summary>
    private void GetShow()
    {
        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        StyleClass.SelectedValue = modelStyle.ClassId.ToString();
    }

}

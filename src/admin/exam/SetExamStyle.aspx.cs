/*
 * Adds or edits an exam-paper style record: the page loads the style category list into a dropdown
 * and, when a StyleId is given, fills the form from the stored style. Page_Load parses StyleId and
 * ParentId from the query string on every request, so they are set again on postback before
 * Button5_Click runs. That click decides between insert and update purely by whether StyleId is
 * zero, then shows an admin message with links back to the list and on to further edits.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using D.BLL;
using D.Model;

public partial class admin_exam_SetExamStyle : System.Web.UI.Page
{
    #region 初始化变量
    private B_Admin bllAdmin = new B_Admin();
    private B_Style bllStyle = new B_Style();//试卷样式
    private M_Style modelStyle = new M_Style();
    private B_Class bllClass = new B_Class();
    private B_SiteUser bllSiteUser = new B_SiteUser();
    private M_SiteUser modelSiteUser = new M_SiteUser();

    /// <summary>
    /// Both stay 0 when the query value is missing or not an integer, because the parse failures
    /// are swallowed; 0 means "new style" for StyleId and "no preset category" for ParentId.
    /// </summary>
    private int StyleId, ParentId;
    #endregion

    #region Load方法
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any query parsing or data binding.
        bllAdmin.CheckIsLogin("Style");
        if (!string.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                StyleId = int.Parse(Request.QueryString["StyleId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            {
            }
        }

        // Form setup only happens on the first GET; on postback the controls keep their posted
        // values, which Button5_Click then reads.
        if (!Page.IsPostBack)
        {
            modelSiteUser = bllSiteUser.GetModel();
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The site-wide point name shown on the page comes from the site user settings model.
            LitPoint.Text = modelSiteUser.PointName;
            StyleClassBind();
            // The dropdown must be filled first or there is no item to select; with ParentId 0
            // this selects whatever item has value "0", if any.
            StyleClass.SelectedValue = ParentId.ToString();
            // GetShow runs after the ParentId preselection, so when editing, the style's stored
            // ClassId overrides ParentId.
            if (this.StyleId != 0)
                GetShow();

        }
    }
    #endregion

    #region 样式分类列表
    /// <summary>
    /// GetTree(0, "style") returns rows with "name" and "id" columns, which become each item's text
    /// and value in returned order; items are appended, so calling this twice would duplicate them.
    /// </summary>
    private void StyleClassBind()
    {
        DataTable dt = new DataTable();
        dt = this.bllClass.GetTree(0, "style");
        for (int i = 0; i < dt.Rows.Count; i++)
            StyleClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
    }
    #endregion

    #region 提交设置
    protected void Button5_Click(object sender, EventArgs e)
    {
        // int.Parse throws if the selected category or use type value is not an integer.
        modelStyle.ClassId = int.Parse(this.StyleClass.SelectedValue);
        modelStyle.Html = this.txtHtml.Text;
        modelStyle.Name = this.txtName.Text;
        modelStyle.AddTime = DateTime.Now;
        modelStyle.UpdateTime = DateTime.Now;
        // Every style saved from this page is tied to the exam paper table, whatever category is
        // chosen.
        modelStyle.TableName = "D_Exam_Paper";
        modelStyle.UseType = int.Parse(this.RadUsType.SelectedValue);
        if (StyleId == 0)
        {
            // Add returns the new id, which is stored back into StyleId so the "修改样式" link below
            // points at the record just created.
            StyleId = bllStyle.Add(modelStyle);
            D.Common.Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='exam/setexamstyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='exam/setexamstyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
        else
        {
            // On update the id comes from the query string, not from a hidden field.
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            D.Common.Function.AdminMsg(1, "<li>成功修改样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='exam/setexamstyle.aspx?ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='exam/setexamstyle.aspx?StyleId=" + StyleId + "'>修改样式</li>");
        }
    }
    #endregion

    #region 信息绑定

    private void GetShow()
    {
        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        this.StyleClass.SelectedValue = modelStyle.ClassId.ToString();
        RadUsType.SelectedValue = modelStyle.UseType.ToString();
    }
    #endregion
}

/*
 * Builds an ExamClassNavigation label tag from the form and hands it to a dialog script. On first
 * load it binds Repeater4 to the exam-paper styles with UseType -5, Repeater8 to the shared
 * styles, and ColumnList to the exam class tree from root 0. Button8_Click checks the choices,
 * joins the selected class ids and writes the dialog script around the finished tag.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_label_classzhanshi : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Style bllStyle = new B_Style();
    B_Create bllCreate = new B_Create();
    M_Style modelStyle = new M_Style();
    B_ExamClass bllExamClass = new B_ExamClass();
    B_Common bllCommon = new B_Common();
    protected int ModelId;
    #region 系统常规
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            DataTable dt = bllStyle.GetModelStyle("D_Exam_Paper");
            DataView dv = new DataView(dt);
            dv.RowFilter = "UseType=-5";
            this.Repeater4.DataSource = dv;
            this.Repeater4.DataBind();
            DataView dv2 = new DataView(bllStyle.GetCommonageStyle());
            this.Repeater8.DataSource = dv2;
            this.Repeater8.DataBind();
            BindField();
        }
    }

    #region 栏目绑定
    /// <summary>
    /// 栏目绑定
    /// </summary>
    private void BindField()
    {
        // Rows are listed in the order GetClassTree returns them, each shown by CnName with its Id
        // as the value.
        DataTable dt = bllExamClass.GetClassTree(0);
        for (int i = 0; i < dt.Rows.Count; i++)
            this.ColumnList.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["Id"].ToString()));
    }

    /// <summary>
    /// 生成
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        string ColNavStyleId = txtColNavStyleId.Text;
        string isChild = CheckIsChildColumn.Checked.ToString();
        string IsMyColumn = CheckIsMyColumn.Checked.ToString();
        // A style id of "0" or an empty one raises an alert and sends the browser back to this
        // page's address.
        if (ColNavStyleId == "0" || ColNavStyleId.Length == 0) Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        string Transfer = RadTransfer.SelectedValue;
        string Ajax = ChColNavAjax.Checked.ToString();
        string Layout = RadNavigationLayout.SelectedValue;
        string Columns = txtNavigationColumn.Text;
        string ChildColumn = RadioChild.SelectedValue;
        StringBuilder ChStr = new StringBuilder();
        if (ColumnList.Items.Count > 0)
        {
            for (int i = 0; i < ColumnList.Items.Count; i++)
            {
                if (ColumnList.Items[i].Selected)
                {
                    // Selected class ids are joined with commas, so picking 3 and 7 gives "3,7,"
                    // before the trailing comma is removed.
                    ChStr.Append(ColumnList.Items[i].Value + ",");
                }
            }
        }
        if (ChStr.ToString().EndsWith(",")) ChStr.Remove(ChStr.Length - 1, 1);
        // Transfer "1" needs at least one selected class. This is checked after the trim, so an
        // empty selection has length 0.
        if (Transfer == "1" && ChStr.Length == 0) Function.AlertJsSkip("请指定栏目", Request.Url.AbsoluteUri);
        // Check-box values are written as True or False by bool.ToString, the three Div text boxes
        // are trimmed, and ParamValue is always left empty.
        string strStyle = "{$D Id=\"ExamClassNavigation\" StyleId=\"" + ColNavStyleId + "\" Transfer=\"" + Transfer + "\" IsMyColumn=\"" + IsMyColumn + "\" IsChildColumn=\"" + isChild + "\" RadioChild=\"" + ChildColumn + "\" Layout=\"" + Layout + "\" DivDirection=\"" + RadDirectionList_3.SelectedValue + "\" DivRepP=\"" + txtDivRepP3.Text.Trim() + "\" DivRepId=\"" + txtDivRepId3.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass3.Text.Trim() + "\" Columns=\"" + Columns + "\" ColumnList=\"" + ChStr.ToString() + "\" Ajax=\"" + Ajax + "\" ParamValue=\"\"/}";
        // The finished tag and the value 2 go to WinOpenLhgDialog, and its returned markup is
        // written straight into the response.
        Response.Write(bllCommon.WinOpenLhgDialog(strStyle, 2));
    }
    #endregion
}

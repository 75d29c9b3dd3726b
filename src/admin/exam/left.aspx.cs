/*
 * Backs the exam admin's left-hand page. Each load checks the exam login, reads the login model,
 * sets the stylesheet and parses an optional Id into LeftId. The first request binds every user
 * model from the store to the repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;
public partial class admin_exam_left : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    private D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    private D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    private D.BLL.B_FormInfo bllFormInfo = new D.BLL.B_FormInfo();
    /// <summary>
    /// Protected so the page markup can read it; stays 0 when Id is missing or not an integer.
    /// </summary>
    protected int LeftId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        CssName.Attributes.Add("href", "../css/exam/css.css");

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                LeftId = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        // The repeater is bound only on the first request and keeps its items through view state
        // on postback.
        if (!Page.IsPostBack)
            BindUserModel();
    }

    #region  用户资料模型
    private void BindUserModel()
    {
        DataTable dt = new DataTable();
        dt = bllUserModel.GetAll();
        RepUserModel.DataSource = dt;
        RepUserModel.DataBind();
    }
    #endregion
}

/*
 * Exam admin start page that shows version text, fixed contact details and record totals.
 * Page_Load requires an exam admin login and loads the logged-in admin. On first load only, it
 * fills the literals: one remote text is fetched with the page's own URL, its address chosen by
 * the configured data access path. UserListBind then fills the counts and the user model repeater.
 * All counts come from one shared Pager, whose tableName, Id and strOrder are reassigned before
 * each RecordCount call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;
using D.Model;
using D.Model.HtmlNodes;
using D.Exam.DAL;
using D.Exam.Model;
using D.Exam.BLL;

public partial class admin_exam_info : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Common bllCommon = new B_Common();
    M_Admin modelAdmin = new M_Admin();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_PowerGroup modelPowerGroup = new M_PowerGroup();
    ChineseAlmanac ca = new ChineseAlmanac();

    //分页存储过程
    private Pager page = new Pager();

    B_UserModel bllUserModel = new B_UserModel();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Form bllForm = new B_Form();
    B_Label bllLabel = new B_Label();

    B_Style bllStyle = new B_Style();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();

         modelAdmin = bllAdmin.GetLoginModel();
       
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");


            // The full request URL is sent as the url parameter of the remote request below.
            string webURl =Request.Url.AbsoluteUri;

            // A case-insensitive match on d.sqldal picks the SQL remote page and version label;
            // any other path gets the other pair.
            if (Param.Path.ToLower() == "d.sqldal")
            {
                // Whatever GetPage returns is placed into the literal as markup, wrapped in a red
                // font tag.
                LitNewVer.Text = "<font color='#FF3333'>" + bllCommon.GetPage("http://www.vendor.example/common/versql.aspx?url=" + webURl, System.Text.Encoding.UTF8) + "</font>";
                LitVer.Text = "ObriLin.SQL v7.0.0";
            }
            else
            {
                LitNewVer.Text = "<font color='#FF3333'>" + bllCommon.GetPage("http://www.vendor.example/common/ver.aspx?url=" + webURl, System.Text.Encoding.UTF8) + "</font>";

                LitVer.Text = "ObriLin.ACC v7.0.0";
            }



            // The remaining literals are fixed display values.
            LitDomain.Text = "<a href=\"http://www.vendor.example\" target=\"_blank\">www.vendor.example</a>";
            LiteEnName.Text = "JallabexExam";
            LitCnName.Text = "在线考试系统";
            LitWebSite.Text = "<a href=\"http://www.partner.example\" target=\"_blank\">www.partner.example</a>";
            Litqq.Text = "10000001";
            LitZiXun.Text = "10000002";
            LitQQqun.Text = "㈠.10000003 ㈡.10000004";
            LitTel.Text = "13800000000 010-00000000";
            Litemail.Text = "support@vendor.example";

            UserListBind();

        }
    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    private void UserListBind()
    {


        // The condition table built from an empty string is reused for all three counts; only the
        // table settings change between them.
        string strWhere = string.Empty;
        DataTable dt = new DataTable();
        //获得查询后的结果
        dt = page.GetWhereTable(strWhere);


        page.tableName = "D_User";
        page.Id = "UserId";
        page.strOrder = "UserId desc";

        // Counts D_User with the settings assigned just above.
        LitUserNum.Text = page.RecordCount(dt).ToString();


        DataTable dtUser = new DataTable();
        // Every user model row is bound. GetUserNum is public and takes a model id, for per-model
        // totals.
        dtUser = bllUserModel.GetAll();

        RepUser.DataSource = dtUser;
        RepUser.DataBind();


        // The same Pager is switched to D_Exam_Theme for LitShiTi, then to D_Exam_Paper, keyed on
        // ItemId, for LitShiJuan.
        page.tableName = "D_Exam_Theme";
        page.Id = "Id";
        page.strOrder = "Id desc";
        LitShiTi.Text = page.RecordCount(dt).ToString();

        page.tableName = "D_Exam_Paper";
        page.Id = "ItemId";
        page.strOrder = "ItemId desc";
        LitShiJuan.Text = page.RecordCount(dt).ToString();
    }


    /// <summary>
    /// 会员总量
    /// </summary>
    /// <param name="ModelId"></param>
    /// <returns></returns>
    public string GetUserNum(string ModelId)
    {
        // Conditions use the form Field[Type](operator)value, so ModelId "5" gives
        // ModelId[Integer](=)5.
        string strWhere = "ModelId[Integer](=)" + ModelId;
        DataTable dt = new DataTable();
        //获得查询后的结果
        dt = page.GetWhereTable(strWhere);


        // The table is set after the condition table is built, in the same order as UserListBind.
        page.tableName = "D_User";
        page.Id = "UserId";
        page.strOrder = "UserId desc";

        return page.RecordCount(dt).ToString();
    }






}

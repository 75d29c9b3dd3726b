/*
 * Builds the admin home information panel on the first load. It shows a greeting with the admin's
 * login count and group, product version text fetched from a remote page, fixed contact details,
 * and counts of users, models, forms, labels and styles. A calendar also gets an almanac tooltip
 * for every day. A single Pager instance is shared by the user total and the per-model user
 * counts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_info : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Common bllCommon = new B_Common();
    M_Admin modelAdmin = new M_Admin();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_PowerGroup modelPowerGroup = new M_PowerGroup();
    /// <summary>
    /// Used only by Calendar1_DayRender to build each day's tooltip.
    /// </summary>
    ChineseAlmanac ca = new ChineseAlmanac();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "css/skin/" + Function.GetCssName() + "/css.css");
            // The greeting is raw HTML built by concatenation, with the admin's name, login count
            // and group name placed inside it.
            LitUserInfo.Text = bllCommon.TimerStr() + ",<b>" + modelAdmin.TrueName + "</b><span style=\"padding-left:10px\">您是第[ <font color=\"#2a7aca\">" + modelAdmin.LoginNum + "</font> ]次登录</span><span style=\"padding-left:10px\">所属管理员组：[ <font color=\"#2a7aca\">" + modelAdmin.GroupName + "</font> ]";

            string Url = Request.Url.AbsoluteUri;
            // The data-access path setting is lowercased before comparing, so any casing of
            // d.sqldal picks the first branch and sets the matching version label.
            if (Param.Path.ToLower() == "d.sqldal")
            {
                // The page's own absolute URL is appended as the url query parameter of the remote
                // request, and whatever text comes back is shown inside a red font tag.
                LitNewVer.Text = "<font color='#FF3333'>" + bllCommon.GetPage("http://www.obrilin.example/common/versql.aspx?url=" + Url, System.Text.Encoding.UTF8) + "</font>";
                LitVer.Text = "ObriLin.SQL v7.1.0";
            }
            else
            {
                LitNewVer.Text = "<font color='#FF3333'>" + bllCommon.GetPage("http://www.obrilin.example/common/ver.aspx?url=" + Url, System.Text.Encoding.UTF8) + "</font>";
                LitVer.Text = "ObriLin.ACC v7.1.0";
            }
            LitDomain.Text = "<a href=\"http://www.obrilin.example\" target=\"_blank\">www.obrilin.example</a>";
            LiteEnName.Text = "ObriLin";
            LitCnName.Text = "示例内容管理系统";
            // Starting the selection on today lets the day renderer and the selection show the
            // same date on first view.
            Calendar1.SelectedDate = DateTime.Now;
            Calendar1.CellSpacing = 1;
            Calendar1.BackColor = System.Drawing.Color.Gainsboro;
            LitHelp.Text = bllCommon.GetPage("http://www.obrilin.example/common/Help.html", System.Text.Encoding.UTF8);
            LitMarquee.Text = "<script language=\"JavaScript\" type=\"text/javascript\" src=\"http://www.obrilin.example/common/InfoPageMarquee.js\"></script>";
            // These literals are fixed contact and registration text displayed as they are.
            Litqq.Text = "10000001";
            LitZiXun.Text = "10000002";
            LitQQqun.Text = "㈠.10000003 ㈡.10000004";
            LitTel.Text = "13000000000 010-00000000";
            Litweixin.Text = "13000000000";
            Litemail.Text = "service@vendor.example";
            LitCopyright.Text = "登记号：0000SR000000";

            UserListBind();
            ModelListBind();
        }
    }

    /// <summary>
    /// This pager is shared by UserListBind and GetUserNum. Each call sets the table, key and order
    /// afresh, so neither depends on state the other left behind.
    /// </summary>
    Pager page = new Pager();
    B_UserModel bllUserModel = new B_UserModel();
    private void UserListBind()
    {
        string returns = string.Empty;
        DataTable getdt = new DataTable();
        // The filter table is taken before tableName and Id are assigned; RecordCount receives
        // that table after the pager is configured.
        getdt = page.GetWhereTable(returns);
        page.tableName = "D_User";
        page.Id = "UserId";
        page.strOrder = "UserId desc";
        LitUserNum.Text = page.RecordCount(getdt).ToString() + " 人";


        DataTable dt = new DataTable();
        // The repeater lists the user models; each model's user count can come from GetUserNum.
        dt = bllUserModel.GetAll();
        RepUser.DataSource = dt;
        RepUser.DataBind();
    }
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Form bllForm = new B_Form();
    B_Label bllLabel = new B_Label();
    B_Style bllStyle = new B_Style();
    private void ModelListBind()
    {
        // Each count is the row count of the full table returned by GetAll, so every row is loaded
        // just to be counted.
        LitModelNum.Text = bllInfoModel.GetAll().Rows.Count.ToString();
        LitForm.Text = bllForm.GetAll().Rows.Count.ToString();
        LitLabel.Text = bllLabel.GetAll().Rows.Count.ToString();
        LitStyle.Text = bllStyle.GetAll().Rows.Count.ToString();
    }
    public string GetUserNum(string ModelId)
    {
        // Builds the pager's filter string for an integer equality on ModelId; ModelId "3" gives
        // ModelId[Integer](=)3.
        string wherestr = "ModelId[Integer](=)" + ModelId;
        DataTable getdt = new DataTable();
        getdt = page.GetWhereTable(wherestr);
        page.tableName = "D_User";
        page.Id = "UserId";
        page.strOrder = "UserId desc";
        return page.RecordCount(getdt).ToString();
    }
    protected void Calendar1_DayRender(object sender, DayRenderEventArgs e)
    {
        // Today's cell is blue with white text, and every other day gets a GhostWhite background.
        if (e.Day.Date == DateTime.Now.Date)
        {
            e.Cell.BackColor = System.Drawing.Color.Blue;
            e.Cell.ForeColor = System.Drawing.Color.White;
        }
        else
        {
            e.Cell.BackColor = System.Drawing.Color.GhostWhite;
        }

        System.Text.StringBuilder tips = new System.Text.StringBuilder();
        // The first tooltip line combines the year's sexagenary name and animal sign with the stem
        // and branch names for the month and the day, all derived from the same date.
        tips.AppendLine(ca.ToStringWithSexagenary(ca.GetChineseEraOfYear(e.Day.Date)) + "年[" + ca.GetAnimalSign(e.Day.Date) + "] " + ca.ToStringWithCelestialStem(ca.GetChineseEraOfMonth(e.Day.Date)) + ca.ToStringWithTerrestrialBranch(ca.GetChineseEraOfMonth(e.Day.Date)) + "月 " + ca.ToStringWithCelestialStem(ca.GetChineseEraOfDay(e.Day.Date)) + ca.ToStringWithTerrestrialBranch(ca.GetChineseEraOfDay(e.Day.Date)) + "日");
        tips.AppendLine("今日农历：" + ca.NongLi(e.Day.Date));
        tips.AppendLine("今日星座：" + ca.GetConstellation(e.Day.Date));
        tips.AppendLine("公历节日：" + ca.GetHoliday(e.Day.Date));
        tips.AppendLine("农历节日：" + ca.GetChineseHoliday(e.Day.Date));
        e.Cell.ToolTip = tips.ToString();
    }
}

/*
 * Top frame of the exam admin pages, which greets the logged-in admin and exposes a clock method
 * to the browser through AjaxPro. Page_Load requires an exam admin login and registers four types
 * with AjaxPro on every request, postbacks included. One of them is this page's own type, so
 * client script can call GetTime. The greeting with name, login count, group and a logout link is
 * built only on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AjaxPro;

using D.BLL;
using D.Model;

public partial class admin_exam_top : System.Web.UI.Page
{
    #region 变量
    #region

    B_Admin bllAdmin = new B_Admin();
    B_Common bllCommon = new B_Common();
    M_Admin modelAdmin = new M_Admin();

    #endregion
    #endregion

    #region 事件
    #region

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();


        // The greeting below reads TrueName, LoginNum and GroupName from this model.
        modelAdmin = bllAdmin.GetLoginModel();


        CssName.Attributes.Add("href", "../css/exam/css.css");

        //使用 AjaxPro 2 类库

        //注册类型，必须做
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Notandum));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Common));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.Shop.BLL.B_Common));
        // Registering this page class is what makes the AjaxMethod GetTime callable from the
        // page's script.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(admin_exam_top));

        if (!Page.IsPostBack)
        {
            // The admin's fields are inserted into the markup as they are; the logout link targets
            // _top, so it replaces the whole frameset.
            LitUserInfo.Text = bllCommon.TimerStr() + ",<b>" + modelAdmin.TrueName + "</b><span style=\"padding-left:10px\">您是第[ <font color=\"#2a7aca\">" + modelAdmin.LoginNum + "</font> ]次登录</span><span style=\"padding-left:10px\">所属管理员组：[ <font color=\"#2a7aca\">" + modelAdmin.GroupName + "</font> ] <img src='../css/exam/exit.gif' align='absmiddle'> <a href='logout.aspx' target='_top'>退出登录</a>";
        }
    }
    #endregion
    #endregion

    #region 方法
    #region

    /// <summary>
    /// 日期
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string GetTime()
    {
        string w = String.Empty;
        // The lower-cased English day name picks the Chinese weekday numeral, with Sunday using 日.
        switch (System.DateTime.Now.DayOfWeek.ToString().ToLower())
        {
            case "monday":
                {
                    w = "一";
                    break;
                }
            case "tuesday":
                {
                    w = "二";
                    break;
                }
            case "wednesday":
                {
                    w = "三";
                    break;
                }
            case "thursday":
                {
                    w = "四";
                    break;
                }
            case "friday":
                {
                    w = "五";
                    break;
                }

            case "saturday":
                {
                    w = "六";
                    break;
                }
            case "sunday":
                {
                    w = "日";
                    break;
                }
        }
        // Builds the date as yyyy年MM月dd日, then 星期 plus the numeral, then the 24-hour time. Each
        // part reads the clock separately.
        return "今天是" + System.DateTime.Now.ToString("yyyy年MM月dd日") + " 星期" + w + " " + System.DateTime.Now.ToString("HH:mm:ss");
    }

    #endregion
    #endregion
}

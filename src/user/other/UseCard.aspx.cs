/*
 * Redeems a recharge card for the logged-in user. On first load it shows the user's name, the
 * point name, unit and balance, the integral, money and expiry. On submit, Exists checks the card
 * number, password and verification code, and the card is looked up by number and password. The
 * card's points, money and days are added to the account, the card is marked used, and an account
 * log entry is written. These three writes are separate calls made in that order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_UseCard : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    B_SiteUser bllSiteUser = new B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();

    D.Model.M_Card modelCard = new D.Model.M_Card();
    B_Card bllCard = new B_Card();

    B_UserAccount bllUserAccount = new B_UserAccount();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            modelSiteUser = bllSiteUser.GetModel();
            LitPointName.Text = modelSiteUser.PointName;
            LitPointUnit.Text = modelSiteUser.PointUnit;
            LitPoint.Text = modelUser.Point.ToString();

            LitUser.Text = modelUser.UserName;
            LitIntegral.Text = modelUser.Integral.ToString();
            LitMoney.Text = modelUser.Money.ToString();
            LitExpire.Text = modelUser.Expire.ToString();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();

        string num = txtNumber.Text.Trim();
        string pwd = txtPassWord.Text.Trim();

        // GetModel returns null when no card matches both the number and the password; that case
        // is handled just below.
        modelCard = bllCard.GetModel(num, pwd);

        if (modelCard == null)
        {
            D.Common.Function.UserMsg(0, "<li>充值卡卡号或密码输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }

        if (modelCard.ExpireTime < DateTime.Now)
            D.Common.Function.UserMsg(0, "<li>该充值卡已经过期</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        if (modelCard.State == 1)
            D.Common.Function.UserMsg(0, "<li>该充值卡已经使用</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // When the account has already lapsed, the card's days count from now; otherwise they
        // extend the current expiry. Example: an expiry 10 days ahead plus a 30-day card gives 40
        // days ahead, while a lapsed account with the same card gets 30 days from now.
        DateTime Expire = DateTime.Now;

        if (modelUser.Expire <= DateTime.Now)
            Expire = DateTime.Now.AddDays(modelCard.Expire);
        else
            Expire = modelUser.Expire.AddDays(modelCard.Expire);

        // Integral is passed through unchanged. Only point and money grow by the card's values:
        // for example, 50 points plus a 100-point card gives 150.
        int Integral = modelUser.Integral;
        decimal Point = modelUser.Point + modelCard.Point;
        decimal Money = modelUser.Money + modelCard.Money;

        bllUser.SetAccount(Integral, Point, Money, Expire, modelUser.UserId);
        // Records the user's id, state 1 and the use time on the card. State 1 is the value the
        // used-card check above looks for.
        bllCard.UsrCard(modelCard.Id, modelUser.UserId, 1, DateTime.Now);
        // Passes 0 and the current integral, then the card's points and the new point total, then
        // the card's money and the new money total. It also passes the card's day count, a note
        // with the card number, and the type "Card".
        bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, 0, modelUser.Integral, modelCard.Point, modelUser.Point + modelCard.Point, modelCard.Money, modelUser.Money + modelCard.Money, modelCard.Expire, "账户充值 卡号：" + num, "Card", DateTime.Now);

        D.Common.Function.UserMsg(1, "<li>成功充值</li><li><a href='Welcome.aspx'>后台首页</a> <a href='other/UseCard.aspx'>继续充值</a></li>");
    }

    /// <summary>
    /// Checks that the number, password and code boxes are filled, then compares the code. The
    /// typed code is trimmed, lower-cased and passed through Encrypt with 0 before being compared
    /// with the session value.
    /// </summary>
    private void Exists()
    {
        if (txtNumber.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>请输入充值卡卡号</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>请输入充值卡密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtVerCode.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>请输入验证码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (Session["CheckCode"] == null)
        {
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_CS_Error_1 + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        // The session code is read and removed before the comparison, so each stored code can be
        // checked only once, whether the attempt succeeds or fails.
        string checkCode = Session["CheckCode"].ToString();
        Session.Remove("CheckCode");
        if (checkCode != D.Common.Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0))
        {
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
    }
}

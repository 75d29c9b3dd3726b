/*
 * Lets a logged-in user exchange money or integral for points or for extra days of validity, at
 * rates read from the site user settings. Each rate is a string of two numbers separated by '$':
 * the cost first, the amount gained second. Page_Load shows the current balances and four choices,
 * and SetChange describes the selected rate. Button1_Click first calls Exists to reject a
 * non-numeric count or one the balance cannot cover, then updates the user's account and writes an
 * account record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using System.Data.SqlClient;
using D.Model;
using D.BLL;

public partial class user_other_IntegralChange : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_SiteUser bllSiteUser = new B_SiteUser();
    B_UserAccount bllUserAccount = new B_UserAccount();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loaded on every request because Button1_Click and Exists read the balances and rates
        // from these fields.
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        modelSiteUser = bllSiteUser.GetModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));

            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            Literal2.Text = "剩余积分：" + modelUser.Integral.ToString() + "分 剩余" + modelSiteUser.PointName + "：" + modelUser.Point.ToString() + modelSiteUser.PointUnit + " 剩余资金：" + modelUser.Money + "元 有效期至：" + modelUser.Expire; 
            // List values are 1 money to points, 2 money to days, 3 integral to points and 4
            // integral to days. SetChange, Button1_Click and Exists all switch on these same
            // strings.
            RadioButtonList1.Items.Add(new ListItem("资金→" + modelSiteUser.PointName, "1"));
            RadioButtonList1.Items.Add(new ListItem("资金→有效期", "2"));
            RadioButtonList1.Items.Add(new ListItem("积分→" + modelSiteUser.PointName, "3"));
            RadioButtonList1.Items.Add(new ListItem("积分→有效期", "4"));
            RadioButtonList1.SelectedValue = "1";
            SetChange("1");
        }
    }
    /// <summary>
    /// Writes the rate text for one choice. With MoneyPoint 10$5, choice 1 shows 10 as the money
    /// cost and 5 as the points gained, and Literal3 names the cost side. An unknown value leaves
    /// both literals as they were.
    /// </summary>
    private void SetChange(string v)
    {
        switch (v)
        {
            case "1":
                {
                    Literal1.Text = "每<font color=\"red\"><b>" + modelSiteUser.MoneyPoint.Split('$')[0] + "</b></font>元钱可兑换<font color=\"red\"><b>" + modelSiteUser.MoneyPoint.Split('$')[1] + "</b></font>" + modelSiteUser.PointUnit + modelSiteUser.PointName;
                    Literal3.Text = "<font color=\"red\"><b>" + modelSiteUser.MoneyPoint.Split('$')[0] + "</b></font>元钱兑换" + modelSiteUser.PointName;
                    break;
                }
            case "2":
                {
                    Literal1.Text = "每<font color=\"red\"><b>" + modelSiteUser.MoneyExpire.Split('$')[0] + "</b></font>元钱可兑换<font color=\"red\"><b>" + modelSiteUser.MoneyExpire.Split('$')[1] + "</b></font>天有效期";
                    Literal3.Text = "<font color=\"red\"><b>" + modelSiteUser.MoneyExpire.Split('$')[0] + "</b></font>元钱兑换有效期";
                    break;
                }
            case "3":
                {
                    Literal1.Text = "每<font color=\"red\"><b>" + modelSiteUser.IntegralPoint.Split('$')[0] + "</b></font>分可兑换<font color=\"red\"><b>" + modelSiteUser.IntegralPoint.Split('$')[1] + "</b></font>" + modelSiteUser.PointUnit + modelSiteUser.PointName;
                    Literal3.Text = "<font color=\"red\"><b>" + modelSiteUser.IntegralPoint.Split('$')[0] + "</b></font>分兑换" + modelSiteUser.PointName;
                    break;
                }
            case "4":
                {
                    Literal1.Text = "每<font color=\"red\"><b>" + modelSiteUser.IntegralExpire.Split('$')[0] + "</b></font>分可兑换<font color=\"red\"><b>" + modelSiteUser.IntegralExpire.Split('$')[1] + "</b></font>天有效期";
                    Literal3.Text = "<font color=\"red\"><b>" + modelSiteUser.IntegralExpire.Split('$')[0] + "</b></font>天有效期";
                    break;
                }
        }
    }
    protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetChange(RadioButtonList1.SelectedValue);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists validates TextBox1 and the balance before anything changes. The values below
        // start from the balances loaded in Page_Load.
        Exists();
        int integral = modelUser.Integral;
        decimal point = modelUser.Point;
        decimal money = modelUser.Money;
        DateTime expireTime = modelUser.Expire;
        // If the text does not parse, num stays 1 and the parse error is swallowed.
        int num = 1;
        try
        {
            num = int.Parse(TextBox1.Text.Trim());
        }
        catch
        {
        }
        string v = RadioButtonList1.SelectedValue;
        int pay = 1;
        int expire = 1;
        switch (v)
        {
            case "1":
                {
                    pay = int.Parse(modelSiteUser.MoneyPoint.Split('$')[0]);
                    expire = int.Parse(modelSiteUser.MoneyPoint.Split('$')[1]);
                    // With MoneyPoint 10$5 and num 3, money drops by 30 and points rise by 15. The
                    // other balances are written back unchanged.
                    money = money - (num * pay);
                    point = point + (expire * num);
                    bllUser.SetAccount(integral, point, money, expireTime, modelUser.UserId);
                    // The record carries each change next to its resulting total: integral 0,
                    // points +15 with the old total plus 15, money -30 with the old total minus
                    // 30, then 0 days. These totals are recomputed from modelUser, not taken from
                    // the updated locals.
                    bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, 0, modelUser.Integral, expire * num, modelUser.Point + expire * num, -num * pay, modelUser.Money - (num * pay), 0, "资金兑换" + modelSiteUser.PointName, "Change", DateTime.Now);
                    Function.UserMsg(1, "<li>成功将" + (num * pay) + "元钱兑换" + (expire * num) + modelSiteUser.PointUnit + modelSiteUser.PointName + "</li><li><a href='other/IntegralChange.aspx'>继续兑换</a></li>");
                    break;
                }
            case "2":
                {
                    pay = int.Parse(modelSiteUser.MoneyExpire.Split('$')[0]);
                    expire = int.Parse(modelSiteUser.MoneyExpire.Split('$')[1]);
                    money = money - (num * pay);
                    // Days are added to the current expiry date, so with MoneyExpire 10$30 and num
                    // 2, 20 money buys 60 more days.
                    expireTime = expireTime.AddDays(expire * num);
                    bllUser.SetAccount(integral, point, money, expireTime, modelUser.UserId);
                    // Here integral and points are logged unchanged, and the added days go in the
                    // position after the money total.
                    bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, 0, modelUser.Integral, 0, modelUser.Point, -num * pay, modelUser.Money - (num * pay), expire * num, "资金兑换有效期", "Change", DateTime.Now);
                    Function.UserMsg(1, "<li>成功将" + (num * pay) + "元钱兑换" + (expire * num) + "天有效期</li><li><a href='other/IntegralChange.aspx'>继续兑换</a></li>");
                    break;
                }
            case "3":
                {
                    pay = int.Parse(modelSiteUser.IntegralPoint.Split('$')[0]);
                    expire = int.Parse(modelSiteUser.IntegralPoint.Split('$')[1]);
                    // Same pattern as choice 1 but paid from integral. With IntegralPoint 100$1
                    // and num 4, integral falls by 400 and points rise by 4.
                    integral = integral - (num * pay);
                    point = point + (expire * num);
                    bllUser.SetAccount(integral, point, money, expireTime, modelUser.UserId);
                    bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, -num * pay, modelUser.Integral - (num * pay), expire * num, modelUser.Point + expire * num, 0, modelUser.Money, 0, "积分兑换" + modelSiteUser.PointName, "Change", DateTime.Now);
                    Function.UserMsg(1, "<li>成功将" + (num * pay) + "分积分兑换" + (expire * num) + modelSiteUser.PointUnit + modelSiteUser.PointName + "</li><li><a href='other/IntegralChange.aspx'>继续兑换</a></li>");
                    break;
                }
            case "4":
                {
                    pay = int.Parse(modelSiteUser.IntegralExpire.Split('$')[0]);
                    expire = int.Parse(modelSiteUser.IntegralExpire.Split('$')[1]);
                    // Integral pays for days, and the point and money totals are written back as
                    // loaded.
                    integral = integral - (num * pay);
                    expireTime = expireTime.AddDays(expire * num);
                    bllUser.SetAccount(integral, point, money, expireTime, modelUser.UserId);
                    bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, -num * pay, modelUser.Integral - (num * pay), 0, modelUser.Point, 0, modelUser.Money, expire * num, "积分兑换有效期", "Change", DateTime.Now);
                    Function.UserMsg(1, "<li>成功将" + (num * pay) + "分积分兑换" + (expire * num) + "天有效期</li><li><a href='other/IntegralChange.aspx'>继续兑换</a></li>");
                    break;
                }
        }
    }
    /// <summary>
    /// Rejects a TextBox1 value that Function.CheckNumber does not accept, then compares count
    /// times cost with the balance being spent: money for choices 1 and 2, integral for 3 and 4.
    /// Choice 2 with MoneyExpire 10$30, count 5 and 40 money gives 50 &gt; 40 and reports a
    /// shortfall. A cost equal to the balance passes.
    /// </summary>
    private void Exists()
    {
        string v = TextBox1.Text.Trim();
        if (!Function.CheckNumber(v))
        {
            Function.UserMsg(0, "<li>请输入一个正整数</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        int integral = modelUser.Integral;
        decimal money = modelUser.Money;
        string ss = RadioButtonList1.SelectedValue;
        int pay = 1;
        int exp = 1;
        switch (ss)
        {
            case "1":
            case "2":
                {
                    // Choices 1 and 2 share this branch and differ only in which rate string
                    // supplies the cost.
                    string rate = ss == "1" ? modelSiteUser.MoneyPoint : modelSiteUser.MoneyExpire;
                    pay = int.Parse(rate.Split('$')[0]);
                    exp = int.Parse(rate.Split('$')[1]);
                    if (int.Parse(v) * pay > money)
                    {
                        Function.UserMsg(0, "<li>设置用于可兑换的资金不足</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
                    }
                    break;
                }
            case "3":
            case "4":
                {
                    string rate = ss == "3" ? modelSiteUser.IntegralPoint : modelSiteUser.IntegralExpire;
                    pay = int.Parse(rate.Split('$')[0]);
                    exp = int.Parse(rate.Split('$')[1]);
                    if (int.Parse(v) * pay > integral)
                    {
                        Function.UserMsg(0, "<li>设置用于可兑换的积分不足</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
                    }
                    break;
                }
        }

    }
}

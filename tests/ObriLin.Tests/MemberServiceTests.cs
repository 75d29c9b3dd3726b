using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Member extras: cards and points, password reset and faces, user spaces, the customer-service robot.</summary>
[Collection("Site")]
public class MemberServiceTests
{
    public MemberServiceTests() => Site.EnsureInstalled();

    static object UserValue(string name, string column) => Site.Db($"SELECT {column} FROM D_User WHERE UserName='{name}'");

    [Fact]
    public void ACardIsUsedOnceAndRefusedTheSecondTime()
    {
        var b = MemberTests.Member("ux_card");
        Site.Db("INSERT INTO D_Card (Number,PassWord,ParValue,Point,Money,Expire,ExpireTime,UserId,State) VALUES ('UXC0001','pw0001',10,5,10,30,'2099-01-01',0,0)");
        Page Use(string number, string password) =>
            MemberTests.PostWithCode(b, "user/other/UseCard.aspx", "Button1", new() { ["txtNumber"] = number, ["txtPassWord"] = password });
        Assert.Contains("成功充值", Use("UXC0001", "pw0001").Html);
        Assert.Equal(5m, Convert.ToDecimal(UserValue("ux_card", "Point")));
        Assert.Equal(10m, Convert.ToDecimal(UserValue("ux_card", "Money")));
        Assert.Equal(1L, Convert.ToInt64(Site.Db("SELECT State FROM D_Card WHERE Number='UXC0001'")));
        Assert.Contains("账户充值 卡号：UXC0001", b.Get("user/other/AccountList.aspx").Html);

        Assert.Contains("该充值卡已经使用", Use("UXC0001", "pw0001").Html);
        Assert.Contains("充值卡卡号或密码输入错误", Use("UXC9999", "pw0001").Html);
        Assert.Equal(5m, Convert.ToDecimal(UserValue("ux_card", "Point")));
    }

    [Fact]
    public void PointsAreExchangedAsTheSettingsAllow()
    {
        var b = MemberTests.Member("ux_points");
        Site.Db("UPDATE D_User SET Integral=10, Point=0 WHERE UserName='ux_points'");
        Page Change(string count) => b.PostBack(b.Get("user/other/IntegralChange.aspx"), "Button1", new() { ["RadioButtonList1"] = "3", ["TextBox1"] = count });
        Assert.Contains("成功将4分积分兑换4个点券", Change("4").Html);
        Assert.Equal(6L, Convert.ToInt64(UserValue("ux_points", "Integral")));
        Assert.Equal(4m, Convert.ToDecimal(UserValue("ux_points", "Point")));
        Assert.Contains("积分兑换点券", b.Get("user/other/AccountList.aspx").Html);

        Assert.Contains("设置用于可兑换的积分不足", Change("7").Html);
        Assert.Contains("请输入一个正整数", Change("abc").Html);
        Assert.Contains("/user/reg.aspx?ModelId=1&amp;UserId=", b.Get("user/other/Generalize.aspx").Html);   // the referral link
    }

    [Fact]
    public void AForgottenPasswordIsResetThroughTheMail()
    {
        MemberTests.Member("ux_forgot");
        Site.Db("UPDATE D_SiteUser SET IsRegEmail=1");
        try
        {
            Assert.Contains("不存在此用户", MemberTests.PostWithCode(new Browser(), "user/other/FindPsw.aspx", "Button1", new() { ["txtUserName"] = "ux_nobody" }).Html);
            Assert.Contains("邮件发送成功", MemberTests.PostWithCode(new Browser(), "user/other/FindPsw.aspx", "Button1", new() { ["txtUserName"] = "ux_forgot" }).Html);
        }
        finally { Site.Db("UPDATE D_SiteUser SET IsRegEmail=0"); }
        var link = Regex.Match(MemberTests.MailBody("ux_forgot@obrilin.test"), "user/other/SetPassWord\\.aspx\\?sid=[0-9A-Fa-f]+").Value;
        Page Reset(string password, string password2) => MemberTests.PostWithCode(new Browser(), link, "Button3",
            new() { ["txtUserName"] = "ux_forgot", ["txtPassWord"] = password, ["txtPassWord2"] = password2 });

        Assert.Contains("两次密码输入不一样", Reset("newpass1", "newpass2").Html);
        Assert.Contains("成功修改密码", Reset("newpass1", "newpass1").Html);
        Assert.EndsWith("user/main.aspx", MemberTests.SignIn(new Browser(), "ux_forgot", "newpass1").Url, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("该链接已失效", Reset("newpass3", "newpass3").Html);
    }

    [Fact]
    public void AMemberChoosesAFace()
    {
        var b = MemberTests.Member("ux_face");
        Assert.Contains("/user/images/userface/2.png", b.Get("user/other/SelectUserFace.aspx?ControlId=txtUserFace").Html);
        var page = b.Get("user/other/UserFace.aspx");
        Assert.Contains("请选择您的头像", b.PostBack(page, "Button2", new() { ["txtUserFace"] = "" }).Html);
        Assert.Contains("成功修改头像", b.PostBack(page, "Button2", new() { ["txtUserFace"] = "2.png" }).Html);
        Assert.Equal("2.png", UserValue("ux_face", "UserFace"));
        Assert.Contains("/user/images/userface/2.png", b.Get("user/other/UserFace.aspx").Html);
    }

    [Fact]
    public void AMemberOpensASpaceWithATemplate()
    {
        var admin = AdminTests.Admin();
        Assert.Contains("成功添加信息", admin.PostBack(admin.Get("admin/userspace/settemplate.aspx"), "Button1",
            new() { ["txtName"] = "蓝色空间", ["txtImage"] = "blue.png", ["txtFolder"] = "default", ["CheckUserGroup$0"] = "on", ["RadIsShow"] = "True" }).Html);
        Assert.Contains("请输入模板文件夹", admin.PostBack(admin.Get("admin/userspace/settemplate.aspx"), "Button1", new() { ["txtName"] = "无目录", ["txtImage"] = "x.png" }).Html);
        Assert.Contains("蓝色空间", admin.Get("admin/userspace/templatelist.aspx").Html);
        Assert.Contains("成功添加并生成文件", admin.PostBack(admin.Get("admin/userspace/setpage.aspx"), "Button3",
            new() { ["txtName"] = "首页", ["txtEnName"] = "index", ["txtTemplate"] = "index.html", ["RadIsShow"] = "True", ["PageType"] = "0" }).Html);
        Assert.Contains("该文件名称已经重复", admin.PostBack(admin.Get("admin/userspace/setpage.aspx"), "Button1",
            new() { ["txtName"] = "又一个首页", ["txtEnName"] = "index", ["txtTemplate"] = "index.html" }).Html);
        Assert.Contains("index.aspx", admin.Get("admin/userspace/pagelist.aspx").Html);

        var b = MemberTests.Member("ux_space");
        var id = Site.Db("SELECT Id FROM D_UserSpace_Template WHERE Name='蓝色空间'").ToString();
        Assert.Contains("蓝色空间", b.Get("user/userspace/selectTemplate.aspx?ControlId=txtTemplate").Html);
        var set = b.Get("user/userspace/setuserspace.aspx");
        Assert.Contains("请选择空间模板", b.PostBack(set, "Button1", new() { ["txtTitle"] = "小屋" }).Html);
        Assert.Contains("成功开通空间", b.PostBack(set, "Button1", new() { ["txtTitle"] = "我的小屋", ["txtTemplate"] = "蓝色空间", ["txtTemplateId"] = id, ["RadioIsShow"] = "1" }).Html);
        var userId = UserValue("ux_space", "UserId");
        var space = new Browser().Get($"userspace/index.aspx?UserId={userId}").Html;
        Assert.Contains("<h1>我的小屋</h1>", space);
        Assert.Contains("ux_spacenick（ux_space）的空间", space);

        Assert.Contains("成功设置用户参数", admin.PostBack(admin.Get("admin/site/SiteUser.aspx"), "Button1", new() { ["radSpaceDomain"] = "True" }).Html);   // with domains on, a domain is one space's
        var other = MemberTests.Member("ux_space2");
        Assert.Contains("成功开通空间", other.PostBack(other.Get("user/userspace/setuserspace.aspx"), "Button1", new() { ["txtTitle"] = "隔壁", ["txtTemplate"] = "蓝色空间", ["txtTemplateId"] = id, ["RadioIsShow"] = "1", ["txtDomain"] = "nextdoor" }).Html);
        Assert.Contains("该域名已经被注册", b.PostBack(b.Get("user/userspace/setuserspace.aspx"), "Button1", new() { ["txtDomain"] = "nextdoor" }).Html);
        admin.PostBack(admin.Get("admin/site/SiteUser.aspx"), "Button1", new() { ["radSpaceDomain"] = "False" });
    }

    [Fact]
    public void TheRobotAnswersAVisitorsQuestion()
    {
        var admin = AdminTests.Admin();
        Assert.Contains("成功添加信息", admin.PostBack(admin.Get("admin/kf/setrobot.aspx"), "Button1", new() { ["txtTitle"] = "营业时间", ["ObriLin_Content"] = "每天九点到五点" }).Html);
        Assert.Contains("营业时间", admin.Get("admin/kf/robotlist.aspx").Html);
        Assert.Contains("成功添加客服人员", admin.PostBack(admin.Get("admin/kf/setuser.aspx"), "Button1", new() { ["txtUserName"] = "kf_lin", ["txtPassWord"] = "kfpass1", ["txtName"] = "小林" }).Html);
        Assert.Contains("kf_lin", admin.Get("admin/kf/userlist.aspx").Html);
        var kf = admin.Get("admin/kf/sitekf.aspx");
        Assert.Contains("成功设置在线客服参数", admin.PostBack(kf, "Button1", new(kf.Fields) { ["txtRobotName"] = "小蓝", ["txtRobotNotLanguage"] = "这个问题我还不会" }).Html);
        Assert.Contains("成功生成机器人聊天界面", admin.Get("admin/kf/createrobot.aspx").Html);

        var visitor = new Browser();
        var chat = visitor.Get("kf/robot.aspx");
        Assert.Contains("小蓝", chat.Html);
        var answer = visitor.PostBack(chat, "BtnSend", new() { ["Message1$txtContent"] = "请问营业时间是几点？" });
        Assert.Contains("每天九点到五点", answer.Html);
        Assert.Equal(2L, Convert.ToInt64(Site.Db("SELECT Click FROM D_KF_Robot WHERE Title='营业时间'")));
        Assert.Contains("这个问题我还不会", visitor.PostBack(answer, "BtnSend", new() { ["Message1$txtContent"] = "你们卖什么？" }).Html);
    }
}

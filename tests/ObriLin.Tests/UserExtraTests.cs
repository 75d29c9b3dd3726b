using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Member extras: messages (member and admin), friends and their groups, chat, favourites, memos, notices, reports.</summary>
[Collection("Site")]
public class UserExtraTests
{
    public UserExtraTests() => Site.EnsureInstalled();

    /// <summary>The list page posted back with the check box ticked in the row that holds text.</summary>
    internal static Page Tick(Browser b, Page list, string text, string button) =>
        b.PostBack(list, button, new() { [Regex.Match(list.Html, "name=\"([^\"]*CheckBox1)\"(?:(?!CheckBox1).)*?" + Regex.Escape(text), RegexOptions.Singleline).Groups[1].Value] = "on" });

    static Page Write(Browser b, string to, string title, string button = "Button1") =>
        b.PostBack(b.Get("user/message/Write.aspx"), button, new() { ["txtUserName"] = to, ["txtTitle"] = title, ["txtContent"] = title + " body" });

    [Fact]
    public void TwoMembersExchangeMessages()
    {
        var ann = MemberTests.Member("uxm_ann");
        var bob = MemberTests.Member("uxm_bob");
        Assert.Contains("成功发送给： [uxm_bob]", Write(ann, "uxm_bob", "Lunch today").Html);
        var id = Site.Id("SELECT Id FROM D_Message WHERE Title='Lunch today' AND Sender='uxm_ann'");
        Assert.Contains("<b>Lunch today</b>", bob.Get("user/message/Inbox.aspx").Html);   // unread
        Assert.Contains("Lunch today body", bob.Get($"user/message/ReadMessage.aspx?Id={id}").Html);
        Assert.Equal(true, Site.Db($"SELECT IsRead FROM D_Message WHERE Id={id}"));
        Assert.Contains("Lunch today body", ann.Get($"user/message/ReadMessage.aspx?Id={id}").Html);   // the sender reads his own from the outbox
        Assert.Contains("Lunch today", ann.Get("user/message/Outbox.aspx").Html);

        Assert.Contains("成功保存草稿", Write(ann, "uxm_bob", "Draft note", "Button2").Html);
        Assert.DoesNotContain("Draft note", bob.Get("user/message/Inbox.aspx").Html);
        Assert.Contains("成功发送选中短信", Tick(ann, ann.Get("user/message/Draft.aspx"), "Draft note", "Button3").Html);
        Assert.Contains("Draft note", bob.Get("user/message/Inbox.aspx").Html);

        // the reader moves it to the recycle bin, then deletes it there; the sender's delete then removes it
        Assert.Contains("成功移动选中短信到回收站", Tick(bob, bob.Get("user/message/Inbox.aspx"), "Lunch today", "Button2").Html);
        Assert.DoesNotContain("Lunch today", bob.Get("user/message/Inbox.aspx").Html);
        Assert.Contains("成功删除选中短信", Tick(bob, bob.Get("user/message/Recycle.aspx"), "Lunch today", "Button1").Html);
        Assert.DoesNotContain("Lunch today", bob.Get("user/message/Recycle.aspx").Html);
        Assert.Equal(1, Site.Id($"SELECT COUNT(*) FROM D_Message WHERE Id={id}"));
        Tick(ann, ann.Get("user/message/Outbox.aspx"), "Lunch today", "Button1");
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_Message WHERE Id={id}"));
    }

    [Fact]
    public void AdminSendsMessagesAndRecyclesThemAndBack()
    {
        var cat = MemberTests.Member("uxm_cat");
        var admin = AdminTests.Admin();
        Assert.Contains("message/MessageList.aspx", admin.Get("admin/iframe/iframeLeft.aspx?ParentId=8").Html);
        var page = admin.Get("admin/message/SetMessage.aspx");
        Assert.Contains("发送完成", admin.PostBack(page, "Button1", new() { ["txtUserName"] = "uxm_cat", ["txtTitle"] = "Site news", ["txtContent"] = "Hello from admin" }).Html);
        Assert.Contains("Site news", cat.Get("user/message/Inbox.aspx").Html);
        Assert.Contains("Site news", admin.Get("admin/message/MessageList.aspx").Html);

        Assert.Contains("成功移动选中内容到回收站", Tick(admin, admin.Get("admin/message/MessageList.aspx"), "Site news", "Button2").Html);
        Assert.DoesNotContain("Site news", admin.Get("admin/message/MessageList.aspx").Html);
        Assert.Contains("成功还原选中内容", Tick(admin, admin.Get("admin/message/Recycle.aspx"), "Site news", "Button2").Html);
        Assert.Contains("Site news", admin.Get("admin/message/MessageList.aspx").Html);
        Tick(admin, admin.Get("admin/message/MessageList.aspx"), "Site news", "Button1");
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_Message WHERE Title='Site news'"));
    }

    [Fact]
    public void FriendGroupWithTwoFriends()
    {
        var b = MemberTests.Member("uxf_ann");
        MemberTests.Member("uxf_bob");
        MemberTests.Member("uxf_cat");
        Assert.Contains("成功创建新组", b.PostBack(b.Get("user/Friend/SetFriendGroup.aspx"), "Button1", new() { ["txtName"] = "同学" }).Html);
        Assert.Contains("同学", b.Get("user/Friend/FriendGroupList.aspx").Html);
        Page Add(string name, string group) => b.PostBack(b.Get("user/Friend/SetFriend.aspx"), "Button1", new() { ["txtUserName"] = name, ["DropFriendGroup"] = group });
        Assert.Contains("成功添加好友", Add("uxf_bob", "3").Html);
        Assert.Contains("成功添加好友", Add("uxf_cat", "3").Html);
        Assert.Contains("该好友已添加", Add("uxf_cat", "2").Html);
        Assert.Contains("该用户不存在", Add("uxf_nobody", "2").Html);
        var list = b.Get("user/Friend/FriendList.aspx");
        Assert.Matches("uxf_bob</td><td>同学", list.Html);
        Assert.Matches("<td>同学</td><td>2</td>", b.Get("user/Friend/FriendGroupList.aspx").Html);

        Assert.Contains("成功修改新组", b.PostBack(b.Get("user/Friend/SetFriendGroup.aspx?Id=3"), "Button1", new() { ["txtName"] = "校友" }).Html);
        Assert.Contains("uxf_cat</td><td>校友", b.Get("user/Friend/FriendList.aspx").Html);
        Assert.Contains("uxf_cat", b.Get("user/message/Write.aspx").Html);   // friends to pick as receivers

        list = b.PostBack(list, eventTarget: OtherTests.RowButton(list, "uxf_bob", "lnkDelete"));
        Assert.DoesNotContain("uxf_bob", list.Html);
        var groups = b.Get("user/Friend/FriendGroupList.aspx");
        groups = b.PostBack(groups, eventTarget: OtherTests.RowButton(groups, "校友", "lnkDelete"));
        Assert.DoesNotContain("校友", groups.Html);
        Assert.Contains("uxf_cat</td><td>我的好友", b.Get("user/Friend/FriendList.aspx").Html);   // moved to the default group
    }

    static string Ajax(Browser b, string method, string json) =>
        b.Send(new HttpRequestMessage(HttpMethod.Post, "ajaxpro/D.Chat.BLL.B_Chat,D.BLL.ashx") { Headers = { { "X-AjaxPro-Method", method } }, Content = new StringContent(json) });

    static string UserList(Browser b, int userId, int v) =>
        b.Send(new HttpRequestMessage(HttpMethod.Post, "user/chat/ShowUserList.aspx") { Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["sendUserId"] = userId.ToString(), ["v"] = v.ToString() }) });

    [Fact]
    public void TwoMembersChat()
    {
        var ann = MemberTests.Member("uxc_ann");
        var bob = MemberTests.Member("uxc_bob");
        int annId = Site.Id("SELECT UserId FROM D_User WHERE UserName='uxc_ann'"), bobId = Site.Id("SELECT UserId FROM D_User WHERE UserName='uxc_bob'");
        Assert.Contains("uxc_annnick", ann.Get("user/chat/Default.aspx").Html);
        UserList(bob, bobId, 0);
        Assert.Contains($"OpenChat({bobId},", UserList(ann, annId, 0));   // online
        Ajax(ann, "SendChat", $"{{\"receiveId\":{bobId},\"content\":\"Hi <Bob>\"}}");
        Assert.Contains("Hi &lt;Bob&gt;", Ajax(bob, "GetChat", "{\"lastId\":0}"));
        Assert.Contains($"OpenChat({annId},", UserList(bob, bobId, 1));   // the one he chats with
        var page = bob.Get("user/chat/Default.aspx");
        Assert.Contains("Hi &lt;Bob&gt;", page.Html);   // kept when the page is opened again (Freshen 1)

        bob.PostBack(page, "Logout");
        Assert.DoesNotContain("Hi", Ajax(ann, "GetChat", "{\"lastId\":0}"));
        Assert.DoesNotContain("OpenChat", UserList(ann, annId, 1));
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_UserOnline WHERE UserId={bobId}"));
    }

    [Fact]
    public void FavouriteMemoNoticeAndReport()
    {
        var b = MemberTests.Member("uxo_ann");
        var fav = b.Get("user/other/UserFavorite.aspx?url=/Info.aspx%3FId%3D7&title=Nice+item");
        Assert.Contains("成功收藏信息", b.PostBack(fav, "Button1").Html);
        var list = b.Get("user/other/UserFavoriteList.aspx");
        Assert.Contains("Nice item", list.Html);
        Assert.DoesNotContain("Nice item", b.PostBack(list, eventTarget: OtherTests.RowButton(list, "Nice item", "lnkDel")).Html);

        var set = b.Get("user/other/SetNotandum.aspx");
        Assert.Contains("请输入主题", b.PostBack(set, "Button1", new() { ["txtTitle"] = "", ["txtContent"] = "", ["txtDate"] = "" }).Html);
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        Assert.Contains("添加成功", b.PostBack(set, "Button1", new() { ["txtTitle"] = "Pay rent", ["txtContent"] = "Before noon", ["txtDate"] = today, ["txtDay"] = "1" }).Html);
        var id = Site.Id("SELECT Id FROM D_Notandum WHERE Title='Pay rent' AND IsRead=0");
        Assert.Contains("Pay rent", b.Get("user/other/NotandumMaturity.aspx").Html);
        Assert.Contains("Pay rent", b.Get("user/other/NotandumList.aspx").Html);
        Assert.Contains("Before noon", b.Get($"user/other/ShowNotandum.aspx?Id={id}").Html);
        Assert.Contains("修改成功", b.PostBack(b.Get($"user/other/SetNotandum.aspx?Id={id}"), "Button1", new() { ["txtContent"] = "Before one" }).Html);   // the owner edits it
        Assert.Equal(true, Site.Db($"SELECT IsRead FROM D_Notandum WHERE Id={id}"));
        Assert.Contains("权限读取错误", MemberTests.Member("uxo_bob").Get($"user/other/ShowNotandum.aspx?Id={id}").Html);

        var notice = Site.Id("INSERT INTO D_Notice (Title,Content,AddUser,State,AddTime) VALUES ('Maintenance','Down at night','admin',3,GETDATE()); SELECT SCOPE_IDENTITY()");
        Assert.Contains("Maintenance", b.Get("user/other/NoticeList.aspx").Html);
        Assert.Contains("Down at night", b.Get($"user/other/ShowNotice.aspx?Id={notice}").Html);

        var report = b.Get("user/other/Report.aspx?url=/Info.aspx%3FId%3D7");
        Assert.Contains("非常感谢您举报错误信息", b.PostBack(report, "Button1", new() { ["txtContent"] = "Typo in title" }).Html);
        Assert.Equal("uxo_ann", Site.Db("SELECT UserName FROM D_Report WHERE Content='Typo in title' AND Url='/Info.aspx?Id=7'"));
        Site.Db($"DELETE FROM D_Report; DELETE FROM D_Notice WHERE Id={notice}");   // other tests count the reports and notices
    }

    [Fact]
    public void AMemberDeletesAMessageOnTheMobilePageAndIsBackInHisInbox()
    {
        var eve = MemberTests.Member("uxm_eve");
        var fay = MemberTests.Member("uxm_fay");
        Write(eve, "uxm_fay", "Mobile note");
        var id = Site.Id("SELECT Id FROM D_Message WHERE Title='Mobile note'");
        var read = fay.Get($"user/m/readmessage.aspx?Id={id}");
        Assert.Equal("uxm_eve", fay.Open(read, "Write.aspx?UserName=").Fields["txtUserName"]);   // 回复 opens the compose page
        var page = fay.PostBack(read, eventTarget: "LinkButton1");
        Assert.EndsWith("user/m/message.aspx", page.Url, StringComparison.OrdinalIgnoreCase);
        Assert.Equal(1, Site.Id($"SELECT ReceiveDel FROM D_Message WHERE Id={id}"));
    }

    [Fact]
    public void MessageToUnknownMemberSendsNothing()
    {
        var b = MemberTests.Member("uxm_dan");
        var page = Write(b, "uxm_nobody", "Lost letter");
        Assert.Contains("成功发送给：</li>", page.Html);   // the page names no receiver
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_Message WHERE Title='Lost letter'"));
        Assert.Contains("请输入主题", Write(b, "uxm_nobody", "").Html);
    }
}

using System.Net.Http;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Custom forms (admin/form, their generated pages) and filling them in (common/GetAjaxForm, SetInfoForm, user/form).</summary>
[Collection("Site")]
public class FormTests
{
    public FormTests()
    {
        Site.EnsureInstalled();
        // the generated pages are Set_<FormId>: keep the forms made here off the numbers of the shipped Garvanex/aspx/Form pages
        if (Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_Form WHERE FormId>=100")) == 0)
            Site.Db("SET IDENTITY_INSERT [D_Form] ON; INSERT INTO D_Form (FormId,FormName,TableName) VALUES (100,N'',N''); SET IDENTITY_INSERT [D_Form] OFF; DELETE FROM D_Form WHERE FormId=100");
    }

    /// <summary>A form added on SetForm with a required text field and a multi-line field added on the field page.</summary>
    static int AddForm(Browser b, string name, string table, Dictionary<string, string> settings = null)
    {
        var fields = new Dictionary<string, string> { ["txtFormName"] = name, ["txtTableName"] = table };
        foreach (var s in settings ?? new()) fields[s.Key] = s.Value;
        Assert.Contains("成功添加表单", b.PostBack(b.Get("admin/form/SetForm.aspx"), "ObriLin_Submit", fields).Html);
        Assert.Contains("成功添加字段", ModelTests.SaveField(b, "D_F_" + table, new() { ["Alias"] = "标题", ["Name"] = "Title", ["IsNotNull"] = "True", ["FieldData"] = "Text", ["IsList"] = "on", ["IsUserList"] = "on" }).Html);
        Assert.Contains("成功添加字段", ModelTests.SaveField(b, "D_F_" + table, new() { ["Alias"] = "内容", ["Name"] = "Content", ["FieldData"] = "Multiple" }).Html);
        return Convert.ToInt32(Site.Db($"SELECT FormId FROM D_Form WHERE TableName='D_F_{table}'"));
    }

    /// <summary>Fills the form in as its front-end code (GetAjaxForm) posts it, from the page that shows it.</summary>
    static string Submit(Browser b, int formId, Dictionary<string, string> values)
    {
        var html = b.Get($"common/GetAjaxForm.aspx?FormId={formId}").Html;
        Assert.Contains("SetInfoForm.aspx?FormId=" + formId, html);
        foreach (var v in values) Assert.Contains($"name=\"{v.Key}\"", html);
        var post = new HttpRequestMessage(HttpMethod.Post, $"common/SetInfoForm.aspx?FormId={formId}") { Content = new FormUrlEncodedContent(values) };
        post.Headers.Referrer = new Uri(Browser.Site + "index.html");
        return b.Send(post);
    }

    [Fact]
    public void AFormIsAddedWithItsPagesCopiedAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("请输入表单名称", b.PostBack(b.Get("admin/form/SetForm.aspx"), "ObriLin_Submit", new() { ["txtFormName"] = "", ["txtTableName"] = "Apply" }).Html);
        var id = AddForm(b, "报名表", "Apply");
        Assert.Contains("报名表", b.Get("admin/form/FormList.aspx").Html);

        // the generated admin page adds an entry; the list shows it, the view page and the export
        var set = b.Get($"admin/form/Set_{id}.aspx");
        Assert.Contains("成功添加信息", b.PostBack(set, "Button1", new() { ["ObriLin_Title"] = "张三报名", ["ObriLin_Content"] = "第一期" }).Html);
        var list = b.Get($"admin/form/InfoList.aspx?FormId={id}");
        Assert.Contains("张三报名", list.Html);
        var entry = Site.Db("SELECT Id FROM D_F_Apply WHERE Title=N'张三报名'");
        Assert.Contains("第一期", b.Get($"admin/form/Set_{id}_show.aspx?Id={entry}").Html);
        Assert.Contains("成功导出Excel", b.PostBack(list, "Button4").Html);
        Assert.Contains("{D_F_Title}", b.Get($"admin/form/FormWeb.aspx?FormId={id}&TypeId=1").Html);
        Assert.Contains($"{{D_Form_{id}}}", b.Get($"admin/form/Html.aspx?FormId={id}").Html);
        Assert.Contains("name=\"ObriLin_Title\"", b.Get($"admin/form/FormBrowse.aspx?FormId={id}").Html);
        var webs = b.Get("admin/form/FormWebList.aspx");
        var create = ModelTests.RowButton(webs, "报名表", "LinkUser");
        Assert.Contains("成功生成Aspx", b.PostBack(webs, eventTarget: create).Html);
        Assert.Contains("LogicForm", b.Get("common/LogicForm.aspx").Url);

        // copy: a new form with the same fields and table columns
        Assert.Contains("window.parent.location.reload", b.PostBack(b.Get($"admin/form/CopyForm.aspx?FormId={id}"), "Button1", new() { ["txtModelName"] = "报名表二", ["txtTableName2"] = "Apply2" }).Html);
        Assert.Equal(Site.Db("SELECT COUNT(*) FROM D_Field WHERE TableName='D_F_Apply'"), Site.Db("SELECT COUNT(*) FROM D_Field WHERE TableName='D_F_Apply2'"));
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_F_Apply2")));

        // delete: the form, its fields and its table go
        list = b.Get("admin/form/FormList.aspx");
        var del = ModelTests.RowButton(list, "报名表二", "LinkDelete");
        Assert.DoesNotContain("报名表二", b.PostBack(list, eventTarget: del).Html);
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_Field WHERE TableName='D_F_Apply2'")));
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM sysobjects WHERE name='D_F_Apply2'")));
    }

    [Fact]
    public void AFormWithTwoFieldsIsFilledInTwiceAndListed()
    {
        var b = AdminTests.Admin();
        var id = AddForm(b, "留言本", "Guest", new() { ["FieldData$2"] = "on", ["FieldData$3"] = "on" });
        var visitor = new Browser();
        Assert.Contains("成功发布信息", Submit(visitor, id, new() { ["ObriLin_Title"] = "第一条留言", ["ObriLin_Content"] = "你好" }));
        Assert.Contains("成功发布信息", Submit(visitor, id, new() { ["ObriLin_Title"] = "第二条留言", ["ObriLin_Content"] = "再见" }));
        var list = b.Get($"admin/form/InfoList.aspx?FormId={id}").Html;
        Assert.Contains("第一条留言", list);
        Assert.Contains("第二条留言", list);

        // a member fills it in in the member centre and lists only their own entries
        var member = MemberTests.Member("formuser1");
        Assert.Contains("成功添加信息", member.PostBack(member.Get($"user/form/Set_{id}.aspx"), "Button1", new() { ["ObriLin_Title"] = "会员留言" }).Html);
        var own = member.Get($"user/form/InfoList.aspx?FormId={id}").Html;
        Assert.Contains("会员留言", own);
        Assert.DoesNotContain("第一条留言", own);
    }

    [Fact]
    public void ARequiredFieldLeftEmptyIsRefused()
    {
        var id = AddForm(AdminTests.Admin(), "意见箱", "Idea");
        Assert.Contains("标题不能够为空", Submit(new Browser(), id, new() { ["ObriLin_Title"] = "", ["ObriLin_Content"] = "没有标题" }));
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_F_Idea")));
    }

    [Fact]
    public void AFormTheSettingsCloseIsRefused()
    {
        var id = AddForm(AdminTests.Admin(), "已截止的报名", "Closed", new() { ["txtIsUnlockTime"] = "True", ["txtStartTime"] = "2020-01-01 00:00:00", ["txtEndTime"] = "2020-02-01 00:00:00" });
        Assert.Contains("目前已经过期", Submit(new Browser(), id, new() { ["ObriLin_Title"] = "迟到的报名" }));
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_F_Closed")));
    }

    [Fact]
    public void AVoteWithTwoOptionsAndAStyleIsAddedShownAndDeleted()
    {
        var b = AdminTests.Admin();
        var style = b.Get("admin/form/votestyle.aspx");
        Assert.Contains("请输入样式名称", b.PostBack(style, "Button5", new() { ["txtName"] = "", ["txtHtml"] = "x" }).Html);
        Assert.Contains("成功添加样式", b.PostBack(style, "Button5", new() { ["txtName"] = "方框投票", ["txtHtml"] = "<div class=\"box\">{Name}<ul>{Items}</ul>{Submit}</div>" }).Html);
        var styleId = Site.Db("SELECT StyleId FROM D_Style WHERE Name=N'方框投票' AND UseType=-8");

        var page = b.Get("admin/form/setvote.aspx");
        page = b.PostBack(page, "Button1", new() { ["txtTitle"] = "苹果" });
        page = b.PostBack(page, "Button1", new() { ["txtTitle"] = "香蕉" });
        Assert.Contains("成功添加投票", b.PostBack(page, "Button2", new() { ["txtName"] = "最爱的水果" }).Html);
        var id = Site.Db("SELECT Id FROM D_Vote WHERE Name=N'最爱的水果'");
        Assert.Equal(2, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_VoteResult WHERE ItemId={id}")));
        var form = new Browser().Get($"common/voteform.aspx?ItemId={id}&StyleId={styleId}").Html;
        Assert.Contains("class=\"box\"", form);
        Assert.Contains("香蕉", form);
        Assert.Contains("苹果", b.Get($"admin/form/setvote.aspx?Id={id}").Html);

        var list = b.Get("admin/form/votelist.aspx");
        Assert.Contains("最爱的水果", list.Html);
        var del = ModelTests.RowButton(list, "最爱的水果", "LinkDelete");
        Assert.DoesNotContain("最爱的水果", b.PostBack(list, eventTarget: del).Html);
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_VoteResult WHERE ItemId={id}")));
    }
}

using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>OA: departments and posts with their pickers, the staff lists, internal mail.</summary>
[Collection("Site")]
public class OATests
{
    public OATests() => Site.EnsureInstalled();

    /// <summary>Departments 总部 > 研发部 and the post 工程师 in the database; the admin is 研发部's 工程师. Returns (parent, child, post).</summary>
    static (int, int, int) Staff()
    {
        Site.Db("DELETE FROM D_OA_Department; DELETE FROM D_OA_Post; DELETE FROM D_OA_Email; SELECT 1");
        int parent = Site.Id("INSERT INTO D_OA_Department (Name,ParentId,OrderId) VALUES (N'总部',0,0); SELECT SCOPE_IDENTITY()");
        int child = Site.Id($"INSERT INTO D_OA_Department (Name,ParentId,OrderId) VALUES (N'研发部',{parent},0); SELECT SCOPE_IDENTITY()");
        int post = Site.Id("INSERT INTO D_OA_Post (Name,OrderId) VALUES (N'工程师',0); SELECT SCOPE_IDENTITY()");
        Site.Db($"UPDATE D_Admin SET TrueName=N'张工',DepartmentId={child},Department=N'研发部',PostId={post},Post=N'工程师',WorkTel='020-5550001',Education=N'硕士',Positional=N'高级工程师' WHERE UserName='{Site.AdminName}'; SELECT 1");
        return (parent, child, post);
    }

    [Fact]
    public void DepartmentsFormATreeAndPostsAreAddedEditedDeleted()
    {
        Site.Db("DELETE FROM D_OA_Department; DELETE FROM D_OA_Post; SELECT 1");
        var b = AdminTests.Admin();
        Assert.Contains("成功添加部门", b.PostBack(b.Get("admin/oa/setdepartment.aspx"), "Button1", new() { ["txtName"] = "总部", ["txtOrderId"] = "1" }).Html);
        int parent = Site.Id("SELECT Id FROM D_OA_Department WHERE Name=N'总部'");
        b.PostBack(b.Get("admin/oa/setdepartment.aspx"), "Button1", new() { ["txtName"] = "研发", ["txtOrderId"] = "1", ["DropParentId"] = parent.ToString(), ["txtDuty"] = "研发 & 测试" });
        int child = Site.Id("SELECT Id FROM D_OA_Department WHERE Name=N'研发'");
        var edit = b.Get($"admin/oa/setdepartment.aspx?Id={child}");
        Assert.Equal("研发 & 测试", edit.Fields["txtDuty"].Trim());
        Assert.Contains("成功修改部门", b.PostBack(edit, "Button1", new() { ["txtName"] = "研发部", ["txtManager"] = "张工" }).Html);
        var list = b.Get("admin/oa/departmentList.aspx");
        Assert.Matches("├ 总部.*│ ├ 研发部.*张工", list.Html.Replace("\n", " "));

        Assert.Contains("成功添加岗位", b.PostBack(b.Get("admin/oa/setPost.aspx"), "Button1", new() { ["txtName"] = "工程", ["txtOrderId"] = "0" }).Html);
        int post = Site.Id("SELECT Id FROM D_OA_Post WHERE Name=N'工程'");
        b.PostBack(b.Get($"admin/oa/setPost.aspx?Id={post}"), "Button1", new() { ["txtName"] = "工程师" });
        var posts = b.Get("admin/oa/postlist.aspx");
        Assert.Contains("工程师", posts.Html);
        Assert.DoesNotContain("工程师", b.PostBack(posts, eventTarget: ModelTests.RowButton(posts, "工程师", "lnkDel")).Html);

        // deleting a department deletes its sub-departments
        b.PostBack(list, eventTarget: ModelTests.RowButton(list, "总部", "lnkDel"));
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_OA_Department"));
    }

    [Fact]
    public void PickersHandBackTheCheckedDepartmentAndStaff()
    {
        var (_, child, _) = Staff();
        int admin = Site.Id($"SELECT AdminId FROM D_Admin WHERE UserName='{Site.AdminName}'");
        var b = AdminTests.Admin();
        var page = b.PostBack(b.Get("admin/oa/common/SelectDepartment.aspx?ControlId=txtDepartment"), eventTarget: "DepartmentTree", eventArgument: "p0");
        page = b.PostBack(page, eventTarget: "DepartmentTree", eventArgument: "p0_0");
        page = b.PostBack(page, "Button1", new() { ["DepartmentTree$c"] = "0_0_0" });
        Assert.Contains("ObriLin_$('txtDepartment').value='研发部'", page.Html);
        Assert.Contains($"ObriLin_$('txtDepartment_Id').value='{child}'", page.Html);

        page = b.PostBack(b.Get("admin/oa/common/SelectWorkUser.aspx?ControlId=txtUser"), eventTarget: "DepartmentTree", eventArgument: "p0");
        page = b.PostBack(page, eventTarget: "DepartmentTree", eventArgument: "p0_0");
        Assert.Contains("张工（工程师）", page.Html);
        page = b.PostBack(page, "Button1", new() { ["DepartmentTree$c"] = "0_0_0_0" });
        Assert.Contains($"ObriLin_$('txtUser').value='张工（工程师）';window.parent.ObriLin_$('txtUser_Id').value='{admin}'", page.Html);
    }

    [Fact]
    public void StaffListsShowTheStaffByDepartmentPostAndName()
    {
        var (parent, child, post) = Staff();
        var b = AdminTests.Admin();
        Assert.Contains("张工", b.Get($"admin/oa/user/AdminList.aspx?fileName=DepartmentId&keyword={child}").Html);
        Assert.DoesNotContain("张工", b.Get($"admin/oa/user/AdminList.aspx?fileName=DepartmentId&keyword={parent}").Html);
        Assert.Contains("020-5550001", b.Get($"admin/oa/user/telList.aspx?fileName=PostId&keyword={post}").Html);
        Assert.Contains("硕士", b.Get("admin/oa/user/EducationList.aspx").Html);
        var search = b.PostBack(b.Get("admin/oa/user/PositionalList.aspx"), "Button1", new() { ["DropTitle"] = "TrueName", ["txtKeyword"] = "张" });
        Assert.Contains("fileName=TrueName", search.Url);
        Assert.Contains("高级工程师", search.Html);
        Assert.DoesNotContain("高级工程师", b.Get("admin/oa/user/PositionalList.aspx?fileName=TrueName&keyword=" + Uri.EscapeDataString("李")).Html);
    }

    [Fact]
    public void MailWithAttachmentIsSentReadRepliedAndRecycledAndADraftSentToADepartment()
    {
        var (_, child, _) = Staff();
        var a = AdminTests.Admin();
        AdminTests.NewGroup(a, "邮件组");
        AdminTests.NewAdmin(a, "oa_li", "oa_li1", "邮件组");
        int me = Site.Id($"SELECT AdminId FROM D_Admin WHERE UserName='{Site.AdminName}'"), li = Site.Id("SELECT AdminId FROM D_Admin WHERE UserName='oa_li'");

        var upload = a.Get("admin/common/UploadFile.aspx?ControlId=txtFile");
        var done = UploadTests.Post(a, upload, new() { ["FilePicPath"] = "oa|0", ["Button1"] = "上传" }, ("File1", "plan.txt", "the plan"u8.ToArray()));
        var path = Regex.Match(done, "ObriLin_\\$\\('txtFile'\\)\\.value='([^']*)'").Groups[1].Value;
        var sent = a.PostBack(a.Get("admin/oa/email/setmail.aspx"), "Button1", new()
            { ["txtTitle"] = "周会", ["txtUser"] = "oa_li", ["txtUser_Id"] = li.ToString(), ["txtContent"] = "<b>三点</b>", ["ListFile_Text"] = $"plan.txt|{path}," });
        Assert.Contains("成功发送邮件", sent.Html);
        Assert.Contains("周会", a.Get("admin/oa/email/send.aspx").Html);

        var b = new Browser();
        AdminTests.SignIn(b, "oa_li", "oa_li1");
        Assert.Contains("未读", b.Get("admin/oa/email/receive.aspx").Html);
        int mail = Site.Id($"SELECT Id FROM D_OA_Email WHERE ReceiveId={li} AND TypeId=1");
        var read = b.Get($"admin/oa/email/readmail.aspx?Id={mail}");
        Assert.Contains("<b>三点</b>", read.Html);
        Assert.Contains($"/upload/oa/{path}\">plan.txt</a>", read.Html);
        Assert.Contains("已读", b.Get("admin/oa/email/receive.aspx").Html);
        Assert.Equal("the plan", System.Text.Encoding.UTF8.GetString(b.GetBytes($"admin/oa/email/down.aspx?filePath={path}&fileName=plan")));

        var reply = b.Get($"admin/oa/email/setmail.aspx?Id={mail}&ClassId=2");
        Assert.Equal(me.ToString(), reply.Fields["txtUser_Id"]);
        Assert.Contains("成功发送邮件", b.PostBack(reply, "Button1").Html);
        Assert.Contains("回复：周会", a.Get("admin/oa/email/receive.aspx").Html);
        Assert.Equal(1, Site.Id($"SELECT COUNT(*) FROM D_OA_Email WHERE Id={mail} AND TypeId=1"));   // the received mail stays

        var outbox = a.Get("admin/oa/email/send.aspx");
        a.PostBack(outbox, eventTarget: ModelTests.RowButton(outbox, "周会", "lnkDel"));
        var recycle = a.Get("admin/oa/email/recycle.aspx");
        Assert.Contains("周会", recycle.Html);
        Assert.DoesNotContain("周会", a.PostBack(recycle, "Button2", new() { ["RepEmail$ctl00$CheckBox1"] = "on" }).Html);
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_OA_Email WHERE SendId={me} AND TypeId=4"));

        Assert.Contains("成功保存到草稿箱", a.PostBack(a.Get("admin/oa/email/setmail.aspx"), "Butdraft", new() { ["txtTitle"] = "周报", ["txtDepartment"] = "研发部", ["txtDepartment_Id"] = child.ToString() }).Html);
        var drafts = a.Get("admin/oa/email/draft.aspx");
        Assert.Contains("成功发送邮件", a.PostBack(drafts, eventTarget: ModelTests.RowButton(drafts, "周报", "lnkSend")).Html);
        Assert.Contains("周报", a.Get("admin/oa/email/receive.aspx").Html);   // the admin is 研发部's
        Assert.Contains("周报", a.Get("admin/oa/email/send.aspx").Html);
    }

    [Fact]
    public void MistakesAndMissingPowersAreRefusedWithThePagesMessages()
    {
        var b = AdminTests.Admin();
        Assert.Contains("请输入部门名称", b.PostBack(b.Get("admin/oa/setdepartment.aspx"), "Button1", new() { ["txtName"] = "" }).Html);
        Assert.Contains("排序值只能够是数字", b.PostBack(b.Get("admin/oa/setPost.aspx"), "Button1", new() { ["txtName"] = "文员", ["txtOrderId"] = "x" }).Html);
        Assert.Contains("请输入邮件标题", b.PostBack(b.Get("admin/oa/email/setmail.aspx"), "Butdraft", new() { ["txtTitle"] = "" }).Html);

        AdminTests.NewGroup(b, "无OA组");
        AdminTests.NewAdmin(b, "oa_no", "oa_no1", "无OA组");
        var other = new Browser();
        AdminTests.SignIn(other, "oa_no", "oa_no1");
        Assert.Contains("没有此项操作权限", other.Get("admin/oa/departmentList.aspx").Html);
        Assert.Contains("没有此项操作权限", other.Get("admin/oa/user/telList.aspx").Html);
        int mail = Site.Id("INSERT INTO D_OA_Email (Title,SendId,ReceiveId,TypeId) VALUES (N'私信',1,1,1); SELECT SCOPE_IDENTITY()");
        Assert.Contains("无权查看", other.Get($"admin/oa/email/readmail.aspx?Id={mail}").Html);   // neither its sender nor its receiver
    }
}

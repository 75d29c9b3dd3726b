using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>OA: personal and department files in folders (admin/oa/file), flows and their nodes (admin/oa/flow),
/// documents of a flow model worked through a flow by the nodes' handlers, sent back, finished and published.</summary>
[Collection("Site")]
public class OAFileAndFlowTests
{
    public OAFileAndFlowTests() => Site.EnsureInstalled();

    /// <summary>A flow model (ModelType 4, table D_Flow_gongwen) with a listed title field, made on the model pages; its input page is admin/oa/Set_gongwen.aspx.</summary>
    static int FlowModel(Browser b)
    {
        if (Site.Id("SELECT COUNT(*) FROM D_InfoModel WHERE TableName='D_Flow_gongwen'") == 0)
        {
            Assert.Contains("成功添加内容模型", ModelTests.AddModel(b, "公文", "gongwen", new() { ["RadModelType"] = "4" }).Html);
            Assert.Contains("成功添加字段", ModelTests.SaveField(b, "D_Flow_gongwen", new() { ["Alias"] = "标题", ["Name"] = "biaoti", ["FieldData"] = "Text", ["IsList"] = "on" }).Html);
        }
        return Site.Id("SELECT ModelId FROM D_InfoModel WHERE TableName='D_Flow_gongwen'");
    }

    /// <summary>A second admin (super admin group) signed in in its own browser.</summary>
    static Browser Second(Browser admin, out int adminId)
    {
        if (Site.Id("SELECT COUNT(*) FROM D_Admin WHERE UserName='oa2'") == 0)
            AdminTests.NewAdmin(admin, "oa2", "oa2pass", "超级管理员");
        adminId = Site.Id("SELECT AdminId FROM D_Admin WHERE UserName='oa2'");
        var b = new Browser();
        AdminTests.SignIn(b, "oa2", "oa2pass");
        return b;
    }

    /// <summary>Makes a flow of the flow model through setflow, and a handling node per handler through setflownode; returns FlowId.</summary>
    static int NewFlow(Browser b, string name, params int[] handlers)
    {
        int model = FlowModel(b);
        var form = b.PostBack(b.Get("admin/oa/flow/setflow.aspx"), fields: new() { ["DropModel"] = model.ToString() }, eventTarget: "DropModel");
        var web = Regex.Match(form.Html, "<option value=\"(\\d+)\">添加信息<").Groups[1].Value;
        Assert.Contains("成功创建流程", b.PostBack(form, "Button1", new() { ["txtName"] = name, ["DropInsertWeb"] = web }).Html);
        int flowId = Site.Id($"SELECT MAX(FlowId) FROM D_OA_Flow WHERE Name=N'{name}'");
        for (int i = 0; i < handlers.Length; i++)
        {
            var node = b.Get($"admin/oa/flow/setflownode.aspx?FlowId={flowId}");
            Assert.Contains("成功添加节点信息", b.PostBack(node, "Button1", new() { ["txtName"] = "步骤" + (i + 1), ["txtOrderId"] = (i + 1).ToString(), ["txtUserPower"] = "经办人", ["txtUserPower_Id"] = handlers[i].ToString() }).Html);
        }
        return flowId;
    }

    /// <summary>The applicant enters a document of the flow model into the flow; returns its Id.</summary>
    static int Apply(Browser b, int flowId, string title)
    {
        var form = b.Get($"admin/oa/Set_gongwen.aspx?FlowId={flowId}");
        var done = b.PostBack(form, "Button1", new() { ["ObriLin_biaoti"] = title }).Html;
        Assert.Contains("成功添加信息", done);
        Assert.Contains($"Set_gongwen.aspx?FlowId={flowId}'>继续添加信息", done);   // the next one goes into the same flow
        return Site.Id($"SELECT Id FROM D_Flow_gongwen WHERE biaoti=N'{title}'");
    }

    static Page Work(Browser b, int flowId, int infoId, string type, string note) =>
        b.PostBack(b.Get($"admin/oa/flow/workdoing.aspx?FlowId={flowId}&InfoId={infoId}"), "Button1", new() { ["RadioType"] = type, ["txtContent"] = note });

    [Fact]
    public void FoldersAndFilesAreUploadedListedDownloadedAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("window.parent.location.reload()", b.PostBack(b.Get("admin/oa/file/setfolder.aspx?TypeId=1&ParentId=0"), "Button1", new() { ["txtName"] = "合同" }).Html);
        Assert.Contains("window.parent.location.reload()", b.PostBack(b.Get("admin/oa/file/setfolder.aspx?TypeId=2&ParentId=0"), "Button1", new() { ["txtName"] = "部门制度" }).Html);
        int folder = Site.Id("SELECT Id FROM D_OA_Folder WHERE Name=N'合同'");
        Assert.Contains("合同", b.Get("admin/oa/file/personal.aspx").Html);
        Assert.Contains("部门制度", b.Get("admin/oa/file/department.aspx").Html);

        var data = System.Text.Encoding.UTF8.GetBytes("OA file body");
        var setfile = b.Get("admin/oa/file/setfile.aspx");
        Assert.Contains($"<option value=\"{folder}\">", setfile.Html);
        Assert.Contains("成功添加文件", UploadTests.Post(b, setfile, new() { ["IsPersonal"] = "on", ["DropPersonal"] = folder.ToString(), ["txtfileNumber"] = "HT-1", ["Button1"] = "保存" }, ("File1", "plan.txt", data)));
        int file = Site.Id("SELECT Id FROM D_OA_File WHERE fileName='plan'");
        var inFolder = b.Get($"admin/oa/file/personal.aspx?ParentId={folder}");
        Assert.Contains("合同", inFolder.Html);
        Assert.Contains("HT-1", inFolder.Html);
        Assert.Equal(data, b.GetBytes($"admin/oa/file/down.aspx?Id={file}"));
        var path = Path.Combine(Site.Root, "src", "upload", "oa", Site.Db($"SELECT filePath FROM D_OA_File WHERE Id={file}").ToString());
        Assert.True(File.Exists(path));

        // an empty upload is refused with the page's message; another admin may not download a personal file
        Assert.Contains("请选择上传文件", UploadTests.Post(b, b.Get("admin/oa/file/setfile.aspx"), new() { ["IsPersonal"] = "on", ["Button1"] = "保存" }));
        Assert.Contains("您无权下载此文件", Second(b, out _).Get($"admin/oa/file/down.aspx?Id={file}").Html);

        // deleting the folder deletes the file in it
        var list = b.Get("admin/oa/file/personal.aspx");
        b.PostBack(list, eventTarget: ModelTests.RowButton(list, "合同", "lnkDelete"));
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_OA_Folder WHERE Id={folder}"));
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_OA_File WHERE Id={file}"));
        Assert.False(File.Exists(path));
    }

    [Fact]
    public void TwoNodeFlowIsWorkedToItsEndByTwoAdminsAndCopied()
    {
        var b = AdminTests.Admin();
        var b2 = Second(b, out int second);
        int first = Site.Id($"SELECT AdminId FROM D_Admin WHERE UserName='{Site.AdminName}'");
        int flowId = NewFlow(b, "采购流程", first, second);
        var nodes = b.Get($"admin/oa/flow/flownodelist.aspx?FlowId={flowId}").Html;
        Assert.Matches("开始.*步骤1.*步骤2.*结束", Regex.Replace(nodes, "\\s+", " "));
        Assert.Contains("流程步骤必须为数字", b.PostBack(b.Get($"admin/oa/flow/setflownode.aspx?FlowId={flowId}"), "Button1", new() { ["txtName"] = "x", ["txtOrderId"] = "a" }).Html);
        Assert.Contains("set_gongwen.aspx?FlowId=" + flowId, b.Get("admin/oa/flow/workflow.aspx").Html);

        int info = Apply(b, flowId, "采购电脑");
        Assert.Contains("采购流程", b.Get("admin/oa/flow/nowworkflow.aspx").Html);
        Assert.DoesNotContain("采购流程", b2.Get("admin/oa/flow/nowworkflow.aspx").Html);
        // a handler not on the current node is refused
        Assert.Contains("您不是该工作当前步骤的经办人", Work(b2, flowId, info, "1", "抢先").Html);

        Assert.Contains("成功办理该信息", Work(b, flowId, info, "1", "部门同意").Html);
        Assert.Contains("步骤2", b2.Get("admin/oa/flow/nowworkflow.aspx").Html);
        Assert.Contains("成功办理该信息", Work(b2, flowId, info, "1", "领导同意").Html);
        Assert.Equal(9999, Site.Id($"SELECT Status FROM D_Flow_gongwen WHERE Id={info}"));
        Assert.Contains("已办结", b.Get("admin/oa/flow/myworkflow.aspx").Html);
        var show = b.Get($"admin/oa/flow/showworkflow.aspx?FlowId={flowId}&InfoId={info}").Html;
        Assert.Matches("部门同意.*领导同意", Regex.Replace(show, "\\s+", " "));
        Assert.Contains("采购电脑", b.Get($"admin/oa/ShowInfoList.aspx?ModelId={FlowModel(b)}").Html);
        Assert.Contains("采购电脑", b.Get($"admin/oa/flow/showworkflow2.aspx?FlowId={flowId}&InfoId={info}").Html);

        // copy the flow with its nodes
        var list = b.Get("admin/oa/flow/flowlist.aspx");
        b.PostBack(list, eventTarget: ModelTests.RowButton(list, "采购流程", "lnkCopy"));
        int copy = Site.Id("SELECT FlowId FROM D_OA_Flow WHERE Name=N'采购流程(复制)'");
        Assert.Equal(4, Site.Id($"SELECT COUNT(*) FROM D_OA_FlowNode WHERE FlowId={copy}"));
    }

    [Fact]
    public void DocumentSentBackReturnsToItsSender()
    {
        var b = AdminTests.Admin();
        var b2 = Second(b, out int second);
        int flowId = NewFlow(b, "请假流程", second);
        int info = Apply(b, flowId, "请假三天");

        Assert.Contains("成功办理该信息", Work(b2, flowId, info, "2", "缺少证明").Html);
        Assert.Equal(-1, Site.Id($"SELECT Status FROM D_Flow_gongwen WHERE Id={info}"));
        Assert.DoesNotContain("请假流程", b2.Get("admin/oa/flow/nowworkflow.aspx").Html);
        Assert.Contains("已退回", b.Get("admin/oa/flow/myworkflow.aspx").Html);
        Assert.Contains("缺少证明", b.Get($"admin/oa/flow/showworkflow.aspx?FlowId={flowId}&InfoId={info}").Html);
        var mine = b.Get($"admin/oa/infoList.aspx?ModelId={FlowModel(b)}").Html;
        Assert.Contains($"set_gongwen.aspx?FlowId={flowId}&Id={info}", mine);

        // the sender edits it and it goes to the node's handler again
        var edit = b.Get($"admin/oa/set_gongwen.aspx?FlowId={flowId}&Id={info}");
        Assert.Contains("成功修改信息", b.PostBack(edit, "Button1", new() { ["ObriLin_biaoti"] = "请假三天(附证明)" }).Html);
        Assert.Contains("请假流程", b2.Get("admin/oa/flow/nowworkflow.aspx").Html);
    }
}

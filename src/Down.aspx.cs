/*
 * Serves a file attached to a content record. Query-string values choose the model, column,
 * record, field and an optional list index. Page_Load then runs in a fixed order: parse the
 * parameters, load the model and the row, check that the field exists, run the DownFile permission
 * check, bump a per-field click counter, and resolve the file. A stored value that is not a URL is
 * streamed from disk through B_DownLoadFile, and a URL gets a redirect instead. With Index at -1
 * the field holds one path; otherwise it holds comma-separated name|path entries and Index picks
 * one of them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;
using System.IO;
public partial class Down : System.Web.UI.Page
{
    /// <summary>
    /// Column in the content row that holds the file path or the name|path list. When filename is
    /// given, it names another column whose value becomes the saved download name.
    /// </summary>
    string fieldname = string.Empty;
    string filename = string.Empty;
    B_Info bllInfo = new B_Info();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Create bllCreate = new B_Create();
    B_DownLoadFile bllDownLoadFile = new B_DownLoadFile();
    M_Site modelSite = new M_Site();
    B_Site bllSite = new B_Site();
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_UserAccount bllUserAccount = new B_UserAccount();
    B_Common bllCommon = new B_Common();
    int ModelId = 0;
    int ColId = 0;
    int Id = 0;
    /// <summary>
    /// Stays -1 unless a parseable Index arrives; -1 selects the single-path branch, and any other
    /// value indexes into the comma-separated list.
    /// </summary>
    int Index = -1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Each parse swallows format errors, so a missing or non-numeric value leaves the field at
        // its initializer.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try { ColId = int.Parse(Request.QueryString["ColId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["fieldname"]))
        {
            try { fieldname = Request.QueryString["fieldname"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["filename"]))
        {
            try { filename = Request.QueryString["filename"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Index"]))
        {
            try { Index = int.Parse(Request.QueryString["Index"]); }
            catch { }
        }


        // The model's TableName drives the row lookup, and its UploadPath is part of every local
        // file path built below.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            Function.UserMsg(0, "<li>模型数据读取错误或已删除</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");

        DataRow dr = bllInfo.GetInfo(modelInfoModel.TableName, "Id", Id);
        if (dr == null)
            Function.UserMsg(0, "<li>内容数据读取错误或已删除</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");

        // CheckColumn tests whether the row has a column with this name; the same test guards the
        // optional counter column further down.
        if (!bllCreate.CheckColumn(dr, fieldname))
            Function.UserMsg(0, "<li>指定内容不存在或已删除</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");

        modelColumn = bllColumn.GetModel(ColId);
        //判断下载权限
        bllUserAccount.CallInfoPower(modelInfoModel, modelColumn, dr, "DownFile");


        // Site settings supply UploadFolder and UploadFolderToPath. The counter is raised by 1
        // only when the row has a matching per-field click column, e.g. field Soft updates
        // Soft_Click.
        modelSite = bllSite.GetModel();
        //下载次数
        if (bllCreate.CheckColumn(dr, fieldname + "_click"))
            bllInfo.UpdateNum(modelInfoModel.TableName, "Id", Id, fieldname + "_Click", 1);




        if (Index == -1)//无附带信息
        {
            // Function.CheckUrl separates external links, which are redirected to, from stored
            // paths, which are resolved on disk and streamed.
            if (!Function.CheckUrl(dr[fieldname].ToString()))
            {
                //本地文件,采用流的方式下载文件
                //找到文件路径
                string FilePath = string.Empty;
                // A root containing ":\" is treated as a drive path, joined with backslashes, with
                // the value's slashes turned into backslashes. Otherwise the path is mapped under
                // the application root, e.g. folder UploadFiles, UploadPath Article and value
                // docs/a.zip give root/UploadFiles/Article/docs/a.zip.
                if (modelSite.UploadFolderToPath.IndexOf(":\\") != -1)
                    FilePath = modelSite.UploadFolderToPath + "\\" + modelSite.UploadFolder + "\\" + modelInfoModel.UploadPath + "\\" + dr[fieldname].ToString().Replace("/", "\\");
                else
                    FilePath = Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + modelInfoModel.UploadPath + "/" + dr[fieldname].ToString());


                // A value beginning with "/" replaces both forms and is mapped directly under the
                // application root, skipping the upload folder.
                if (dr[fieldname].ToString().StartsWith("/"))
                    FilePath = Server.MapPath(Param.ApplicationRootPath + dr[fieldname].ToString());

                if (!File.Exists(FilePath))
                    Function.UserMsg(0, "<li>需要下载的文件不存在</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
                //文件名
                string saveFileName = string.Empty;
                // filename names a column, not a literal name; when it is empty, saveFileName
                // stays empty and DownLoad gets an empty name.
                if (filename.Length > 0)
                    saveFileName = dr[filename].ToString();

                try
                {
                    // Any exception thrown by DownLoad is shown to the user as its message.
                    bllDownLoadFile.DownLoad(FilePath, saveFileName);
                }
                catch (Exception ex)
                {
                    Function.UserMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
                }
            }
            else
            {
                //网上链接
                Response.Redirect(dr[fieldname].ToString());
                Response.End();
            }
        }
        else
        {
            if (dr[fieldname].ToString().Length == 0)
                Function.UserMsg(0, "<li>需要下载的文件不存在</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
            // Each entry is name|path: part 0 becomes the saved name and part 1 the path or link.
            // Example: "a.zip|x/a.zip,b.zip|y/b.zip" with Index 1 streams y/b.zip saved as b.zip.
            string[] items = dr[fieldname].ToString().Split(',');
            if (items.Length == 0)
                Function.UserMsg(0, "<li>需要下载的文件不存在</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");

            if (!Function.CheckUrl(items[Index].Split('|')[1]))
            {
                //本地文件
                string FilePath = Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + modelInfoModel.UploadPath + "/" + items[Index].Split('|')[1]);
                // List paths are always mapped under the application root, even when the site has
                // a drive-rooted upload root; a leading "/" again skips the upload folder.
                if (items[Index].Split('|')[1].StartsWith("/"))
                    FilePath = Server.MapPath(Param.ApplicationRootPath + items[Index].Split('|')[1]);

                if (!File.Exists(FilePath))
                    Function.UserMsg(0, "<li>需要下载的文件不存在</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");

                try
                {
                    // The name part of the chosen entry is passed as the saved download name.
                    bllDownLoadFile.DownLoad(FilePath, items[Index].Split('|')[0]);
                }
                catch (Exception ex)
                {
                    Function.UserMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
                }
            }
            else
            {
                //网上链接
                Response.Redirect(items[Index].Split('|')[1]);
                Response.End();
            }

        }
    }
}

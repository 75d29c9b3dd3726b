/*
 * Sends an uploaded OA file to the logged-in admin after an access check. Page_Load reads the file
 * id and loads the file record. It allows the owner, or any admin in the file's department when
 * the file is marked as a department file; other cases go to Function.AdminMsg with an error text.
 * The stored path is mapped under the upload folder's "oa" directory and sent under the stored
 * display name plus the path's extension.
 */
using System;
using System.IO;

using D.OA.BLL;
using D.OA.Model;
using D.BLL;
using D.Model;
using D.Common;

namespace D.UI
{
    public partial class admin_oa_file_down : System.Web.UI.Page
    {
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
        D.Model.M_Admin modelAdmin = new D.Model.M_Admin();

        private int Id;
        B_File bllFile = new B_File();
        M_File modelFile = new M_File();

        B_DownLoadFile bllDownLoadFile = new B_DownLoadFile();

        protected new System.Web.Profile.DefaultProfile Profile{get{ return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));}}
        protected new System.Web.HttpApplication ApplicationInstance{get { return (this.Context.ApplicationInstance); }}

        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin();
            modelAdmin = bllAdmin.GetLoginModel();

            if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
            {
                try
                {
                    // A missing or non-numeric Id leaves 0, which is then looked up like any other
                    // id.
                    Id = int.Parse(Request.QueryString["Id"]);
                }
                catch { }
            }


            modelFile = bllFile.GetModel(Id);
            if (modelFile == null)
            {
                Function.AdminMsg(0, "<li>文件不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            // Owners skip the checks below; for a department file, a non-owner's DepartmentId must
            // equal the file's.
            if (modelFile.AdminId != modelAdmin.AdminId)
            {
                if (modelFile.IsDepartment)
                {
                    if (modelFile.DepartmentId != modelAdmin.DepartmentId)
                        Function.AdminMsg(0, "<li>您所在部门不能够下载此文件</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                else
                {
                    Function.AdminMsg(0, "<li>您无权下载此文件</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }

            // Download name example: fileName "report" with a filePath ending in ".pdf" is sent as
            // "report.pdf".
            bllDownLoadFile.DownLoad(Server.MapPath(Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/oa/" + modelFile.filePath), modelFile.fileName + Path.GetExtension(modelFile.filePath));
        }
    }
}

/*
 * Adds or edits an OA file record for the logged-in admin, with an optional upload. On first load,
 * Page_Load fills both folder drop-downs via BindFolder and, when an Id is given, GetShow loads
 * the record into the form after an owner check. Button1_Click validates through Exists and checks
 * ownership again. It then either reloads the stored record when there is no new upload, or saves
 * the upload, removes the replaced file from disk and computes a size label. The form values are
 * copied onto the model, which is added or updated, and a message with follow-up links is shown.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Web.UI;

using D.OA.BLL;
using D.OA.Model;
using D.BLL;
using D.Model;
using D.Common;

namespace D.UI
{
    public partial class admin_oa_file_setfile : System.Web.UI.Page
    {
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
        D.Model.M_Admin modelAdmin = new D.Model.M_Admin();

        /// <summary>
        /// 0 means add mode; a nonzero query value means editing that file.
        /// </summary>
        private int Id;
        B_File bllFile = new B_File();
        M_File modelFile = new M_File();
        B_UpLoadFile bllUpLoadFile = new B_UpLoadFile();
        B_Folder bllFolder = new B_Folder();
        M_Folder modelFolder = new M_Folder();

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
                    Id = int.Parse(Request.QueryString["Id"]);
                }
                catch { }
            }
            if (!this.Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
                this.P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
                // The drop-downs are filled before GetShow so that setting SelectedValue there can
                // find the saved folder entries.
                BindFolder();
                if (Id != 0)
                {
                    oldFile.Visible = true;
                    Literal1.Text = "<font color=\"red\">不改请为空</font>";
                    GetShow();
                }
                else
                {
                    Literal1.Text = "<font color=\"red\">*</font>";
                    oldFile.Visible = false;
                }
            }
        }

        private void BindFolder()
        {
            // Personal folders come from the admin's tree and department folders from the
            // department tree, both starting at parent 0. Each list item shows Name and carries Id
            // as its value.
            DataTable dt = bllFolder.GetFolderTree(modelAdmin.AdminId, 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropPersonal.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
            }

            dt = bllFolder.GetFolderDepartmentTree(modelAdmin.DepartmentId, 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropDepartment.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Exists();

            // An edit is refused unless the stored record's AdminId is the logged-in admin.
            if ((Id != 0) && (bllFile.GetModel(Id).AdminId != modelAdmin.AdminId))
            {
                Function.AdminMsg(0, "<li>无权操作此文件</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                return;
            }

            if (File1.Value.Length == 0)
            {
                // With no new upload, the stored record is reloaded so its name, path and size are
                // kept; the form fields below still overwrite the rest.
                modelFile = bllFile.GetModel(Id);
            }
            else
            {
                string fileName = Path.GetFileNameWithoutExtension(File1.PostedFile.FileName);
                modelFile.fileName = fileName;

                // GetUpLoadFile saves File1 under "oa" and returns the relative path, which is
                // later joined under the upload folder.
                string filePath = bllUpLoadFile.GetUpLoadFile(File1, "oa", 0);
                modelFile.filePath = filePath;

                //判断是否是修改，若是修改则删除原文件
                if ((Id != 0) && (!filePath.ToLower().Equals(bllFile.GetModel(Id).filePath.ToLower())))
                {
                    // On edit, the old file is deleted from disk only when the new path differs,
                    // compared case-insensitively, so an upload saved to the same path is not
                    // removed.
                    File.Delete(Server.MapPath(Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/oa/" + bllFile.GetModel(Id).filePath));
                }

                //获取文件大小
                FileInfo fi = new FileInfo(Server.MapPath(Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/oa/" + filePath));
                // Size label uses B below 1024 bytes, KB while the whole-KB count is below 1024,
                // and MB otherwise, each rounded to 2 places. For example, 1536 bytes gives
                // "1.5KB", and 1,572,864 bytes is 1536 KB, so it gives "1.5MB".
                if (fi.Length < 1024)
                {
                    modelFile.fileSize = fi.Length + "B";
                }
                else if (fi.Length / 1024 < 1024)
                {
                    modelFile.fileSize = Math.Round(((decimal)fi.Length / 1024), 2) + "KB";
                }
                else
                {
                    modelFile.fileSize = Math.Round(((decimal)fi.Length / 1024 / 1024), 2) + "MB";
                }
            }
            modelFile.fileNumber = txtfileNumber.Text.Trim();
            modelFile.IsPersonal = IsPersonal.Checked;
            modelFile.IsDepartment = IsDepartment.Checked;
            // Both folder ids are stored whichever of the two checkboxes is ticked.
            modelFile.PerFolderId = int.Parse(DropPersonal.SelectedValue);
            modelFile.DepFolderId = int.Parse(DropDepartment.SelectedValue);
            // Owner, name, department and time are reset to the current admin and the current
            // moment, on edit as well as on add.
            modelFile.AdminId = modelAdmin.AdminId;
            modelFile.TrueName = modelAdmin.TrueName;
            modelFile.AddTime = DateTime.Now;
            modelFile.Content = txtContent.Text;
            modelFile.DepartmentId = modelAdmin.DepartmentId;

            StringBuilder stb = new StringBuilder();
            // Follow-up links are added only for the lists the file was placed in.
            if (IsPersonal.Checked) stb.Append("<a href='oa/file/personal.aspx'>个人文件列表</a> ");
            if (IsDepartment.Checked) stb.Append("<a href='oa/file/department.aspx'>部门文件列表</a> ");

            if (Id == 0)
            {
                // Add returns the new id, which the "edit file" link then uses.
                Id = bllFile.Add(modelFile);
                Function.AdminMsg(1, "<li>成功添加文件</li><li>" + stb.ToString() + "<a href='oa/file/setfile.aspx?Id=" + Id + "'>修改文件</a> <a href='oa/file/setfile.aspx'>继续添加</a></li>");
            }
            else
            {
                modelFile.Id = Id;
                bllFile.Update(modelFile);
                Function.AdminMsg(1, "<li>成功修改文件</li><li>" + stb.ToString() + "<a href='oa/file/setfile.aspx?Id=" + Id + "'>修改文件</a> <a href='oa/file/setfile.aspx'>继续添加</a></li>");
            }
        }

        private void Exists()
        {
            // Rejects a new file that has no upload, and a file placed in neither the personal nor
            // the department list.
            if ((File1.Value.Length == 0) && (Id == 0))
            {
                Function.AdminMsg(0, "<li>请选择上传文件</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if ((!IsPersonal.Checked) && (!IsDepartment.Checked))
            {
                Function.AdminMsg(0, "<li>请选择文件类型</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }

        private void GetShow()
        {
            modelFile = bllFile.GetModel(Id);
            // Same owner check as on save, made before any field reaches the form.
            if (modelFile.AdminId != modelAdmin.AdminId)
            {
                Function.AdminMsg(0, "<li>无权操作此文件</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                return;
            }

            txtoldFile.Text = modelFile.filePath;
            // The link text is the encoded stored name plus the extension of the stored path, and
            // the link points to down.aspx.
            LitoldFile.Text = "<a href=\"down.aspx?Id=" + Id + "\">" + Server.HtmlEncode(modelFile.fileName) + Path.GetExtension(modelFile.filePath) + "</a>";
            txtfileNumber.Text = modelFile.fileNumber;
            IsPersonal.Checked = modelFile.IsPersonal;
            // Each folder section is shown or hidden by an inline style to match its checkbox.
            if (modelFile.IsPersonal)
                this.DivPersonal.Attributes.Add("style", "");
            else
                this.DivPersonal.Attributes.Add("style", "display:none");
            DropPersonal.SelectedValue = modelFile.PerFolderId.ToString();
            IsDepartment.Checked = modelFile.IsDepartment;
            if (modelFile.IsDepartment)
                this.DivDepartment.Attributes.Add("style", "");
            else
                this.DivDepartment.Attributes.Add("style", "display:none");
            DropDepartment.SelectedValue = modelFile.DepFolderId.ToString();
            txtContent.Text = modelFile.Content;
        }
    }
}

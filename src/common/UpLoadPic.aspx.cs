/*
 * Runs the front-end picture-upload dialog, which makes no login check and returns its results to
 * the parent page through written script. On every request, Page_Load escapes ControlId and loads
 * the site settings and the field named by FieldId. On first load it also fills the watermark and
 * resize controls from the field's comma-separated Content and copies that Content into
 * txtAutoSmall. Button1_Click re-parses that text for thumbnail options. It then saves the posted
 * file in mode 1 or downloads a remote one in mode 3, applies resizing, builds any small picture
 * and closes the dialog after setting the parent's inputs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;

public partial class common_UpLoadPic : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    protected string ControlId = string.Empty;
    B_UpLoadPic bllUpLoadPic = new B_UpLoadPic();
    B_DownWebFile bllDownWebFile = new B_DownWebFile();
    B_Field bllField = new B_Field();
    D.Model.M_Field modelField = new D.Model.M_Field();
    /// <summary>
    /// Stays 0 when FieldId is missing or is not a number.
    /// </summary>
    int FieldId;
	B_Site bllSite=new B_Site();
	D.Model.M_Site modelSite=new D.Model.M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
		
		modelSite=bllSite.GetModel();
		
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"])) //触发器控件ID
        {
            try
            {
                // Escaping lets the id sit inside the single-quoted script strings written by
                // Button1_Click.
                ControlId = HttpUtility.JavaScriptStringEncode(Request.QueryString["ControlId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"])) //字段ID
        {
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }
        // Looked up on postbacks too, because Button1_Click reads FieldData and Content from it;
        // null means a plain picture field.
        modelField = bllField.GetModel(FieldId);
        if (!this.Page.IsPostBack)
        {
            if (modelField != null)//读取字段配置信息
            {
                // Copying Content here lets Button1_Click parse the thumbnail options after
                // postback.
                txtAutoSmall.Text = modelField.Content;
                try
                {
                    // Positions read: [0] watermark (1 checks it), [1] resize mode, [2] ratio, [3]
                    // width, [4] height, and [5], which locks the controls when it is 0. Too few
                    // pairs, or a pair without '=', jumps to the catch, which only selects
                    // newsize1.
                    string[] arrField = modelField.Content.Split(',');
                    string IsPicFieldSize = arrField[5].Split('=')[1];
                    if (arrField[0].Split('=')[1] == "1") WaterMark.Checked = true;
                    txtBiLi.Text = arrField[2].Split('=')[1];
                    txtWidth.Text = arrField[3].Split('=')[1];
                    txtHeight.Text = arrField[4].Split('=')[1];
                    string newSize = arrField[1].Split('=')[1];
                    // 1 selects NewSize and newsize1, 2 selects Fastness and newsize2, and 3
                    // selects NewSize and newsize2. Other values leave all of them unchecked.
                    switch (newSize)
                    {
                        case "1":
                            NewSize.Checked = true;
                            newsize1.Checked = true;
                            break;
                        case "2":
                            Fastness.Checked = true;
                            newsize2.Checked = true;
                            break;
                        case "3":
                            NewSize.Checked = true;
                            newsize2.Checked = true;
                            break;
                    }
                    // A 0 here stops the visitor from changing the field's stored watermark and
                    // size settings.
                    if (IsPicFieldSize == "0")
                    {
                        WaterMark.Enabled = false;
                        NewSize.Enabled = false;
                        newsize1.Enabled = false;
                        Fastness.Enabled = false;
                        newsize2.Enabled = false;
                        txtBiLi.Enabled = false;
                        txtWidth.Enabled = false;
                        txtHeight.Enabled = false;
                    }
                }
                catch { newsize1.Checked = true; } //防止在之前还存在的上传字段中有的字段没有保存样式
            }
            else newsize1.Checked = true;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string Mode = string.Empty;
        if (upload1.Checked) Mode = "1";
        else if (upload2.Checked) Mode = "2";
        else Mode = "3";

        // "folder|number": [0] names the folder and [1] is parsed as the integer for local
        // uploads, so "photo|1" gives folder photo and 1.
        string[] arrSelPath = FilePicPath.Text.Trim().Split('|');
        string newPath = string.Empty;
        string autoSize = txtAutoSmall.Text;
        string smallPic = string.Empty;
        bool autoSmall = false;
        string FieldType = "pic";
        int sWidth = 0;
        int sHeight = 0;
        int cutX = 0;
        int cutY = 0;
        int picChoice = 0;
        bool geoCut = false;
        bool w_cut = false;
        bool w_h_cut = false;
        // FieldType picks the option layout: pic reads positions 7 to 12, piccut reads only
        // position 8, and any other type reads none.
        if (modelField != null) FieldType = modelField.FieldData.ToLower();
        switch (FieldType)
        {
            case "pic":
                if (autoSize.Length > 0)
                {
                    try
                    {
                        // [7] enables the small picture, [8] to [11] give its numbers and [12]
                        // becomes picChoice. If a parse fails, values already read are kept and
                        // the rest stay at 0 or false.
                        autoSmall = bool.Parse(autoSize.Split(',')[7].Split('=')[1]);

                        sWidth = int.Parse(autoSize.Split(',')[8].Split('=')[1]);
                        sHeight = int.Parse(autoSize.Split(',')[9].Split('=')[1]);

                        cutX = int.Parse(autoSize.Split(',')[10].Split('=')[1]);
                        cutY = int.Parse(autoSize.Split(',')[11].Split('=')[1]);

                        picChoice = int.Parse(autoSize.Split(',')[12].Split('=')[1]);
                        // cutY 1 sets w_cut and w_h_cut, 2 sets geoCut, and 3 sets w_cut.
                        switch (cutY)
                        {
                            case 1:
                                w_cut = true;
                                w_h_cut = true;
                                break;
                            case 2:
                                geoCut = true;
                                break;
                            case 3:
                                w_cut = true;
                                break;
                        }
                    }
                    catch { }
                }
                break;
            case "piccut":
                try
                {
                    picChoice = int.Parse(autoSize.Split(',')[8].Split('=')[1]);
                }
                catch { }
                break;
        }

        string Script = string.Empty;
        switch (Mode)
        {
            case "1": //本地上传
                try
                {
                    // An empty or non-numeric size box, or a FilePicPath with no number after '|',
                    // throws. The catch alerts the message and Response.End ends the request
                    // before newPath is used.
                    newPath = bllUpLoadPic.GetUpLoadPicPath(File1.PostedFile, arrSelPath[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, int.Parse(arrSelPath[1]), string.Empty);
                }
                catch (Exception ex)
                {
                    Response.Write("<script>alert('" + ex.Message + "');frameElement.api.close();</script>");
                    Response.End();
                }
				// When UploadFolderToPath contains ":\\", the preview URL starts from
				// UploadFolderToDomain, otherwise from the application root. Both end in
				// /UploadFolder/folder/newPath.
				if(picChoice==1)//选择版本以新的显示
					if(modelSite.UploadFolderToPath.IndexOf(":\\")!=-1)
						Script = "window.parent.ObriLin_$('" + ControlId + "_showpic').src='" + modelSite.UploadFolderToDomain + "/" + modelSite.UploadFolder + "/" + arrSelPath[0] + "/" + newPath + "';";
					else Script = "window.parent.ObriLin_$('" + ControlId + "_showpic').src='" + Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + arrSelPath[0] + "/" + newPath + "';";
					
                switch (FieldType)
                {
                    case "pic":
                        // The small picture reuses the posted file with the watermark off, and the
                        // option values fill the slots the main call uses for NewSize, width,
                        // height, newsize1, ratio and Fastness. It is named "small_" plus
                        // newPath's name without extension. Without autoSmall, newPath itself is
                        // reported as the small picture.
                        if (autoSmall) smallPic = bllUpLoadPic.GetUpLoadPicPath(File1.PostedFile, arrSelPath[0], false, w_cut, sHeight, cutX, w_h_cut, sWidth, geoCut, int.Parse(arrSelPath[1]), "small_" + System.IO.Path.GetFileNameWithoutExtension(newPath));
                        else smallPic = newPath;
                        Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + newPath + "';window.parent.ObriLin_$('" + ControlId + "_small').value='" + smallPic + "';" + Script + "frameElement.api.close();</script>");
                        break;
                    case "piccut":
                        // modelField is non-null here because FieldType came from it. Its Content
                        // is handed to FieldPicCut with the new path and the folder.
                        bllUpLoadPic.FieldPicCut(newPath, arrSelPath[0], modelField.Content);
                        Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + newPath + "';" + Script + "frameElement.api.close();</script>");
                        break;
                }
                break;
            case "2": //网络文件地址
                break;
            case "3": //下载网络图片
                // With DownLoadPic unchecked, nothing is downloaded and the typed URL, escaped for
                // JavaScript, becomes the value.
                if (DownLoadPic.Checked)
                {
                    try
                    {
                        // The download returns a path in the chosen folder. That path then goes
                        // through the same watermark and size options as a local upload.
                        newPath = bllDownWebFile.DownWebPic(txtWebUrl.Text.Trim(), arrSelPath[0]);
                        newPath = bllUpLoadPic.GetUpLoadPicPath(newPath, arrSelPath[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, string.Empty);
                    }
                    catch (Exception ex)
                    {
                        Response.Write("<script>alert('" + ex.Message + "');frameElement.api.close();</script>");
                        Response.End();
                    }
                    switch (FieldType)
                    {
                        case "pic":
                            if (autoSmall)
                            {
                                // The small picture is built from the downloaded file with the
                                // same option slots as in mode 1.
                                smallPic = bllUpLoadPic.GetUpLoadPicPath(newPath, arrSelPath[0], false, w_cut, sHeight, cutX, w_h_cut, sWidth, geoCut, string.Empty);
                                Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + newPath + "';window.parent.ObriLin_$('" + ControlId + "_small').value='" + smallPic + "';frameElement.api.close();</script>");
                            }
                            else
                            {
                                Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + newPath + "';frameElement.api.close();</script>");
                            }
                            break;
                        case "piccut":
                            bllUpLoadPic.FieldPicCut(newPath, arrSelPath[0], modelField.Content);
                            Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + newPath + "';" + Script + "frameElement.api.close();</script>");
                            break;
                    }
                }
                else Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + HttpUtility.JavaScriptStringEncode(txtWebUrl.Text.Trim()) + "';frameElement.api.close();</script>");
                break;
        }
    }
}

/*
 * Serves a popup page that fills one image field in the parent window, either from an uploaded
 * file or from a web address that is downloaded or kept as typed. Page_Load resolves the field by
 * FieldId. On first load it copies the field's settings string into txtAutoSmall and presets the
 * watermark and resize controls from it. On submit, that copy supplies thumbnail options for 'pic'
 * fields or a preview flag for 'piccut' fields, and the main image is stored through the image
 * upload logic. A script then writes the path, the optional thumbnail and the preview source back
 * to the parent and closes the dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Wuqi.Webdiyer;
using D.BLL;
using D.Model;
using D.Common;

public partial class user_common_UpLoadPic : System.Web.UI.Page
{
    #region 变量
    B_User bllUser = new B_User();
    /// <summary>
    /// Already JavaScript-string-encoded in Page_Load, so it is placed into scripts without further
    /// encoding.
    /// </summary>
    protected string ControlId = string.Empty;
    B_UpLoadPic bllUpLoadPic = new B_UpLoadPic();
    B_DownWebFile bllDownWebFile = new B_DownWebFile();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    /// <summary>
    /// Stays 0 when FieldId is missing or not an integer; GetModel is still called with it on every
    /// request.
    /// </summary>
    private int FieldId;
    #endregion

    #region 页面加载代码
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllUser.CheckIsLogin();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = HttpUtility.JavaScriptStringEncode(Request.QueryString["ControlId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }
        // Loaded on postbacks as well, because Button1_Click needs the field type and its settings
        // string.
        modelField = bllField.GetModel(FieldId);
        if (!IsPostBack)
        {
            if (modelField != null)
            {
                // Keeps the raw settings string in a control so that Button1_Click can read the
                // thumbnail options from it after postback.
                txtAutoSmall.Text = modelField.Content;
                try
                {
                    // In this layout the settings start at index 0: watermark flag, resize mode,
                    // ratio, width and height, then at index 5 whether these options stay
                    // editable. If there are too few entries, the catch only checks newsize1.
                    string[] autosmall = modelField.Content.Split(',');
                    string autosmallneed = autosmall[5].Split('=')[1];
                    if (autosmall[0].Split('=')[1] == "1") WaterMark.Checked = true;
                    txtBiLi.Text = autosmall[2].Split('=')[1];
                    txtWidth.Text = autosmall[3].Split('=')[1];
                    txtHeight.Text = autosmall[4].Split('=')[1];
                    // Mode 1 checks NewSize and newsize1, mode 2 checks Fastness and newsize2, and
                    // mode 3 checks NewSize and newsize2; other values check nothing.
                    switch (autosmall[1].Split('=')[1])
                    {
                        case "0":
                            break;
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
                    if (autosmallneed == "0")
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
                catch { newsize1.Checked = true; }
            }
            else
            {
                newsize1.Checked = true;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string local = string.Empty;
        // upload1 selects '1', the uploaded-file branch, and upload2 selects '2'. Anything else
        // selects '3', the web-address branch.
        if (upload1.Checked == true)
        {
            local = "1";
        }
        else if (upload2.Checked == true)
        {
            local = "2";
        }
        else
        {
            local = "3";
        }
        string pathsizehz = FilePicPath.Text.Trim();
        string[] pathsizehzarr = pathsizehz.Split('|');
        string path = string.Empty;
        string pathsmall = txtAutoSmall.Text;
        string pathsmallResult = string.Empty;
        bool isSmall = false;
        // These defaults hold when the field is missing or its settings fail to parse: type 'pic',
        // no thumbnail, every size 0 and no preview.
        string fIeldid = "pic"; int bImageBili = 0, bImageWidth = 0, bImageHeight = 0, zoomtyp=0, isSmallId = 0;
        bool forceWidth = false, forceHeight = false, forceBili = false;
        // FieldData is lower-cased so that 'Pic' and 'PicCut' match the cases below; other types
        // read no extra settings.
        if (modelField != null) fIeldid = modelField.FieldData.ToLower();
        switch (fIeldid)
        {
            case "pic":
         
                if (pathsmall.Length > 0)
                {
                    try
                    {
                        // For 'pic' fields the thumbnail settings sit at indexes 7 to 12: the
                        // enable flag (parsed as a bool, so it must read true or false), ratio,
                        // width, height, zoom type and preview flag. A parse failure stops reading
                        // at that point, and the values already read are kept.
                        isSmall = bool.Parse(pathsmall.Split(',')[7].Split('=')[1]);
                        bImageBili = int.Parse(pathsmall.Split(',')[8].Split('=')[1]);
                        bImageWidth = int.Parse(pathsmall.Split(',')[9].Split('=')[1]);
                        bImageHeight = int.Parse(pathsmall.Split(',')[10].Split('=')[1]);
                        zoomtyp = int.Parse(pathsmall.Split(',')[11].Split('=')[1]);
                        isSmallId = int.Parse(pathsmall.Split(',')[12].Split('=')[1]);
                        // Zoom type 1 forces both width and height, type 2 forces the ratio and
                        // type 3 forces the width only; other values force nothing.
                        switch (zoomtyp)
                        {
                            case 1:
                                forceWidth = forceHeight = true;
                                break;
                            case 2:
                                forceBili = true;
                                break;
                            case 3:
                                forceWidth = true;
                                break;
                        }
                    }
                    catch { }
                }
                break;
            case "piccut":
                try
                {
                    // For 'piccut' fields only the preview flag is read, at index 8.
                    isSmallId = int.Parse(pathsmall.Split(',')[8].Split('=')[1]);
                }
                catch { }
                break;
        }
        string showPicJs = string.Empty;
        switch (local)
        {
            case "1":try
            {
                // Errors from parsing the option text or from the upload are shown in an alert;
                // the dialog is closed and the response ended, so no path is written back.
                path = bllUpLoadPic.GetUpLoadPicPath(File1.PostedFile, pathsizehzarr[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, (int.Parse(pathsizehzarr[1])), string.Empty);
            }
            catch (Exception e1)
            {
                Response.Write("<script>alert('" + e1.Message + "');frameElement.api.close();</script>"); Response.End();
            }

            // The preview source is built only when the flag is 1. An upload root containing ':\'
            // is served from UploadFolderToDomain; otherwise the application root is used. For
            // example, folder photo and path a.jpg give root/UploadFolder/photo/a.jpg.
            if (isSmallId == 1)
                if (modelSite.UploadFolderToPath.IndexOf(":\\") != -1)
                {
                    showPicJs = "window.parent.ObriLin_$('" + ControlId + "_showpic').src='" + modelSite.UploadFolderToDomain + "/" + modelSite.UploadFolder + "/" + pathsizehzarr[0] + "/" + path + "';";
                }
                else
                {
                    showPicJs = "window.parent.ObriLin_$('" + ControlId + "_showpic').src='" + Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + pathsizehzarr[0] + "/" + path + "';";
                }
            switch (fIeldid)
            {
                case "pic":
                    // The thumbnail is made from the same posted file using the thumbnail options,
                    // with no watermark and a name of 'small_' plus the main file name without its
                    // extension. When thumbnails are off, the small field receives the main path
                    // instead.
                    if (isSmall)
                        pathsmallResult = bllUpLoadPic.GetUpLoadPicPath(File1.PostedFile, pathsizehzarr[0], false, forceWidth, bImageWidth, bImageHeight, forceHeight, bImageBili, forceBili, (int.Parse(pathsizehzarr[1])), "small_" + System.IO.Path.GetFileNameWithoutExtension(path));
                    else
                        pathsmallResult = path;
                    Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + path + "';window.parent.ObriLin_$('" + ControlId + "_small').value='" + pathsmallResult + "';" + showPicJs + "frameElement.api.close();</script>");
                    break;
                case "piccut":
                    // Cutting uses the field's own settings string; modelField is non-null here,
                    // because fIeldid only becomes 'piccut' from it.
                    bllUpLoadPic.FieldPicCut(path, pathsizehzarr[0], modelField.Content);
                    Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + path + "';" + showPicJs + "frameElement.api.close();</script>");
                    break;
            }
                break;
            case "3":
                // When DownLoadPic is checked, the remote image is fetched into the folder and
                // processed like an upload; otherwise the typed address is stored as entered.
                if (DownLoadPic.Checked)
                {
                    try
                    {
                        path = bllDownWebFile.DownWebPic(txtWebUrl.Text.Trim(), pathsizehzarr[0]);
                        // This overload takes the downloaded file's path instead of a posted file
                        // and receives no number from FilePicPath.
                        path = bllUpLoadPic.GetUpLoadPicPath(path, pathsizehzarr[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, string.Empty);
                    }
                    catch (Exception e1)
                    {
                        Response.Write("<script>alert('" + e1.Message + "');frameElement.api.close();</script>"); Response.End();
                    }
                    switch (fIeldid)
                    {
                        case "pic":
                            // Here the small field is written only when thumbnails are enabled;
                            // otherwise the script leaves it as it is.
                            if (isSmall)
                                pathsmallResult = bllUpLoadPic.GetUpLoadPicPath(path, pathsizehzarr[0], false, forceWidth, bImageWidth, bImageHeight, forceHeight, bImageBili, forceBili,  string.Empty);
                            if (isSmall)
                            {
                                Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + path + "';window.parent.ObriLin_$('" + ControlId + "_small').value='" + pathsmallResult + "';frameElement.api.close();</script>");
                            }
                            else
                            {
                                Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + path + "';frameElement.api.close();</script>");
                            }
                            break;
                        case "piccut":
                            bllUpLoadPic.FieldPicCut(path, pathsizehzarr[0], modelField.Content);
                            // showPicJs is always empty in this branch, because only the upload
                            // branch builds it.
                            Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + path + "';" + showPicJs + "frameElement.api.close();</script>");
                            break;
                    }
                }
                else
                {
                    // The typed address is JavaScript-string-encoded before it is placed inside
                    // the single-quoted script string.
                    Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + HttpUtility.JavaScriptStringEncode(txtWebUrl.Text.Trim()) + "';frameElement.api.close();</script>");
                }
                break;
        }
    }
    #endregion
}

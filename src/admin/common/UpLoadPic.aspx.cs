/*
 * Serves the admin picture-upload dialog. The dialog runs inside a frame and hands its result back
 * to the parent page through a script that the page writes. Page_Load reads ControlId and FieldId
 * from the query string and loads the site settings and the field record. On first load it also
 * fills the watermark and resize controls from the field's comma-separated Content. Button1_Click
 * re-reads that Content, which travels in txtAutoSmall across the postback, to choose thumbnail
 * and preview behaviour. It then uploads a local file or downloads a remote one and writes script
 * that sets the parent's inputs and closes the dialog. modelField and modelSite are loaded on
 * every request, postbacks included, because the click handler reads both.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

public class admin_common_UpLoadPic : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected TextBox FilePicPath;
    protected RadioButton upload1;
    protected HtmlInputFile File1;
    protected RadioButton upload2;
    protected TextBox txtbrowseserver;
    protected RadioButton upload3;
    protected TextBox txtWebUrl;
    protected CheckBox DownLoadPic;
    protected TextBox txtAutoSmall;
    protected CheckBox WaterMark;
    protected CheckBox NewSize;
    protected CheckBox Fastness;
    protected RadioButton newsize1;
    protected TextBox txtBiLi;
    protected RadioButton newsize2;
    protected TextBox txtWidth;
    protected TextBox txtHeight;
    protected Button Button1;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    /// <summary>
    /// Holds the JavaScript-escaped id of the parent page's input. Every script written back
    /// targets this id or an id formed by appending _small or _showpic to it.
    /// </summary>
    protected string ControlId = string.Empty;
    D.BLL.B_UpLoadPic bllUpLoadPic = new D.BLL.B_UpLoadPic();
    D.BLL.B_DownWebFile bllDownWebFile = new D.BLL.B_DownWebFile();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.Model.M_Field modelField = new D.Model.M_Field();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    /// <summary>
    /// Stays 0 when the query string has no FieldId or holds a non-numeric one; modelField is still
    /// looked up with that value.
    /// </summary>
    private int FieldId;
    /// <summary>
    /// Hides the base Profile member with a typed view, made by casting Context.Profile to
    /// DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();//当前页不缓冲
        // The login check runs before any site or field data is read.
        bllAdmin.CheckIsLogin();

        // Button1_Click builds the preview URL from these site settings, so they are loaded on
        // postbacks as well as on first load.
        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                // Escaping quotes and backslashes lets the id sit inside the single-quoted
                // JavaScript literals built in Button1_Click.
                ControlId = HttpUtility.JavaScriptStringEncode(Request.QueryString["ControlId"]);
            }
            catch { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                // A non-numeric value throws here and the exception is swallowed, so FieldId keeps
                // 0.
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }

        // Loaded on every request because Button1_Click reads FieldData and Content from it; the
        // handler treats null as a plain picture field.
        modelField = bllField.GetModel(FieldId);

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            if (modelField != null)
            {
                // The raw Content is copied into txtAutoSmall so Button1_Click can parse the
                // thumbnail options from it after postback.
                txtAutoSmall.Text = modelField.Content;
                // Too few pairs, or a pair without '=', throws. The catch then only selects
                // newsize1 and keeps whatever controls were already set.
                try
                {
                    // Content is read by position as key=value pairs: [0] watermark flag, [1]
                    // resize mode, [2] ratio, [3] width, [4] height, [5] a flag that locks the
                    // controls when it is 0. For example, first values 1,3,50,800,600,1 check
                    // WaterMark, NewSize and newsize2 and fill in 50, 800 and 600.
                    string[] field = modelField.Content.Split(',');
                    string isWater = field[5].Split('=')[1];
                    if (field[0].Split('=')[1] == "1")
                        WaterMark.Checked = true;
                    txtBiLi.Text = field[2].Split('=')[1].ToString();
                    txtWidth.Text = field[3].Split('=')[1].ToString();
                    txtHeight.Text = field[4].Split('=')[1].ToString();
                    // Mode 1 checks NewSize and newsize1, mode 2 checks Fastness and newsize2, and
                    // mode 3 checks NewSize and newsize2. Any other value leaves all of them
                    // unchecked.
                    switch (field[1].Split('=')[1])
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
                    // When the sixth value is 0, the user cannot change the field's stored
                    // watermark and size settings.
                    if (isWater == "0")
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
                newsize1.Checked = true;
        }
    }

    /// <summary>
    /// Works in three stages: pick the source mode from the radio buttons, parse thumbnail options
    /// from Content, then process the picture and write the closing script. Anything other than
    /// upload1 or upload2 counts as mode 3.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string LocalType = string.Empty;
        if (upload1.Checked)
            LocalType = "1";
        else if (upload2.Checked)
            LocalType = "2";
        else
            LocalType = "3";

        // FilePicPath holds "folder|number". [0] is the folder used in paths and URLs, and [1] is
        // parsed as the integer argument for local uploads. For example, "news|2" gives folder
        // news and the value 2.
        string[] UploadFolder = FilePicPath.Text.Trim().Split('|');
        string PicPath = string.Empty;
        string AutoSmall = txtAutoSmall.Text;
        string SmallPic = string.Empty;
        bool issmall = false;

        // With no field record the upload is handled as an ordinary picture field.
        string pictype = "pic";
        if (modelField != null)
            pictype = modelField.FieldData.ToLower();

        int prewidth = 0;
        int preheight = 0;
        int smallwidth = 0;
        int smallheight = 0;

        int multiple = 0;

        bool IsWaterMark = false;
        bool HasOneSize = false;
        bool ResizeOneSize = false;

        switch (pictype)
        {
            case "pic":
                // Thumbnail options sit at Content positions 7 to 12: [7] a bool enabling the
                // small picture, [8] to [11] integers, and [12] the multiple flag that turns on
                // the preview script. If a parse fails, values already read are kept and the rest
                // stay at their defaults.
                if (AutoSmall.Length > 0)
                {
                    try
                    {
                        issmall = bool.Parse(AutoSmall.Split(',')[7].Split('=')[1]);
                        prewidth = int.Parse(AutoSmall.Split(',')[8].Split('=')[1]);
                        preheight = int.Parse(AutoSmall.Split(',')[9].Split('=')[1]);
                        smallwidth = int.Parse(AutoSmall.Split(',')[10].Split('=')[1]);
                        smallheight = int.Parse(AutoSmall.Split(',')[11].Split('=')[1]);
                        multiple = int.Parse(AutoSmall.Split(',')[12].Split('=')[1]);
                        // The value at position 11 picks the small picture's flags. 1 sets
                        // IsWaterMark and ResizeOneSize, 2 sets HasOneSize, 3 sets IsWaterMark,
                        // and any other value sets none.
                        switch (smallheight)
                        {
                            case 1:
                                IsWaterMark = true;
                                ResizeOneSize = true;
                                break;
                            case 2:
                                HasOneSize = true;
                                break;
                            case 3:
                                IsWaterMark = true;
                                break;
                        }
                    }
                    catch { }
                }
                break;
            // Cut fields read only position 8, which becomes the multiple flag.
            case "piccut":
                try
                {
                    multiple = int.Parse(AutoSmall.Split(',')[8].Split('=')[1]);
                }
                catch { }
                break;
        }

        string popUploadPic = string.Empty;

        switch (LocalType)
        {
            case "1":
                //本地图片上传                  
                try
                {
                    // Each int.Parse throws on an empty or non-numeric box, and so does reading a
                    // FilePicPath that has no '|' part. The catch alerts the message and
                    // Response.End stops the request, so nothing below runs with an empty PicPath.
                    PicPath = bllUpLoadPic.GetUpLoadPicPath(File1.PostedFile, UploadFolder[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, int.Parse(UploadFolder[1]), string.Empty);
                }
                catch (Exception ex)
                {
                    Response.Write("<script>alert('" + ex.Message + "');frameElement.api.close();</script>");
                    Response.End();
                }

                // The preview URL is built on UploadFolderToDomain when UploadFolderToPath
                // contains ":\\", and on the application root otherwise. Either way it ends in
                // /UploadFolder/folder/PicPath.
                if (multiple == 1)
                {
                    if (modelSite.UploadFolderToPath.IndexOf(":\\") != -1)
                        popUploadPic = "window.parent.ObriLin_$('" + ControlId + "_showpic').src='" + modelSite.UploadFolderToDomain + "/" + modelSite.UploadFolder + "/" + UploadFolder[0] + "/" + PicPath + "';";
                    else
                        popUploadPic = "window.parent.ObriLin_$('" + ControlId + "_showpic').src='" + D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + UploadFolder[0] + "/" + PicPath + "';";
                }

                switch (pictype)
                {
                    case "pic":
                        // The small picture is made from the same posted file with the watermark
                        // off. The Content values go into the argument slots the main call uses
                        // for NewSize, width, height, newsize1, ratio and Fastness. Its name is
                        // "small_" plus the main file's name without extension. Without issmall,
                        // the main path also serves as the small path.
                        if (issmall)
                            SmallPic = bllUpLoadPic.GetUpLoadPicPath(File1.PostedFile, UploadFolder[0], false, IsWaterMark, preheight, smallwidth, ResizeOneSize, prewidth, HasOneSize, int.Parse(UploadFolder[1]), "small_" + System.IO.Path.GetFileNameWithoutExtension(PicPath));
                        else
                            SmallPic = PicPath;

                        // The _small input is filled only when the parent page has one. Any
                        // preview script runs before the dialog closes.
                        Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + PicPath + "';" +
                                       "if(window.parent.ObriLin_$('" + ControlId + "_small')!=null){window.parent.ObriLin_$('" + ControlId + "_small').value='" + SmallPic + "';}" + popUploadPic + "" +
                                       "frameElement.api.close();</script>");
                        break;
                    case "piccut":
                        // modelField is non-null here because "piccut" can only come from it.
                        // FieldPicCut receives the uploaded path, the folder and the field's
                        // stored Content.
                        bllUpLoadPic.FieldPicCut(PicPath, UploadFolder[0], modelField.Content);
                        Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + PicPath + "';" + popUploadPic + "frameElement.api.close();</script>");
                        break;
                }
                break;
            case "3":
                //下载远程图片
                if (DownLoadPic.Checked)
                {
                    try
                    {
                        // The remote picture is first downloaded into the chosen folder. Its
                        // returned path then goes through the same size options, with the
                        // watermark off for the main picture.
                        PicPath = bllDownWebFile.DownWebPic(txtWebUrl.Text.Trim(), UploadFolder[0]);
                        PicPath = bllUpLoadPic.GetUpLoadPicPath(PicPath, UploadFolder[0], false, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, string.Empty);
                    }
                    catch (Exception ex)
                    {
                        Response.Write("<script>alert('" + ex.Message + "');frameElement.api.close();</script>");
                        Response.End();
                    }

                    switch (pictype)
                    {
                        case "pic":
                            if (issmall)
                            {
                                // The small picture here is built from the downloaded file rather
                                // than from a posted one.
                                SmallPic = bllUpLoadPic.GetUpLoadPicPath(PicPath, UploadFolder[0], false, IsWaterMark, preheight, smallwidth, ResizeOneSize, prewidth, HasOneSize, string.Empty);
                                Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + PicPath + "';" +
                                           "if(window.parent.ObriLin_$('" + ControlId + "_small')!=null){window.parent.ObriLin_$('" + ControlId + "_small').value='" + SmallPic + "';}frameElement.api.close();</script>");
                            }
                            else
                            {
                                Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + PicPath + "';frameElement.api.close();</script>");
                            }
                            break;
                        case "piccut":
                            bllUpLoadPic.FieldPicCut(PicPath, UploadFolder[0], modelField.Content);
                            Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + PicPath + "';" + popUploadPic + "frameElement.api.close();</script>");
                            break;
                    }
                }
                else
                {
                    // When DownLoadPic is unchecked, nothing is downloaded and the typed URL
                    // itself becomes the field value.
                    Response.Write("<script>window.parent.ObriLin_$('" + ControlId + "').value='" + txtWebUrl.Text.Trim() + "';frameElement.api.close();</script>");
                }
                break;

        }
    }
}

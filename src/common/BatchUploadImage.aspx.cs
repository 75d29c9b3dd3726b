/*
 * Serves a popup dialog that uploads up to four images for one content field and hands the saved
 * paths back to a list box in the parent window. Page_Load reads ControlId and FieldId from the
 * query string. On first load it uses the field's comma-separated settings to preset the watermark
 * and resize controls. Button1_Click saves each posted file with those options. For each saved
 * file it writes script that adds an option to the parent's list box. It then calls the parent's
 * ListBoxText and closes the dialog. ControlId is set on every request, so the click handler can
 * use it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;

public partial class common_BatchUploadImage : System.Web.UI.Page
{
    /// <summary>
    /// Id of the list box in the parent window that receives the uploaded entries. It stays empty
    /// when the query string has no ControlId.
    /// </summary>
    protected string ControlId = string.Empty;
    private D.BLL.B_UpLoadPic bllUpLoadPic = new D.BLL.B_UpLoadPic();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.Model.M_Field modelField = new D.Model.M_Field();

    /// <summary>
    /// Stays 0 when FieldId is absent or not an integer, because the parse failure below is
    /// swallowed.
    /// </summary>
    private int FieldId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch
            {
            }
        }
        // Only the first load presets the controls, so values the user changed are not reset when
        // the form posts back.
        if (!this.Page.IsPostBack)
        {
            modelField = bllField.GetModel(FieldId);
            if (modelField != null)
            {
                try
                {
                    //类型，最大数量，图片路径类型 图片后缀
                    string[] FieldContent = modelField.Content.Split(',');  //取得类型
                    // Each Content entry is a key=value pair read by position: 4 is watermark, 5
                    // is size mode, 6 is ratio, 7 is width, 8 is height and 9 is path type. If
                    // there are fewer than ten entries, or an entry has no '=', an exception is
                    // thrown and the catch below runs.
                    string PicPath = FieldContent[9].Split('=')[1];
                    string IsWMark = FieldContent[4].Split('=')[1];
                    if (IsWMark == "1") WaterMark.Checked = true; //文件水印
                    txtBiLi.Text = FieldContent[6].Split('=')[1];      //压缩比例
                    txtWidth.Text = FieldContent[7].Split('=')[1];      //压缩宽度
                    txtHeight.Text = FieldContent[8].Split('=')[1];      //压缩高度
                    string PicSize = FieldContent[5].Split('=')[1];
                    // Size mode 1 checks NewSize and newsize1, 2 checks Fastness and newsize2, and
                    // 3 checks NewSize and newsize2. Any other value leaves all four unchecked.
                    switch (PicSize)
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
                    // Path type "0" disables every watermark and resize control, so the user
                    // cannot change those options.
                    if (PicPath == "0")  //不存储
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
                catch
                {
                    // Any failure while reading the settings falls back to checking only newsize1.
                    newsize1.Checked = true;
                }
            }
            else
            {
                newsize1.Checked = true;
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string param = FilePicPath.Text.Trim();
        // paramFileds[0] is passed to GetUpLoadPicPath and paramFileds[1] is parsed to an int. If
        // the text has no '|', index 1 throws inside the try and the alert path runs.
        string[] paramFileds = param.Split('|');
        int i = 0;
        for (int j = 1; j <= 4; j++)
        {
            // Each pass pairs File1 to File4 with the matching txtName and txtContent boxes, so
            // all three controls must exist for every number 1 to 4.
            HtmlInputFile fil = (HtmlInputFile)this.Page.FindControl("File" + j);
            TextBox TitleName = (TextBox)this.Page.FindControl("txtName" + j);
            TextBox PicNote = (TextBox)this.Page.FindControl("txtContent" + j);

            string PicPath;
            if (fil.PostedFile != null && fil.PostedFile.FileName != "")
            {
                PicPath = string.Empty;
                try
                {
                    // The width, height and ratio boxes are parsed here. A non-numeric value
                    // throws, and the catch below handles it.
                    PicPath = bllUpLoadPic.GetUpLoadPicPath(fil.PostedFile, paramFileds[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, int.Parse(paramFileds[1]), string.Empty);
                }
                catch (Exception exc)
                {
                    Response.Write("<script>alert('" + exc.Message + "');frameElement.api.close();</script>");
                    // Response.End stops the request, so files after the failing one are not
                    // processed.
                    Response.End();
                }
                // The new option's text and value are both "title|path|note". Commas in the title
                // become underscores, and the note is encoded and then URL-encoded. For example,
                // title "a,b" with path "/up/x.jpg" gives "a_b|/up/x.jpg|" followed by the encoded
                // note. The two trailing true arguments make the option selected.
                Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");var length = lst1.options.length;var len=length+1;var v = \"" + HttpUtility.JavaScriptStringEncode(TitleName.Text.Trim().Replace(",", "_")) + "|" + PicPath + "|" + Function.UrlEncode(Function.Encode(PicNote.Text.Trim())) + "\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[length] = new Option(v,v,true,true);</script>");
                i++;
            }

        }
        // Runs after the loop even when no file was posted, so the parent is always notified and
        // the dialog always closes.
        Response.Write("<script>window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");
    }
}

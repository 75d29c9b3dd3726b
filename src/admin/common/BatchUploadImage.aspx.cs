/*
 * Lets a logged-in admin upload up to four images in one post and adds each result as an option in
 * a list box on the parent page. Page_Load reads ControlId and FieldId from the query string. On
 * first load it fills the watermark and resize controls from the field's comma-separated Content.
 * Button1_Click passes those control values, with the path and size from FilePicPath, to
 * B_UpLoadPic for each filled file input. It then writes script that adds the options, calls the
 * parent's ListBoxText and closes the dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using D.Common;
using D.Model;
using D.BLL;

public partial class admin_common_BatchUploadImage : System.Web.UI.Page
{
    protected string ControlId = string.Empty;
    B_UpLoadPic bllUpLoadPic = new B_UpLoadPic();
    B_Admin bllAdmin = new B_Admin();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    /// <summary>
    /// Stays 0 when FieldId is absent or not an integer, because the parse failure is swallowed.
    /// </summary>
    private int FieldId;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try { FieldId = int.Parse(Request.QueryString["FieldId"]); }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            modelField = bllField.GetModel(FieldId);
            if (modelField != null)
            {
                try
                {
                    // Content is read by position as key=value pieces, using the text after the
                    // first '='. Index 4 is the watermark flag, 5 the resize mode, 6 the ratio, 7
                    // the width, 8 the height and 9 the flag that locks the controls.
                    string[] Content = modelField.Content.Split(',');
                    string strFastness = Content[9].Split('=')[1];
                    if (Content[4].Split('=')[1] == "1") WaterMark.Checked = true;
                    txtBiLi.Text = Content[6].Split('=')[1];
                    txtWidth.Text = Content[7].Split('=')[1];
                    txtHeight.Text = Content[8].Split('=')[1];
                    // Mode 1 checks NewSize and newsize1, mode 2 checks Fastness and newsize2, and
                    // mode 3 checks NewSize and newsize2. Any other value leaves all four
                    // unchecked.
                    switch (Content[5].Split('=')[1])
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
                    // A value of "0" disables every option control, so the upload runs with the
                    // settings shown.
                    if (strFastness == "0")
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
                    // A Content that is too short or lacks an '=' lands here and falls back to
                    // newsize1 checked, the same as when no field is found.
                    newsize1.Checked = true;
                }
            }
            else newsize1.Checked = true;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the first two pieces are used. Piece 0 is the upload path, and piece 1 is parsed as
        // an int for the size argument.
        string information = FilePicPath.Text.Trim();
        //地址|文件大小(字节)|格式|质量
        string[] FilePicArr = information.Split('|');
        int num = 0;
        // Looks up File1..File4 with the matching txtName and txtContent boxes by name; an input
        // with no chosen file is skipped.
        for (int i = 1; i <= 4; i++)
        {
            HtmlInputFile file = (HtmlInputFile)this.Page.FindControl("File" + i);
            TextBox txtname = (TextBox)this.Page.FindControl("txtName" + i);
            TextBox txtcontent = (TextBox)this.Page.FindControl("txtContent" + i);
            if (file.PostedFile != null && file.PostedFile.FileName != "")
            {
                string FilePic=string.Empty;
                try
                {
                    // Width, height and ratio are parsed for every upload, so a blank or
                    // non-numeric box throws and ends the response through the catch below.
                    FilePic = bllUpLoadPic.GetUpLoadPicPath(file.PostedFile,FilePicArr[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, int.Parse(FilePicArr[1]), string.Empty);
                }
                catch (Exception ex)
                {
                    Response.Write("<script>alert('" + ex.Message + "');frameElement.api.close();</script>");
                    Response.End();
                }
                // Appends an option at index length of the parent's list, with value and text both
                // "name|path|content". Commas in the name become "_", and the content is encoded
                // and then URL-encoded.
                Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");var length = lst1.options.length;var len=length+1;var v = \"" + HttpUtility.JavaScriptStringEncode(txtname.Text.Trim().Replace(",", "_")) + "|" + HttpUtility.JavaScriptStringEncode(FilePic) + "|" + Function.UrlEncode(Function.Encode(txtcontent.Text.Trim())) + "\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[length] = new Option(v,v,true,true);</script>");
                num++;
            }
        }
        // Runs once after the loop, even when no file was chosen.
        Response.Write("<script>window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");
    }
}

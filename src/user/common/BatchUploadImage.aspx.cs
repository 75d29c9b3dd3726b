/*
 * Serves a popup page where a logged-in user uploads up to four images at once. Each result is
 * appended as an option to a list box in the parent window. On first load, the stored settings
 * string of the field named by the FieldId query value presets the watermark and resize controls.
 * On submit, each posted file goes to the image upload logic together with those control values,
 * and the returned path is joined with the typed name and description. A final script asks the
 * parent to refresh its list box text and then closes the dialog.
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

public partial class user_common_BatchUploadImage : System.Web.UI.Page
{
    #region 变量
    /// <summary>
    /// Id of the parent-window list box that receives the uploaded entries; it stays empty when the
    /// query string omits it.
    /// </summary>
    protected string ControlId = string.Empty;
    B_UpLoadPic bllUpLoadPic = new B_UpLoadPic();
    B_User bllUser = new B_User();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    #endregion

    /// <summary>
    /// Stays 0 when FieldId is missing or not an integer, because the parse failure is swallowed;
    /// GetModel is then called with 0.
    /// </summary>
    private int FieldId;
    #region 页面加载代码
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllUser.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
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
        if (!IsPostBack)
        {
            modelField = bllField.GetModel(FieldId);
            if (modelField != null)
            {
                try
                {
                    // Settings are comma-separated key=value pairs read by position: index 4 is
                    // the watermark flag, 5 the resize mode, 6 the ratio, 7 the width, 8 the
                    // height, and 9 whether these options may be changed. With fewer than ten
                    // entries an exception is thrown, and the catch only checks newsize1.
                    string[] autosmall = modelField.Content.Split(',');
                    string autosmallneed = autosmall[9].Split('=')[1];
                    if (autosmall[4].Split('=')[1] == "1") WaterMark.Checked = true;
                    txtBiLi.Text = autosmall[6].Split('=')[1];
                    txtWidth.Text = autosmall[7].Split('=')[1];
                    txtHeight.Text = autosmall[8].Split('=')[1];
                    // Mode 1 checks NewSize and newsize1, mode 2 checks Fastness and newsize2, and
                    // mode 3 checks NewSize and newsize2; mode 0 and unknown values check nothing.
                    switch (autosmall[5].Split('=')[1])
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
                    // A value of 0 disables every option control, so the user cannot change the
                    // preset values.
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
        // FilePicPath holds two values separated by '|': the target folder at index 0, and at
        // index 1 an integer passed as the last numeric upload argument. If the '|' is missing,
        // index 1 throws inside the try below.
        string pathsizehz = FilePicPath.Text.Trim();

        string[] pathsizehzarr = pathsizehz.Split('|');


        int iright = 0;
        // Controls File1 to File4, txtName1 to txtName4 and txtContent1 to txtContent4 are looked
        // up by id, so the markup must keep these names. Slots with no chosen file are skipped.
        for (int i = 1; i <= 4; i++)
        {
            HtmlInputFile file = (HtmlInputFile)Page.FindControl("File" + i);
            TextBox txtname = (TextBox)Page.FindControl("txtName" + i);
            TextBox txtcontent = (TextBox)Page.FindControl("txtContent" + i);
            if (file.PostedFile != null && file.PostedFile.FileName != "")
            {
                string path = string.Empty;
                try
                {
                    // Non-numeric width, height or ratio text throws here as well, just like
                    // upload failures. The catch alerts the message, closes the dialog and ends
                    // the response, so later slots are not processed.
                    path = bllUpLoadPic.GetUpLoadPicPath(file.PostedFile, pathsizehzarr[0], WaterMark.Checked, NewSize.Checked, int.Parse(txtWidth.Text.Trim()), int.Parse(txtHeight.Text.Trim()), newsize1.Checked, int.Parse(txtBiLi.Text.Trim()), Fastness.Checked, (int.Parse(pathsizehzarr[1])), string.Empty);
                }
                catch (Exception e1)
                {
                    Response.Write("<script>alert('" + e1.Message + "');frameElement.api.close();</script>"); Response.End();
                }
                // Each entry becomes name|path|description and is added as a new selected option
                // at the end of the parent list box. Commas in the name are replaced by '_', and
                // the description passes through Function.Encode and then Function.UrlEncode.
                Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) +
                    "\");var length = lst1.options.length;var len=length+1;var v = \"" + HttpUtility.JavaScriptStringEncode(txtname.Text.Trim().Replace(",", "_") + "|" + path + "|" + Function.UrlEncode(Function.Encode(txtcontent.Text.Trim()))) + "\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[length] = new Option(v,v,true,true);</script>");
                iright++;
            }
        }
        // Runs once after the loop, even when no file was chosen, so each completed postback
        // refreshes the parent list text and closes the dialog.
        Response.Write("<script>window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");
    }
    #endregion
}

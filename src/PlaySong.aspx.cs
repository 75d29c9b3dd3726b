/*
 * Opens the music player, reading ModelId and a list of song ids and handing them to the
 * client-side LoadPlayList.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using D.Music;

public partial class PlaySong : System.Web.UI.Page
{
    private int ModelId;
    private string Id=string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers D.Music's B_Common with AjaxPro so the player script can call it.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Common));
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        // Id is required, since Replace on a missing value throws; underscores become commas, e.g.
        // "3_7_9" becomes "3,7,9".
        Id = Request.QueryString["Id"].Replace("_", ",");
        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "PlayList", "<script>LoadPlayList('" + ModelId + "','" + HttpUtility.JavaScriptStringEncode(Id) + "')</script>", false);
        // The title is set only on the first request.
        if (!Page.IsPostBack) Page.Title = "试听音乐——蓝海内容管理系统(ObriLin)音乐播放器";
    }
}

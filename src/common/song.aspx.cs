/*
 * Serves an ASX 3.0 playlist for one music record. Id and ModelId select the content model, whose
 * table is used to load the record. The record's Click count is increased when that column exists.
 * MusicUrl is resolved to a full address, and a playlist with a single entry pointing to it is
 * written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.Common;
using D.Model;
using D.BLL;
using D.Music;

public partial class common_song : System.Web.UI.Page
{
    private D.Music.B_Music bllMusic = new D.Music.B_Music();
    private B_InfoModel bllInfoModel = new B_InfoModel();
    private M_InfoModel modelInfoModel = new M_InfoModel();
    private M_Site modelSite = new M_Site();
    private B_Site bllSite = new B_Site();
    private B_Create bllCreate = new B_Create();
    private B_Info bllInfo = new B_Info();
    private int Id;
    private int ModelId;
    /// <summary>
    /// 初始化
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        modelSite = bllSite.GetModel();
        // This unguarded parse throws when Id is missing or not an integer, before the guarded
        // parse below runs.
        Id = int.Parse(Request.QueryString["Id"]);
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // ModelId stays 0 when the query value is absent or not an integer.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        DataRow InfoRow = bllMusic.GetMusicInfo(modelInfoModel.TableName, Id);
        // The view counter goes up by 1 only when the loaded row has a Click column.
        if (bllCreate.CheckColumn(InfoRow, "Click"))
        {
            bllInfo.UpdateNum(modelInfoModel.TableName, "Id", Id, "Click", 1);
        }
        string url = InfoRow["MusicUrl"].ToString().Replace("+", " ").Replace("%2f", "/").Replace("%3a", ":");
        if (!Function.CheckUrl(Function.UrlDecode(url)))
        {
            // A value that CheckUrl does not accept is treated as a file name under the upload
            // folder. For example, "x.mp3" with folder "UploadFiles" and model "music" becomes
            // root + "/UploadFiles/music/x.mp3".
            url = Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + modelInfoModel.ModelEnName + "/" + url;
        }
        StringBuilder strXML = new StringBuilder();
        strXML.AppendLine("<ASX Version=\"3.0\">");
        strXML.AppendLine("<Title>示例内容管理系统提供</Title>");
        strXML.AppendLine("<Abstract>ObriLin</Abstract>");
        strXML.AppendLine("<MoreInfo href=\"描述信息\"/>");
        strXML.AppendLine("<Entry>");
        // The playlist's only entry points the player at the resolved address.
        strXML.AppendLine("<Ref href=\"" + url + "\" />");
        strXML.AppendLine("<Title></Title>");
        strXML.AppendLine("<Author></Author>");
        strXML.AppendLine("<Copyright></Copyright>");
        strXML.AppendLine("</Entry>");
        strXML.AppendLine("</ASX>");
        Response.Write(strXML.ToString());
    }
}

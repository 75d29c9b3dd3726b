using System.Data;
using System.Text;
using System.Web;
using AjaxPro;

namespace D.Music
{
    /// <summary>
    /// 音乐试听页（PlaySong.aspx）的脚本调用的方法
    /// </summary>
    public class B_Common
    {
        /// <summary>
        /// 试听列表：模型 modelId 中编号 ids（逗号分开）的每首音乐的标题与播放器（播放 common/song.aspx 给出的播放列表）
        /// </summary>
        [AjaxMethod]
        public string GetPlayList(int modelId, string ids)
        {
            string tableName = new D.BLL.B_InfoModel().GetModel(modelId).TableName;
            StringBuilder sb = new StringBuilder();
            foreach (string s in (ids ?? "").Split(','))
            {
                int id;
                DataRow row = int.TryParse(s, out id) && tableName.Length > 0 ? new B_Music().GetMusicInfo(tableName, id) : null;
                if (row == null)
                    continue;
                string title = row.Table.Columns.Contains("Title") ? row["Title"].ToString() : id.ToString();
                sb.Append("<div>" + HttpUtility.HtmlEncode(title) + " <embed src=\"common/song.aspx?ModelId=" + modelId + "&amp;Id=" + id + "\" type=\"video/x-ms-asf\" autostart=\"" + (sb.Length == 0 ? "true" : "false") + "\" width=\"300\" height=\"45\" /></div>");
            }
            return sb.ToString();
        }
    }
}

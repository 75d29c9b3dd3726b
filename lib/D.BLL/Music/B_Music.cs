using System.Data;

namespace D.Music
{
    /// <summary>
    /// 音乐模型的试听（PlaySong.aspx、common/song.aspx）
    /// </summary>
    public class B_Music
    {
        /// <summary>
        /// 模型表 tableName 中编号 id 的音乐信息（含音乐地址字段 MusicUrl），没有时为 null
        /// </summary>
        public DataRow GetMusicInfo(string tableName, int id)
        {
            return new D.BLL.B_Info().GetInfo(tableName, "Id", id);
        }
    }
}

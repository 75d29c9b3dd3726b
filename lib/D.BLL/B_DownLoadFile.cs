namespace D.BLL
{
    /// <summary>
    /// 文件下载（数据字典页建有它的实例）（其成员由所属模块补上）
    /// </summary>
    public class B_DownLoadFile
    {
    }
}

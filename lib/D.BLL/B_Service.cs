using System.Data;
using System.IO;
using System.Web;
using D.Common;

namespace D.BLL
{
    /// <summary>
    /// 客服中心：客服图标样式（name）、六个 QQ 及其称呼、邮箱、三个电话与传真，存在配置目录的 service.config（XML）
    /// </summary>
    public class B_Service
    {
        private static readonly string[] Fields = { "name", "qqyi", "qqyiname", "qqer", "qqername", "qqsan", "qqsanname", "qqsi", "qqsiname", "qqwu", "qqwuname", "qqliu", "qqliuname", "email", "emailname", "telyi", "teler", "telsan", "fax" };

        private static string FilePath
        {
            get { return HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/" + Param.ConfDir + "/service.config"); }
        }

        /// <summary>
        /// 读取客服设置：一行，列为 Fields
        /// </summary>
        public DataTable readXml()
        {
            DataTable dt = new DataTable("service");
            foreach (string f in Fields)
                dt.Columns.Add(f, typeof(string));
            if (File.Exists(FilePath))
                dt.ReadXml(FilePath);
            if (dt.Rows.Count == 0)
                dt.Rows.Add(dt.NewRow());
            return dt;
        }

        /// <summary>
        /// 保存客服设置（参数顺序同 Fields）
        /// </summary>
        public void saveXml(params string[] values)
        {
            DataTable dt = readXml();
            for (int i = 0; i < Fields.Length; i++)
                dt.Rows[0][Fields[i]] = values[i];
            dt.WriteXml(FilePath);
        }
    }
}

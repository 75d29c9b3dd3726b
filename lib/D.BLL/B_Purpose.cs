using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 广告用途（D_Purpose）：标签页面只用到它的列表
    /// </summary>
    public class B_Purpose
    {
        /// <summary>
        /// 全部广告用途
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Purpose] ORDER BY [Id]");
        }

        private ITable<M_Purpose> dal = new Table<M_Purpose>("D_Purpose", "Id");

        public int Add(M_Purpose model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Purpose model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Purpose GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 特效的 JS 文件路径（相对网站根目录）：Page 为空时为 /js/purpose/Id.js
        /// </summary>
        internal static string JsPath(M_Purpose model)
        {
            return model.Page.Trim().Length > 0 ? model.Page.Trim() : "/js/purpose/" + model.Id + ".js";
        }

        /// <summary>
        /// 生成特效的 JS 文件（按 Encoding 编码）：图片列表（Image，每行一张，以 $ 分开）放进 PurposeImages 数组，
        /// 接着是特效的脚本 jsCode，最后 document.write 出 htmlCode
        /// </summary>
        public void CreateJS(int id)
        {
            M_Purpose model = GetModel(id);
            if (model == null) return;
            StringBuilder js = new StringBuilder();
            js.Append("var PurposeImages = [");
            js.Append(string.Join(",", model.Image.Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries).Select(i => HttpUtility.JavaScriptStringEncode(i.Trim(), true))));
            js.Append("];\r\n");
            js.Append(model.jsCode);
            js.Append("\r\ndocument.write(" + HttpUtility.JavaScriptStringEncode(model.htmlCode, true) + ");\r\n");
            string file = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + JsPath(model));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, js.ToString(), Encoding.GetEncoding(string.IsNullOrEmpty(model.Encoding) ? "utf-8" : model.Encoding));
        }
    }
}

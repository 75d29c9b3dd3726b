using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 标签生成文件（D_LabelToFile）：每个标签至多一条，按标签编号存取
    /// </summary>
    public class B_LabelToFile
    {
        private ITable<M_LabelToFile> dal = new Table<M_LabelToFile>("D_LabelToFile", "Id");

        public int Add(M_LabelToFile model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改该标签的文件设置，添加时间不变
        /// </summary>
        public bool Update(M_LabelToFile model)
        {
            M_LabelToFile old = GetModel(model.LabelId);
            if (old == null)
                return false;
            model.Id = old.Id;
            model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        public bool Delete(int labelId)
        {
            return dal.Delete("[LabelId]=@LabelId", new SqlParameter("@LabelId", labelId)) > 0;
        }

        /// <summary>
        /// 该标签的文件设置，没有时返回 null
        /// </summary>
        public M_LabelToFile GetModel(int labelId)
        {
            return dal.GetModel("[LabelId]=@LabelId", new SqlParameter("@LabelId", labelId));
        }

        public bool Exists(int labelId)
        {
            return GetModel(labelId) != null;
        }

        /// <summary>
        /// 把标签解析后的输出写到网站根目录下的 FilePath/FileName.ExpandName（编码为 Encoding），返回文件的物理路径
        /// </summary>
        public string CreateFile(int labelId)
        {
            M_LabelToFile model = GetModel(labelId);
            M_Label label = new B_Label().GetModel(labelId);
            if (model == null || label == null)
                throw new ArgumentException("标签或其文件设置不存在");
            string folder = Path.Combine(Param.SiteRootPath, model.FilePath.Trim('/'));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, model.FileName + "." + model.ExpandName);
            Encoding encoding = model.Encoding.Length == 0 || model.Encoding.Equals("utf-8", StringComparison.OrdinalIgnoreCase) ? new UTF8Encoding(false) : Encoding.GetEncoding(model.Encoding);
            File.WriteAllText(path, new B_Create().GetTemplateContent(label.Name), encoding);
            return path;
        }
    }
}

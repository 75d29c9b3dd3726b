using System.IO;
using D.Common;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// 办公文件（D_OA_File）：文件存在上传目录的 oa/ 下
    /// </summary>
    public class B_File
    {
        private ITable<M_File> dal = new Table<M_File>("D_OA_File", "Id");

        public int Add(M_File model)
        {
            return dal.Add(model);
        }

        public bool Update(M_File model)
        {
            return dal.Update(model);
        }

        public M_File GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 删除文件记录及上传目录中的文件
        /// </summary>
        public bool Delete(int id)
        {
            M_File model = GetModel(id);
            if (model == null)
                return false;
            string path = System.Web.HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/oa/" + model.filePath);
            if (model.filePath.Length > 0 && File.Exists(path))
                File.Delete(path);
            return dal.Delete(id);
        }

        /// <summary>
        /// 文件的扩展名（小写，不带点），列表按它显示文件类型
        /// </summary>
        public string GetFileExtension(string path)
        {
            return Path.GetExtension(path ?? "").TrimStart('.').ToLower();
        }
    }
}

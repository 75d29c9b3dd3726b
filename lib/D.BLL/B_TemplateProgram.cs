using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 模板方案（D_TemplateProgram）：网站模板目录下的一个子目录
    /// </summary>
    public class B_TemplateProgram
    {
        private ITable<M_TemplateProgram> dal = new Table<M_TemplateProgram>("D_TemplateProgram", "Id");

        /// <summary>
        /// 添加方案，返回新方案的 Id
        /// </summary>
        public int Add(M_TemplateProgram model)
        {
            return dal.Add(model);
        }

        public bool Update(M_TemplateProgram model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除方案记录（模板目录中的文件保留）
        /// </summary>
        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_TemplateProgram GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 全部方案
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable("", "[Id]");
        }

        /// <summary>
        /// 使用该目录名的方案的 Id，没有时为 0
        /// </summary>
        public int Exists(string folderName)
        {
            M_TemplateProgram model = dal.GetModel("[FolderName]=@FolderName", new SqlParameter("@FolderName", folderName));
            return model == null ? 0 : model.Id;
        }

        /// <summary>
        /// 设为正在使用的方案（其他方案取消使用）
        /// </summary>
        public void SetIsUse(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_TemplateProgram] SET [IsUse]=CASE WHEN [Id]=@Id THEN 1 ELSE 0 END", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 正在使用的模板方案的目录名
        /// </summary>
        public string GetUseFolderName()
        {
            M_TemplateProgram model = dal.GetModel("[IsUse]=1");
            return model == null ? string.Empty : model.FolderName;
        }
    }
}

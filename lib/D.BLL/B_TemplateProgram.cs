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
        /// 正在使用的模板方案的目录名
        /// </summary>
        public string GetUseFolderName()
        {
            M_TemplateProgram model = dal.GetModel("[IsUse]=1");
            return model == null ? string.Empty : model.FolderName;
        }
    }
}

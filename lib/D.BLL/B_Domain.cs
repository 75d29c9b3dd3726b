using System;
using System.Data;
using System.IO;
using System.Web;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 子站点（D_Domain）：各有域名、目录（Folder）和要放进目录的文件（Files，$ 分开）
    /// </summary>
    public class B_Domain
    {
        private ITable<M_Domain> dal = new Table<M_Domain>("D_Domain", "Id");

        public int Add(M_Domain model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Domain model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            HttpRuntime.Cache.Remove("Domain_" + id);
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该站点时返回空模型
        /// </summary>
        public M_Domain GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Domain();
        }

        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] DESC");
        }

        /// <summary>
        /// 生成站点：在网站根目录下建站点目录，把站点的文件（相对网站根目录）复制进去
        /// </summary>
        public void CreateSite(int id)
        {
            M_Domain model = GetModel(id);
            string folder = Path.Combine(Param.SiteRootPath, model.Folder.Trim('/', '\\'));
            Directory.CreateDirectory(folder);
            foreach (string file in model.Files.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string source = Path.Combine(Param.SiteRootPath, file.Trim().TrimStart('/', '\\'));
                string target = Path.Combine(folder, Path.GetFileName(source));
                if (File.Exists(source))
                    File.Copy(source, target, true);
            }
        }

        /// <summary>
        /// 更新站点缓存（按域名找站点时读它）
        /// </summary>
        public void UpdateCache(int id)
        {
            HttpRuntime.Cache.Remove("Domain_" + id);
            M_Domain model = dal.GetModel(id);
            if (model != null)
                HttpRuntime.Cache.Insert("Domain_" + id, model);
        }
    }
}

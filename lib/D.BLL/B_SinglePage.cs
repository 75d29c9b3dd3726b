using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 单页（D_SinglePage）与单页分类（D_Class 中 Type 为 singlepage 的分类）
    /// </summary>
    public class B_SinglePage
    {
        private ITable<M_SinglePage> dal = new Table<M_SinglePage>("D_SinglePage", "Id");
        private B_Class bllClass = new B_Class();

        public int Add(M_SinglePage model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_SinglePage model)
        {
            model.AddTime = GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该单页时返回空模型
        /// </summary>
        public M_SinglePage GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_SinglePage();
        }

        /// <summary>
        /// 全部单页
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[OrderId],[Id]");
        }

        /// <summary>
        /// 复制单页（ids 为逗号分开的编号），返回最后一个副本的编号
        /// </summary>
        public int CopyInfo(string ids)
        {
            int newId = 0;
            foreach (string id in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                newId = CopyTo(GetModel(int.Parse(id)), -1);
            return newId;
        }

        private int CopyTo(M_SinglePage model, int classId)
        {
            if (model.Id == 0)
                return 0;
            if (classId >= 0)
                model.ClassId = classId;
            model.AddTime = DateTime.Now;
            model.UpdateTime = DateTime.Now;
            return dal.Add(model);
        }

        /// <summary>
        /// 复制单页分类 classId（连同其中的单页与下级分类）到分类 parentId 下（parentId 为 0 时与原分类同级），返回新分类的编号
        /// </summary>
        public int CopySingleClass(int classId, int parentId)
        {
            M_Class model = bllClass.GetModel(classId);
            if (model == null)
                return 0;
            DataTable children = bllClass.GetChild(classId, model.Type);
            if (parentId > 0)
                model.ParentId = parentId;
            model.AddTime = DateTime.Now;
            model.UpdateTime = DateTime.Now;
            int newId = bllClass.Add(model);
            foreach (M_SinglePage page in dal.GetList("[ClassId]=@ClassId", "[OrderId],[Id]", new SqlParameter("@ClassId", classId)))
                CopyTo(page, newId);
            foreach (DataRow child in children.Rows)
                CopySingleClass(Convert.ToInt32(child["Id"]), newId);
            return newId;
        }

        /// <summary>
        /// 生成分类 classId 与其下级分类中的全部单页（有手机版模板的也生成手机版）
        /// </summary>
        public void CreateSinglePageClass(int classId)
        {
            foreach (M_SinglePage page in dal.GetList("[ClassId]=@ClassId", "[OrderId],[Id]", new SqlParameter("@ClassId", classId)))
            {
                CreateSinglePage(false, page.Id);
                if (page.MobileTemplate.Length > 0)
                    CreateSinglePage(true, page.Id);
            }
            foreach (DataRow child in bllClass.GetChild(classId, "singlepage").Rows)
                CreateSinglePageClass(Convert.ToInt32(child["Id"]));
        }

        /// <summary>
        /// 单页的文件（相对网站根目录）：FilePath/FileName.ExpandName，手机版在 mobile/ 下；文件名为空时用英文名，再没有时用编号
        /// </summary>
        public string GetFile(bool mobile, M_SinglePage model)
        {
            string name = model.FileName.Length > 0 ? model.FileName : model.EnName.Length > 0 ? model.EnName : model.Id.ToString();
            string path = (mobile ? "mobile/" : "") + model.FilePath.Trim('/') + "/" + name + "." + (model.ExpandName.Length > 0 ? model.ExpandName : "html");
            return Regex.Replace(path, "/{2,}", "/").TrimStart('/');
        }

        /// <summary>
        /// 生成单页 id（mobile 时用手机版模板，没有手机版模板时不生成）：模板中 {D_F_字段名} 为单页的字段，再经标签引擎解析。
        /// 外部链接的单页不生成。模板不存在时抛出异常
        /// </summary>
        public void CreateSinglePage(bool mobile, int id)
        {
            M_SinglePage model = GetModel(id);
            string template = mobile ? model.MobileTemplate : model.Template;
            if (model.Id == 0 || model.IsOutUrl || template.Length == 0)
                return;
            string html = GetHtml(model, template);
            string file = Path.Combine(Param.SiteRootPath, GetFile(mobile, model));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, html, new UTF8Encoding(true));
        }

        /// <summary>
        /// 单页 model 用模板 template 的 html。模板不存在时抛出异常
        /// </summary>
        private string GetHtml(M_SinglePage model, string template)
        {
            int id = model.Id;
            M_Site site = new B_Site().GetModel();
            string templateFile = Path.Combine(Param.SiteRootPath, site.TemplateFolder.Trim('/'), new B_TemplateProgram().GetUseFolderName(), template.TrimStart('/'));
            if (!File.Exists(templateFile))
                throw new Exception("模板文件 " + template + " 不存在");
            DataRow row = dal.GetTable("[Id]=@Id", null, new SqlParameter("@Id", id)).Rows[0];
            string content = Function.HtmlDecode(new B_ModelPicPath().ModelPicPath2Path(model.Content, "info"));
            string html = Regex.Replace(File.ReadAllText(templateFile), "{D_F_(\\w+)}", m =>
            {
                if (m.Groups[1].Value.Equals("Content", StringComparison.OrdinalIgnoreCase))
                    return content;
                return row.Table.Columns.Contains(m.Groups[1].Value) ? row[m.Groups[1].Value].ToString() : m.Value;
            }, RegexOptions.IgnoreCase);
            return new B_Create().GetTemplateContent(html);
        }

        /// <summary>
        /// 动态显示单页 id（SinglePage.aspx、weixin/page.aspx）：单页模板（没有时 singlepage.html）的 html；外部链接的单页转到其地址，没有该单页时为提示
        /// </summary>
        public string GetCreateSinglePage(int id)
        {
            M_SinglePage model = GetModel(id);
            if (model.Id == 0)
                return "该单页不存在或已被删除";
            if (model.IsOutUrl)
                System.Web.HttpContext.Current.Response.Redirect(model.OutUrl, true);
            return GetHtml(model, model.Template.Length > 0 ? model.Template : "singlepage.html");
        }
    }
}

using System;
using System.Data;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 模型搜索（D_Search）：搜索表单和它生成的查询结果页（D.Garvanex.CreateSearch）
    /// </summary>
    public class B_Search
    {
        private ITable<M_Search> dal = new Table<M_Search>("D_Search", "Id");

        public int Add(M_Search model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Search model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有时返回空模型
        /// </summary>
        public M_Search GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Search();
        }

        public DataTable GetList()
        {
            return dal.GetTable(null, "[Id] ASC");
        }

        /// <summary>
        /// 复制一个搜索：名称加“_复制”，生成的文件名前加“copy_”
        /// </summary>
        public int Copy(int id)
        {
            M_Search model = GetModel(id);
            if (model.Id == 0)
                return 0;
            model.Name += "_复制";
            model.FileName = "copy_" + model.FileName;
            model.AddTime = model.UpdateTime = DateTime.Now;
            return dal.Add(model);
        }

        /// <summary>
        /// 放到网页中的搜索表单：FormHtml 放在提交到查询结果页（FilePath + FileName）的表单中
        /// </summary>
        public string GetSearchHtml(int id)
        {
            M_Search model = GetModel(id);
            string action = Param.ApplicationRootPath + model.FilePath + model.FileName;
            return "<form action=\"" + action + "\" method=\"" + (model.Method.Length == 0 ? "get" : model.Method) + "\">\r\n" + model.FormHtml + "\r\n</form>";
        }
    }
}

using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 字符过滤（D_FilterWord）
    /// </summary>
    public class B_FilterWord
    {
        private ITable<M_FilterWord> dal = new Table<M_FilterWord>("D_FilterWord", "Id");

        public int Add(M_FilterWord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_FilterWord model)
        {
            model.AddTime = GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回空模型
        /// </summary>
        public M_FilterWord GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_FilterWord();
        }

        /// <summary>
        /// 按启用的过滤字符（Priority 大的先）把 content 中的 SourceWord 换成 TargetWord
        /// </summary>
        public string GetFilterContent(string content)
        {
            if (string.IsNullOrEmpty(content))
                return content ?? string.Empty;
            foreach (M_FilterWord word in dal.GetList("[IsEnabled]=1", "[Priority] DESC,[Id]"))
                if (word.SourceWord.Length > 0)
                    content = content.Replace(word.SourceWord, word.TargetWord);
            return content;
        }
    }
}

using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 站内链接（D_InsideLink）
    /// </summary>
    public class B_InsideLink
    {
        private ITable<M_InsideLink> dal = new Table<M_InsideLink>("D_InsideLink", "Id");

        public int Add(M_InsideLink model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_InsideLink model)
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
        public M_InsideLink GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_InsideLink();
        }

        /// <summary>
        /// 按启用的站内链接（Priority 大的先）把 content 中 html 标签以外的 SourceWord 换成链接，每个词最多换 ReplaceNum 次（0 为不限）
        /// </summary>
        public string GetLinkContent(string content)
        {
            if (string.IsNullOrEmpty(content))
                return content ?? string.Empty;
            foreach (M_InsideLink link in dal.GetList("[IsEnabled]=1", "[Priority] DESC,[Id]"))
            {
                if (link.SourceWord.Length == 0)
                    continue;
                int count = 0;
                string a = "<a href=\"" + System.Web.HttpUtility.HtmlAttributeEncode(link.URL) + "\" title=\"" + System.Web.HttpUtility.HtmlAttributeEncode(link.Title) + "\" target=\"" + System.Web.HttpUtility.HtmlAttributeEncode(link.OpenType) + "\">" + link.SourceWord + "</a>";
                // 只换标签外、链接外的文字
                content = System.Text.RegularExpressions.Regex.Replace(content, "(<a\\b.*?</a>|<[^>]*>)|" + System.Text.RegularExpressions.Regex.Escape(link.SourceWord), m =>
                {
                    if (m.Groups[1].Success || (link.ReplaceNum > 0 && count >= link.ReplaceNum))
                        return m.Value;
                    count++;
                    return a;
                }, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            }
            return content;
        }
    }
}

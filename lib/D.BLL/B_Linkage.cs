using System.Data;
using System.Text;
using AjaxPro;

namespace D.BLL
{
    /// <summary>
    /// 地区联动（页面为 AjaxPro 注册此类）：数据字典中一项的下级
    /// </summary>
    public class B_Linkage
    {
        /// <summary>
        /// 下级的 "编号=名称" 列表，逗号分开
        /// </summary>
        [AjaxMethod]
        public string GetChild(int parentId)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in new B_Dictionary().GetList(parentId).Rows)
                sb.Append(sb.Length > 0 ? "," : "").Append(row["Id"] + "=" + row["Text"]);
            return sb.ToString();
        }
    }
}

using System;
using System.Data;
using System.Text;
using System.Web;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 商品规格（D_Specifications：Id、Name、ShowType、Content 为 "值|图片,值|图片"）。
    /// 信息中 Specifications_Id 为选中的规格组合（组合间用 $ 分开，组合内为 "规格编号…值" 用逗号分开），
    /// Specifications 为各组合的内容（组合间用 ☂ 分开）
    /// </summary>
    public class B_Specifications
    {
        /// <summary>
        /// 全部规格
        /// </summary>
        public DataTable GetList()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Specifications] ORDER BY [Id]");
        }

        /// <summary>
        /// 规格值 value（"规格编号…值"）是否在选中的组合 ids 中
        /// </summary>
        public bool GetCheckSpecifications(string value, string ids)
        {
            foreach (string item in (ids ?? "").Split(new[] { '$', ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (item == value)
                    return true;
            return false;
        }

        /// <summary>
        /// 选中的规格组合与各自内容列成的表格
        /// </summary>
        public string GetHtml(string ids, string content)
        {
            string[] idArr = (ids ?? "").Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            string[] contentArr = (content ?? "").Split('☂');
            StringBuilder sb = new StringBuilder("<table>");
            for (int i = 0; i < idArr.Length; i++)
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(idArr[i]) + "</td><td>" + HttpUtility.HtmlEncode(i < contentArr.Length ? contentArr[i] : "") + "</td></tr>");
            return sb.Append("</table>").ToString();
        }

        private D.IDAL.ITable<D.Model.M_Specifications> dal = new D.SQLDAL.Table<D.Model.M_Specifications>("D_Specifications", "Id");

        public D.Model.M_Specifications GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public int Add(D.Model.M_Specifications model)
        {
            return dal.Add(model);
        }

        public bool Update(D.Model.M_Specifications model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }
    }
}

using System.Data;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 天气（D_Weather）：标签页面只用到它的列表
    /// </summary>
    public class B_Weather
    {
        /// <summary>
        /// 全部天气
        /// </summary>
        public DataTable GetList()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Weather] ORDER BY [Id]");
        }

        private ITable<M_Weather> dal = new Table<M_Weather>("D_Weather", "Id");

        public int Add(M_Weather model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Weather model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Weather GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 前台天气框（common/weather.aspx 通过 AjaxPro 调用）：该城市天气的 HTML，没有时为空
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string GetHtml(int id)
        {
            M_Weather model = GetModel(id);
            return model == null ? string.Empty : model.Html;
        }
    }
}

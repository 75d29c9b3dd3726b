using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 自定义表单（D_Form）
    /// </summary>
    public class B_Form
    {
        private ITable<M_Form> dal = new Table<M_Form>("D_Form", "FormId");

        /// <summary>
        /// 全部表单（表单名称另有列 Name，内容页、搜索等页面按它取）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT *,[FormName] AS [Name] FROM [D_Form] ORDER BY [FormId] ASC");
        }

        /// <summary>
        /// 按表名取表单，没有时返回空模型
        /// </summary>
        public M_Form GetModel(string tableName)
        {
            return dal.GetModel("[TableName]=@TableName", new SqlParameter("@TableName", tableName ?? "")) ?? new M_Form();
        }

        private static void UpdateColumn(string column, string html, int formId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Form] SET [" + column + "]=@Html WHERE [FormId]=@FormId", new SqlParameter("@Html", html ?? ""), new SqlParameter("@FormId", formId));
        }

        public void UpdateAdminHtml(string html, int formId)
        {
            UpdateColumn("AdminHtml", html, formId);
        }

        public void UpdateUserHtml(string html, int formId)
        {
            UpdateColumn("UserHtml", html, formId);
        }

        public void UpdateHtmlHtml(string html, int formId)
        {
            UpdateColumn("HtmlHtml", html, formId);
        }
    }
}

using System.Data;
using D.IDAL;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 自定义表单（D_Form）
    /// </summary>
    public class B_Form
    {
        private ITable<FormRow> dal = new Table<FormRow>("D_Form", "FormId");

        private class FormRow
        {
            public int FormId { get; set; }
        }

        /// <summary>
        /// 全部表单
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[FormId] ASC");
        }
    }
}

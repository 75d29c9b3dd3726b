using System.Data;
using D.IDAL;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 内容模型（D_InfoModel）
    /// </summary>
    public class B_InfoModel
    {
        private ITable<InfoModelRow> dal = new Table<InfoModelRow>("D_InfoModel", "ModelId");

        private class InfoModelRow
        {
            public int ModelId { get; set; }
        }

        /// <summary>
        /// 全部内容模型
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[OrderId] ASC,[ModelId] ASC");
        }
    }
}

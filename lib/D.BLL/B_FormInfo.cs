namespace D.BLL
{
    /// <summary>
    /// 表单信息（其成员由所属模块补上）
    /// </summary>
    public class B_FormInfo
    {
            /// <summary>
        /// 全部表单（列 Id、Name、TableName）
        /// </summary>
        public System.Data.DataTable GetAll()
        {
            return D.Conn.SqlHelper.ExecuteTable(System.Data.CommandType.Text, "SELECT * FROM [D_FormInfo] ORDER BY [Id]");
        }
}
}

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace D.IDAL
{
    /// <summary>
    /// 一张表的数据访问：模型的属性与表的列同名
    /// </summary>
    public interface ITable<T> where T : new()
    {
        int Add(T model);
        bool Update(T model);
        bool Delete(int id);
        int Delete(string where, params SqlParameter[] parms);
        T GetModel(int id);
        T GetModel(string where, params SqlParameter[] parms);
        DataTable GetTable(string where, string order, params SqlParameter[] parms);
        List<T> GetList(string where, string order, params SqlParameter[] parms);
        int Count(string where, params SqlParameter[] parms);
    }
}

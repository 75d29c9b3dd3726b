using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 标签参数（外部参数，D_LabelParam）：数据源的 SQL 中写作 {D_@_名称}，取值于当前请求
    /// （ParamSource 1 地址栏参数、2 表单、3 Cookies、4 Session），取不到时为 Content（默认值）；ParamType 为 int 时只取数字
    /// </summary>
    public class B_LabelParam
    {
        private ITable<M_LabelParam> dal = new Table<M_LabelParam>("D_LabelParam", "ParamId");

        public int Add(M_LabelParam model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改参数，名称与添加时间不变
        /// </summary>
        public bool Update(M_LabelParam model)
        {
            M_LabelParam old = dal.GetModel(model.ParamId);
            if (old != null)
            {
                model.Name = old.Name;
                model.AddTime = old.AddTime;
            }
            return dal.Update(model);
        }

        public bool Delete(int paramId)
        {
            return dal.Delete(paramId);
        }

        /// <summary>
        /// 没有该参数时返回 null
        /// </summary>
        public M_LabelParam GetModel(int paramId)
        {
            return dal.GetModel(paramId);
        }

        /// <summary>
        /// 该名称是否已被使用
        /// </summary>
        public bool Exists(string name)
        {
            return dal.Count("[Name]=@Name", new SqlParameter("@Name", name)) > 0;
        }

        /// <summary>
        /// 全部参数
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[ParamId]");
        }

        /// <summary>
        /// 参数在当前请求中的值（放进 SQL 的文本：int 型为数字，其余单引号加倍）；没有该参数时为空
        /// </summary>
        public string GetParamResult(string name)
        {
            M_LabelParam model = dal.GetModel("[Name]=@Name", new SqlParameter("@Name", name));
            if (model == null)
                return string.Empty;
            string value = null;
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                switch (model.ParamSource)
                {
                    case 1: value = context.Request.QueryString[model.ParamName]; break;
                    case 2: value = context.Request.Form[model.ParamName]; break;
                    case 3: value = context.Request.Cookies[model.ParamName] == null ? null : context.Request.Cookies[model.ParamName].Value; break;
                    case 4: value = context.Session == null ? null : Convert.ToString(context.Session[model.ParamName]); break;
                }
            }
            if (string.IsNullOrEmpty(value))
                value = model.Content;
            if (model.ParamType.Equals("int", StringComparison.OrdinalIgnoreCase))
            {
                long n;
                return long.TryParse(value, out n) ? n.ToString() : "0";
            }
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}

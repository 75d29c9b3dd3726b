using System.Data;

namespace D.BLL
{
    /// <summary>
    /// 录入界面中字段控件的写法
    /// </summary>
    public class B_FieldStyle
    {
        /// <summary>
        /// 字段控件 ID（表单项名）的前缀：字段 Title 的控件为 ObriLin_Title
        /// </summary>
        public const string Prefix = "ObriLin_";

        /// <summary>
        /// 审核级别 0 到 maxAuditing 的选项（列 Id、Name）：0 未审核，1 一审，2 二审，3 终审
        /// </summary>
        public DataTable GetAuditing(int maxAuditing)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            string[] names = { "未审核", "一审", "二审", "终审" };
            for (int i = 0; i <= maxAuditing && i < names.Length; i++)
                dt.Rows.Add(i, names[i]);
            return dt;
        }
    }
}

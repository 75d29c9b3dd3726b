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
        /// 审核状态的选项（列 Id、Name）：0 未审核，1 到 level 为各级审核通过（level 为 B_PowerGroup.GetModelAuditing 的审核级别）
        /// </summary>
        public System.Data.DataTable GetAuditing(int level)
        {
            string[] names = { "未审核", "一审通过", "二审通过", "终审通过" };
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            for (int i = 0; i <= level && i < names.Length; i++)
                dt.Rows.Add(i, names[i]);
            return dt;
        }
    }
}

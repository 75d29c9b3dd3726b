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
    }
}

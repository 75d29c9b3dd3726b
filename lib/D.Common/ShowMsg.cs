namespace D.Common
{
    /// <summary>
    /// 提示信息的类型（Function.AdminMsg、UserMsg 的 flag）
    /// </summary>
    public static class ShowMsg
    {
        public const int Error = 0;
        public const int Success = 1;
    }

    /// <summary>
    /// 模型、表单权限的种类（B_PowerGroup.GetModelPower、GetFormPower 的 type）
    /// </summary>
    public static class GetModelPowerType
    {
        public const int Check = 0;
        public const int Add = 1;
        public const int Edit = 2;
        public const int Delete = 3;
    }
}

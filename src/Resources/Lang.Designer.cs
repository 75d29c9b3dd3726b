namespace Resources
{
    /// <summary>
    /// 全站语言资源 Lang.resx 的强类型类
    /// </summary>
    public class Lang
    {
        private static readonly System.Resources.ResourceManager Manager =
            new System.Resources.ResourceManager("Resources.Lang", typeof(Lang).Assembly);

        public static string Common_Back { get { return Manager.GetString("Common_Back"); } }
        public static string Common_Browse { get { return Manager.GetString("Common_Browse"); } }
        public static string Common_Confirm { get { return Manager.GetString("Common_Confirm"); } }
        public static string Common_ReName { get { return Manager.GetString("Common_ReName"); } }
        public static string Login_CS_Error_1 { get { return Manager.GetString("Login_CS_Error_1"); } }
        public static string Login_CS_Info_1 { get { return Manager.GetString("Login_CS_Info_1"); } }
        public static string Login_UserName_PassWord_Error { get { return Manager.GetString("Login_UserName_PassWord_Error"); } }
        public static string Login_VerCode_Error { get { return Manager.GetString("Login_VerCode_Error"); } }
        public static string Msg_Header_1 { get { return Manager.GetString("Msg_Header_1"); } }
        public static string Msg_Header_2 { get { return Manager.GetString("Msg_Header_2"); } }
        public static string Template_Error_1 { get { return Manager.GetString("Template_Error_1"); } }
        public static string Template_Error_2 { get { return Manager.GetString("Template_Error_2"); } }
        public static string Template_Error_BackList { get { return Manager.GetString("Template_Error_BackList"); } }
        public static string Template_List_Item_HTMLEdit { get { return Manager.GetString("Template_List_Item_HTMLEdit"); } }
        public static string Template_List_Item_TextEdit { get { return Manager.GetString("Template_List_Item_TextEdit"); } }
        public static string Template_Select { get { return Manager.GetString("Template_Select"); } }
        public static string Template_Select_ondblclick { get { return Manager.GetString("Template_Select_ondblclick"); } }
    }
}

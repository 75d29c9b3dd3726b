namespace ObriLin {
    public partial class Garvanex_aspx_admin_Set_wenzhangxitong2 {
        protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.TextBox FilePicPath;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image P_Go;
        protected global::System.Web.UI.WebControls.Literal LitModelName;
        protected global::System.Web.UI.WebControls.Literal LitSetName;
        protected global::System.Web.UI.WebControls.TextBox ObriLin_Title;
        protected global::System.Web.UI.WebControls.TextBox BaiDuMap;
        protected global::System.Web.UI.WebControls.TextBox BaiDuMap_y;
        protected global::System.Web.UI.WebControls.DropDownList ObriLin_Class;
        protected global::System.Web.UI.WebControls.TextBox ObriLin_Content;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

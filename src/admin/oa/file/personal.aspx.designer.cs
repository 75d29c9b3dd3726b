namespace D.UI
{
    public partial class admin_oa_file_personal
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
        protected global::System.Web.UI.WebControls.Image P_Go;
        protected global::System.Web.UI.WebControls.Literal LitTitle;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Repeater RepFolder;
        protected global::System.Web.UI.WebControls.Repeater RepPersonal;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

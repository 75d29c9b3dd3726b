namespace D.WebSite
{
    public partial class admin_exam_SelectUploadFile
    {
        protected System.Web.UI.HtmlControls.HtmlLink CssName;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.Literal Literal2;
        protected System.Web.UI.WebControls.Label LitPath;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.DataList DataList1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

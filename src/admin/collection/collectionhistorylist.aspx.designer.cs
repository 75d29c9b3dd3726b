public partial class admin_collection_CollectionHistoryList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Repeater RepCollectionHistory;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.Button Button4;
    protected global::System.Web.UI.WebControls.Button Button5;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

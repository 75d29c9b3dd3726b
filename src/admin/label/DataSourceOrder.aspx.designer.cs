public partial class admin_label_DataSourceOrder
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.ListBox ListGuestTable;
    protected global::System.Web.UI.WebControls.ListBox ListHostTable;
    protected global::System.Web.UI.WebControls.Literal LitGuestTable;
    protected global::System.Web.UI.WebControls.Literal LitHostTable;
    protected global::System.Web.UI.WebControls.Repeater RepOrder;
    protected global::System.Web.UI.WebControls.Panel Table1;
    protected global::System.Web.UI.WebControls.Panel Table2;
}

public partial class admin_common_RelTable
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
    protected global::System.Web.UI.WebControls.Image P_Go;
}

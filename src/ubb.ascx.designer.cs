public partial class Ubb
{
    protected global::System.Web.UI.WebControls.Literal Litinfo;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
    protected global::System.Web.UI.WebControls.TextBox Content;
}

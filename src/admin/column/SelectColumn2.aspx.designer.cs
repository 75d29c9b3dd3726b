public partial class admin_column_SelectColumn2
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::NineRays.WebControls.FlyTreeView ColTree;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioXuanZhong;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioChild;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

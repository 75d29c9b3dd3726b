public partial class admin_exam_ultimatelist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList UltimateColumnType;
    protected global::System.Web.UI.WebControls.CheckBox UltimateIsChildColumn;
    protected global::System.Web.UI.WebControls.CheckBox IsParentColumn;
    protected global::System.Web.UI.WebControls.TextBox txtUltimateColumnType;
    protected global::System.Web.UI.WebControls.TextBox txtUltimateInfoNum;
    protected global::System.Web.UI.WebControls.RadioButtonList UltimateLayout;
    protected global::System.Web.UI.WebControls.RadioButtonList RadDirectionList_2;
    protected global::System.Web.UI.WebControls.TextBox txtUltimateColumn;
    protected global::System.Web.UI.WebControls.TextBox txtDivRepP2;
    protected global::System.Web.UI.WebControls.TextBox txtDivRepId2;
    protected global::System.Web.UI.WebControls.TextBox txtDivRepClass2;
    protected global::System.Web.UI.WebControls.Repeater Repeater3;
    protected global::System.Web.UI.WebControls.Repeater Repeater6;
    protected global::System.Web.UI.WebControls.TextBox txtUltimateStyleId;
    protected global::System.Web.UI.WebControls.TextBox txtUltimateDateRange;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtLength;
    protected global::System.Web.UI.WebControls.TextBox txtFormatTimeId;
    protected global::System.Web.UI.WebControls.TextBox txtUltimateRowInsert;
    protected global::System.Web.UI.WebControls.TextBox txtUltimateInsertHtml;
    protected global::System.Web.UI.WebControls.TextBox txtPageSize;
    protected global::System.Web.UI.WebControls.TextBox NumericText;
    protected global::System.Web.UI.WebControls.TextBox FirstPageText;
    protected global::System.Web.UI.WebControls.TextBox PrevPageText;
    protected global::System.Web.UI.WebControls.TextBox NextPageText;
    protected global::System.Web.UI.WebControls.TextBox LastPageText;
    protected global::System.Web.UI.WebControls.TextBox txtCssName;
    protected global::System.Web.UI.WebControls.DropDownList DropPager;
    protected global::System.Web.UI.WebControls.Button Button5;
}

public partial class admin_focus_myfocus
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.CheckBox checkTarget;
    protected global::System.Web.UI.WebControls.DropDownList dropContent;
    protected global::System.Web.UI.WebControls.DropDownList dropLink;
    protected global::System.Web.UI.WebControls.DropDownList dropModel;
    protected global::System.Web.UI.WebControls.DropDownList dropPicField;
    protected global::System.Web.UI.WebControls.DropDownList dropTitle;
    protected global::System.Web.UI.WebControls.RadioButtonList focus_pattern;
    protected global::System.Web.UI.WebControls.RadioButtonList radioLoading;
    protected global::System.Web.UI.WebControls.RadioButtonList radiotrigger;
    protected global::System.Web.UI.WebControls.TextBox txtContentLength;
    protected global::System.Web.UI.WebControls.TextBox txtFontHeight;
    protected global::System.Web.UI.WebControls.TextBox txtHeZiDaXiao;
    protected global::System.Web.UI.WebControls.TextBox txtHeZiId;
    protected global::System.Web.UI.WebControls.TextBox txtInfoNum;
    protected global::System.Web.UI.WebControls.TextBox txtPicHeight;
    protected global::System.Web.UI.WebControls.TextBox txtPicWidth;
    protected global::System.Web.UI.WebControls.TextBox txtTime;
    protected global::System.Web.UI.WebControls.TextBox txtTitleLength;
}

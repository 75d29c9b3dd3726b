public partial class admin_user_PowerGroup
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtGroupName;
    protected global::System.Web.UI.WebControls.TextBox txtGroupDesc;
    protected global::System.Web.UI.WebControls.DropDownList DropIframe;
    protected global::System.Web.UI.WebControls.RadioButtonList radFengGe;
    protected global::System.Web.UI.WebControls.CheckBoxList PowerGroupStr;
    protected global::System.Web.UI.WebControls.Repeater RepInfo;
    protected global::System.Web.UI.WebControls.Repeater RepForm;
    protected global::System.Web.UI.WebControls.CheckBoxList ShopPower;
    protected global::System.Web.UI.WebControls.CheckBoxList OAPower;
    protected global::System.Web.UI.WebControls.CheckBoxList ExamPower;
    protected global::System.Web.UI.WebControls.Button Button1;
}

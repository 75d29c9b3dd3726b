public partial class Install_Default
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Image Image1;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab1;
    protected global::System.Web.UI.WebControls.Literal LitXieYi;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab2;
    protected global::System.Web.UI.WebControls.Literal LitCheck;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab3;
    protected global::System.Web.UI.WebControls.TextBox txtIp;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtAdminName;
    protected global::System.Web.UI.WebControls.TextBox txtAdminPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtAdminPassWord2;
    protected global::System.Web.UI.WebControls.CheckBoxList CheckInfoModel;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton4;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton5;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab4;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab5;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab6;
    protected global::System.Web.UI.WebControls.Literal Literal2;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton6;
}

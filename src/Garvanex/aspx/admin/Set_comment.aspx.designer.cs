public partial class Garvanex_aspx_admin_Set_comment
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Literal LitSetName;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_AdminId;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_AdminName;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Auditing;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_ColId;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_ISReply;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_InfoId;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Ip;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_IpAddress;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_IpNetwork;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_ModelId;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Reply;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_content;
    protected global::System.Web.UI.WebControls.Image P_Go;
}

public partial class admin_style_Function
{
    protected global::System.Web.UI.WebControls.RadioButtonList RadData;
    protected global::System.Web.UI.WebControls.RadioButtonList RadiShowType;
    protected global::System.Web.UI.WebControls.DropDownList droppowerinfo;
    protected global::System.Web.UI.WebControls.TextBox txtImgHeight;
    protected global::System.Web.UI.WebControls.TextBox txtImgHeight1;
    protected global::System.Web.UI.WebControls.TextBox txtWeiZhi;
    protected global::System.Web.UI.WebControls.TextBox txtWhereTwo;
    protected global::System.Web.UI.WebControls.TextBox txtWhereone;
    protected global::System.Web.UI.WebControls.TextBox txtYu;
    protected global::System.Web.UI.WebControls.Panel Comment;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropField;
    protected global::System.Web.UI.WebControls.DropDownList DropFormatTime;
    protected global::System.Web.UI.WebControls.Panel Encode;
    protected global::System.Web.UI.WebControls.Panel ImgHeight;
    protected global::System.Web.UI.WebControls.Panel InfoNew;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Panel PowerInfo;
    protected global::System.Web.UI.WebControls.RadioButtonList RadEncode;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioLength;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioTime;
    protected global::System.Web.UI.WebControls.Panel Replace;
    protected global::System.Web.UI.WebControls.Panel Split;
    protected global::System.Web.UI.WebControls.Panel field;
    protected global::System.Web.UI.WebControls.Panel forattime;
    protected global::System.Web.UI.WebControls.Panel imgWidth;
    protected global::System.Web.UI.WebControls.Panel len;
    protected global::System.Web.UI.WebControls.TextBox txtChar;
    protected global::System.Web.UI.WebControls.TextBox txtDayNum;
    protected global::System.Web.UI.WebControls.TextBox txtImgWidth;
    protected global::System.Web.UI.WebControls.TextBox txtImgWidth1;
    protected global::System.Web.UI.WebControls.TextBox txtLength;
    protected global::System.Web.UI.WebControls.TextBox txtnewText;
    protected global::System.Web.UI.WebControls.TextBox txtoldText;
}

public partial class admin_common_duchuang
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivSubstring;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivSplit;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivLen;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivLenRightStr;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivLenLeftStr;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivLenJustifyStr;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivReplace;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivFilterWord;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivUrlEncode;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivUrlDecode;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivHtmlEncode;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivHtmlDecode;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Divswitch;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Divdesencrypt;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Divdesdecrypt;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivToString;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivJiSuan;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivIndexOf;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivDaXiao;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivTimeToInt;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivIntToTime;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivFor;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivFanWei;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivUnicode;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivErWeiMa;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivSplitLength;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivTimeToTxt;
    protected System.Web.UI.WebControls.TextBox txtType;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class admin_siteweb_setsite
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtSiteName;
    protected global::System.Web.UI.WebControls.DropDownList dropLetter;
    protected global::System.Web.UI.WebControls.DropDownList dropleixing;
    protected global::System.Web.UI.WebControls.TextBox txtDomain;
    protected global::System.Web.UI.WebControls.TextBox txtSitePath;
    protected global::System.Web.UI.WebControls.TextBox txtport;
    protected global::System.Web.UI.WebControls.DropDownList Province;
    protected global::System.Web.UI.WebControls.DropDownList City;
    protected global::System.Web.UI.WebControls.DropDownList Area;
    protected global::System.Web.UI.WebControls.DropDownList DropSiteClass;
    protected global::System.Web.UI.WebControls.TextBox txtOtherDomain;
    protected global::System.Web.UI.WebControls.TextBox txtFolder;
    protected global::System.Web.UI.WebControls.TextBox txtFile;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWords;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtdatabasepath;
    protected global::System.Web.UI.WebControls.TextBox txtdatasource;
    protected global::System.Web.UI.WebControls.TextBox txtdataname;
    protected global::System.Web.UI.WebControls.TextBox txtdatausername;
    protected global::System.Web.UI.WebControls.TextBox txtdatapassword;
    protected global::System.Web.UI.WebControls.CheckBox checkisdata;
    protected global::System.Web.UI.WebControls.CheckBox checkisuser;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class Garvanex_aspx_admin_Set_Recruitment
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Literal LitSetName;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Age1;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Age2;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_ApplyType;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Benefits;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_DeadlineTime;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Degree;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_EmpCount;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Job;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_JobMemo;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_JobWhere;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Job_Id;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Name;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Salary;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Sex;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_WorkArea;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_WorkCity;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_WorkProvince;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_WorkType;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_WorkYear;
    protected global::System.Web.UI.WebControls.Image P_Go;
}

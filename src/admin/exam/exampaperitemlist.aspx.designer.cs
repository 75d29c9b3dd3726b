public partial class admin_exam_exampaperitemlist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Repeater RepExampaperItem;
}

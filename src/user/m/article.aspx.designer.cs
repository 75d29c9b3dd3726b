public partial class user_m_article
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Repeater RepFavorite;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

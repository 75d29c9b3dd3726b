public partial class Comment
{
    protected global::System.Web.UI.WebControls.Image Image1;
    protected global::System.Web.UI.WebControls.Literal LitFooter;
    protected global::System.Web.UI.WebControls.Literal LitTitle;
    protected global::System.Web.UI.WebControls.Repeater RepCommentList;
    protected global::AjaxControlToolkit.SliderExtender SliderExtender1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager;
}

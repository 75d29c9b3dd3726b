/*
 * Admin page that builds an AskList template tag for question listings. On first load it applies
 * the skin stylesheet, binds the styles for the question table to a repeater and fills the class
 * dropdown. The button then joins the form values into one tag string and writes it out wrapped in
 * a dialog script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;

public partial class admin_ask_putonglist : System.Web.UI.Page
{
    private B_Class bllClass = new B_Class();
    private B_Style bllStyle = new B_Style();

    private B_Common bllCommon = new B_Common();
    private B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, postbacks included, before any other work.
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            txtStyleName.Attributes.Add("readonly", "");
            DataTable dtStyle = bllStyle.GetModelStyle("D_Ask_Question");//调用的样式
            Repeater1.DataSource = dtStyle;
            Repeater1.DataBind();
            SinglePageClassBind();
        }
    }
    //绑定单页
    private void SinglePageClassBind()
    {
        DataTable dt = new DataTable();
        // Reads the single-page class tree from root 0; each row's name becomes the item text and
        // its id the item value.
        dt = bllClass.GetTree(0, "singlepage");
        //分类
        for (int i = 0; i < dt.Rows.Count; i++)
            DropSinglePageClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString() , dt.Rows[i]["id"].ToString()));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string RowInsert = txtRowInsert.Text;
        string InsertHtml = txtInsertHtml.Text;
        // An empty or zero style id triggers the alert-and-redirect call before the tag is built.
        if (txtStyleId.Text == "0" || txtStyleId.Text.Length == 0) Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        // Where is always left empty, and only Length, Reward and FormatTime are trimmed.
        string str = "{$D id=\"AskList\" ClassType=\"" + ClassType.SelectedValue + "\" ClassId=\"" + DropSinglePageClass.SelectedValue + "\" InfoNum=\"" + txtInfoNum.Text + "\" Columns=\"" + txtColumn.Text + "\" Layout=\"" + Layout.SelectedValue + "\" StyleId=\"" + txtStyleId.Text + "\" Order=\"" + txtOrderId.Text + "\" Status=\"" + RadStatus.SelectedValue + "\" Where=\"\" Length=\"" + txtLength.Text.Trim() + "\" Reward=\"" + txtReward.Text.Trim() + "\" FormatTime=\"" + txtFormatTimeId.Text.Trim() + "\" RowInsert=\"" + RowInsert + "\" InsertHtml=\"" + InsertHtml + "\"/}";
        Response.Write(bllCommon.WinOpenLhgDialog(str));
    }
    private void GetShow()
    {
    }
}

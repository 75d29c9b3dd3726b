/*
 * Lets an admin compose a SinglePageList template tag. On first load it links the skin stylesheet,
 * makes the style-name box read-only, lists the D_SinglePage styles in a repeater and fills the
 * class dropdown from the singlepage class tree. The button click joins the chosen class type,
 * class, columns, layout, style id and URL option into a tag string and writes the output of
 * WinOpenLhgDialog for it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.Model;
using D.BLL;
using System.Data;

public partial class admin_info_singlepageputonglist : System.Web.UI.Page
{
    B_Class bllClass = new B_Class();
    B_Style bllStyle = new B_Style();
    B_Common bllCommon = new B_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            txtStyleName.Attributes.Add("readonly", "");
            DataTable dt = bllStyle.GetModelStyle("D_SinglePage");
            Repeater1.DataSource = dt;
            Repeater1.DataBind();
            SinglePageClassBind();
        }
    }

    private void SinglePageClassBind()
    {
        DataTable dt = new DataTable();
        // GetTree starts at parent 0. Each row adds one dropdown item that shows name and carries
        // id as its value.
        dt = bllClass.GetTree(0, "singlepage");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropSinglePageClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A style id that is empty or "0" counts as no style chosen; the alert sends the browser
        // back to the current URL.
        if (txtStyleId.Text == "0" || txtStyleId.Text.Length == 0) Function.AlertJsSkip("请选择样式",Request.Url.AbsoluteUri);
        // Values are inserted as typed or selected, and Html and ParamValue are always left empty.
        string str = "{$D id=\"SinglePageList\" ClassType=\"" + ClassType.SelectedValue + "\" ClassId=\"" + DropSinglePageClass.SelectedValue + "\" Columns=\"" + txtColumn.Text + "\" Layout=\"" + Layout.SelectedValue + "\" StyleId=\"" + txtStyleId.Text + "\" Html=\"\" Url=\"" + RadioSinglePageUrlForTitle.SelectedValue + "\" ParamValue=\"\"/}";

        Response.Write(bllCommon.WinOpenLhgDialog(str));
    }

    private void GetShow()
    {
        
    }
}

/*
 * Builds a `{$D Id="AskClass" .../}` tag for an ask-category list and hands it to a dialog. On
 * first load it binds the question model's styles with UseType -9, the common styles, and a
 * checkbox list of categories. On click it reads the options and joins the chosen category ids
 * with commas. It then concatenates everything into the tag and writes the dialog markup from
 * B_Common.WinOpenLhgDialog into the response.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;
using System.Text;
using D.BLL.Ask;
using B_Class = D.BLL.Ask.B_Class; // D.BLL.B_Class 是样式、标签等的分类

public partial class admin_ask_classzhanshi : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    B_Style bllStyle = new B_Style();

    B_Create bllCreate = new B_Create();

    M_Style modelStyle = new M_Style();

    B_Common bllCommon = new B_Common();

    B_Class bllAskClass = new B_Class();
    protected int ModelId;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, postbacks included, before any binding or tag
        // building.
        bllAdmin.CheckIsLogin();

        // Binding only on the first load keeps postbacks from re-adding list items and losing the
        // user's selections held in view state.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            DataTable table = bllStyle.GetModelStyle("D_Ask_Question");
            DataView style = new DataView(table);
            DataView style2 = new DataView(bllStyle.GetCommonageStyle());
            // RowFilter keeps only model-style rows whose UseType column equals -9. The common
            // styles bound to Repeater8 are not filtered.
            style.RowFilter = "UseType=-9";
            Repeater4.DataSource = style;
            Repeater4.DataBind();

            Repeater8.DataSource = style2;
            Repeater8.DataBind();

            BindField();


        }
    }

    private void BindField()
    {
        // Each category row becomes a list item with CnName as its text and ClassId as its value.
        // Button8_Click later joins those values into the ColumnList attribute.
        DataTable _table = bllAskClass.GetClassTree(0);
        for (int i = 0; i < _table.Rows.Count; i++)
        {
            ColumnList.Items.Add(new ListItem(_table.Rows[i]["CnName"].ToString(), _table.Rows[i]["ClassId"].ToString()));
        }
    }

    protected void Button8_Click(object sender, EventArgs e)
    {
        string StyleId = txtColNavStyleId.Text;
        bool ChildColumn = CheckIsChildColumn.Checked;
        string IsChildColumn = ChildColumn.ToString();
        bool MyColumn = CheckIsMyColumn.Checked;
        string IsMyColumn = MyColumn.ToString();

        // An empty style id or "0" counts as no style chosen.
        if (StyleId == "0" || StyleId.Length == 0)
        {
            Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        }
        string ClassChild = RadTransfer.SelectedValue;
        string IsAjax = ChColNavAjax.Checked.ToString();
        string Layout = RadNavigationLayout.SelectedValue;
        string Columns = txtNavigationColumn.Text;
        string RadioChild = this.RadioChild.SelectedValue;
        StringBuilder sc = new StringBuilder();
        if (this.ColumnList.Items.Count > 0)
        {
            // For example, ticking items with values 3 and 7 builds "3,7,", and the trailing comma
            // is then stripped to give "3,7".
            for (int i = 0; i < this.ColumnList.Items.Count; i++)
            {
                if (this.ColumnList.Items[i].Selected)
                {
                    sc.Append(this.ColumnList.Items[i].Value + ",");
                }
            }
        }
        if (sc.ToString().EndsWith(","))
        {
            sc.Remove(sc.Length - 1, 1);
        }
        // When Transfer is "1", at least one category must be ticked.
        if (ClassChild == "1" && sc.Length == 0)
        {
            Function.AlertJsSkip("请指定栏目", Request.Url.AbsoluteUri);
        }
        // Check boxes appear as "True" or "False" because of bool.ToString. The trimmed text boxes
        // and the selected list values are placed between attribute quotes exactly as entered.
        string styleJs = "{$D Id=\"AskClass\" ClassNum=\"" + txtClassNum.Text.Trim() + "\" StyleId=\"" + StyleId + "\" Transfer=\"" + ClassChild + "\" IsMyColumn=\"" + IsMyColumn
           + "\" IsChildColumn=\"" + IsChildColumn + "\" RadioChild=\"" + RadioChild + "\" Layout=\"" + Layout + "\" DivDirection=\"" + RadDirectionList_3.SelectedValue + "\" DivRepP=\"" + txtDivRepP3.Text.Trim()
           + "\" DivRepId=\"" + txtDivRepId3.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass3.Text.Trim() + "\" Columns=\"" + Columns + "\" ColumnList=\"" + sc.ToString() + "\"/}";


        Response.Write(bllCommon.WinOpenLhgDialog(styleJs, 2));

    }
}

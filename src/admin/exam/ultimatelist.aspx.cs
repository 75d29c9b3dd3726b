/*
 * Generates an ExamUltimateList label tag for exam papers. On first load, after the login check,
 * it binds the D_Exam_Paper model styles with UseType -4 into Repeater3 and the shared styles into
 * Repeater6. It also fills DropPager with every pager style. Button5_Click then gathers the list,
 * paging and layout settings from the form and normalizes the where conditions. It joins all of
 * this into one {$D .../} tag, which is written out through bllCommon.WinOpenLhgDialog with mode
 * 2.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;
using System.Text;

public partial class admin_exam_ultimatelist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Style bllStyle = new B_Style();
    private B_Create bllCreate = new B_Create();
    private D.Model.M_Style modelStyle = new D.Model.M_Style();
    private B_Pager bllPager = new B_Pager();
    private B_Common bllCommon = new B_Common();

    /// <summary>
    /// 模型ID
    /// </summary>
    protected int ModelId = 0;
  
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");

        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            //模型样式
            DataTable dtStyle_1 = bllStyle.GetModelStyle("D_Exam_Paper");
            DataView dvStyle_1 = new DataView(dtStyle_1);
            DataView dvStyle_2 = new DataView(bllStyle.GetCommonageStyle());

            // The filter applies only to the model style view. The shared styles in dvStyle_2 are
            // bound unfiltered.
            dvStyle_1.RowFilter = "UseType=-4";
            this.Repeater3.DataSource = dvStyle_1;
            this.Repeater3.DataBind();

            this.Repeater6.DataSource = dvStyle_2;
            this.Repeater6.DataBind();

            //分页样式列表
            DataTable pagerTable = bllPager.GetAll();
            for (int i = 0; i < pagerTable.Rows.Count; i++)
            {
                // Each pager row becomes a drop-down item that shows Name and uses Id as its
                // value. The selected Id later fills the tag's PagerId attribute.
                DropPager.Items.Add(new ListItem(pagerTable.Rows[i]["Name"].ToString(), pagerTable.Rows[i]["Id"].ToString()));
            }
        }
    }
    /// <summary>
    /// 生成
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        string UltimateColumnType = this.UltimateColumnType.SelectedValue;
        string IsChildColumn = this.UltimateIsChildColumn.Checked.ToString();
        string IsParentColumn = this.IsParentColumn.Checked.ToString();
        string Columns = this.txtUltimateColumn.Text;
        string StyleId = this.txtUltimateStyleId.Text;
        string Layout = this.UltimateLayout.SelectedValue;
        string InfoNum = this.txtUltimateInfoNum.Text;
        string DateRange = this.txtUltimateDateRange.Text;
        string OrderId = this.txtOrderId.Text;
        string WhereValue = this.txtUltimateColumnType.Text;
        string RowInsert = this.txtUltimateRowInsert.Text;
        string InsertHtml = this.txtUltimateInsertHtml.Text;
        string PageSize = this.txtPageSize.Text;
        string CssName = this.txtCssName.Text;
        string FirstPageText = this.FirstPageText.Text.Trim();
        string PrevPageText = this.PrevPageText.Text.Trim();
        string NextPageText = this.NextPageText.Text.Trim();
        string LastPageText = this.LastPageText.Text.Trim();
        string NumericText = this.NumericText.Text.Trim();

        // A style id of "0" or an empty one counts as no style chosen. In that case an alert is
        // raised that points back to this page's own URL.
        if (StyleId == "0" || StyleId.Length == 0)
        {
            Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        }

        // The trailing comma is dropped first so that Split does not yield an empty last entry,
        // which would otherwise be given its own &and.
        if (WhereValue.EndsWith(","))
        {
            WhereValue = WhereValue.Substring(0, WhereValue.Length - 1);
        }
        StringBuilder str = new StringBuilder();
        // Each condition without an & gets &and as its default connector. Conditions that already
        // carry one are kept as typed. An empty box skips this step and leaves the builder empty.
        if (!(WhereValue.Length <= 0))
        {
            string[] str1 = WhereValue.Split(',');
            for (int i = 0; i < str1.Length; i++)
            {
                if (str1[i].IndexOf("&") == -1)
                    str.Append(str1[i] + "&and,");
                else
                    str.Append(str1[i] + ",");
            }
        }

        WhereValue = str.ToString();

        // The loop above always appends a comma after each condition, so one trailing comma is
        // removed again here.
        if (WhereValue.EndsWith(","))
        {
            WhereValue = WhereValue.Substring(0, WhereValue.Length - 1);
        }

        string[] where = WhereValue.Split(',');
        WhereValue = string.Empty;

        // The connector is kept on every condition except the last, which keeps only the text
        // before its first &. For example, "a,b&or," becomes "a&and,b&or" above and then "a&and,b"
        // here. An empty box splits into one empty entry and gives an empty Where.
        for (int i = 0; i < where.Length; i++)
        {
            if (i == where.Length - 1)
            {
                if (where[i].IndexOf("&") != -1)
                {
                    WhereValue += where[i].Split('&')[0];
                }
                else
                {
                    WhereValue += where[i];
                }
            }
            else
            {
                WhereValue = WhereValue + where[i] + ",";
            }
        }

        // Values go into the tag exactly as typed, so fields read without Trim keep their spaces.
        // DivDirection comes straight from RadDirectionList_2, and ParamValue is always emitted
        // empty.
        string result = "{$D Id=\"ExamUltimateList\" ColId=\"" + UltimateColumnType + "\" IsChildCol=\"" + IsChildColumn +
            "\" IsParentColumn=\"" + IsParentColumn + "\" Columns=\"" + Columns + "\" DivDirection=\"" + this.RadDirectionList_2.SelectedValue +
            "\" DivRepP=\"" + txtDivRepP2.Text.Trim() + "\" DivRepId=\"" + txtDivRepId2.Text.Trim() +
            "\" DivRepClass=\"" + txtDivRepClass2.Text.Trim() + "\"" +
            " StyleId=\"" + StyleId + "\" Layout=\"" + Layout + "\" InfoNum=\"" + InfoNum +
            "\" Length=\"" + txtLength.Text.Trim() + "\"" +
            " FormatTime=\"" + txtFormatTimeId.Text.Trim() + "\"" +
            " PageSize=\"" + PageSize + "\" NumericText=\"" + NumericText + "\" FirstPageText=\"" + FirstPageText + "\" PrevPageText=\"" + PrevPageText + "\" NextPageText=\"" + NextPageText + "\" LastPageText=\"" + LastPageText + "\"" +
            " CssName=\"" + CssName + "\" PagerId=\"" + DropPager.SelectedValue + "\"" +
            " DateRange=\"" + DateRange + "\" Where=\"" + WhereValue.ToString() + "\" Order=\"" + OrderId + "\"" +
            " RowInsert=\"" + RowInsert + "\" InsertHtml=\"" + InsertHtml + "\" ParamValue=\"\"/}";
        Response.Write(bllCommon.WinOpenLhgDialog(result, 2));
    }
}

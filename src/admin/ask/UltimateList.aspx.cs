/*
 * Builds an AskUltimateList label tag from form settings and writes the result of
 * bllCommon.WinOpenLhgDialog for that tag to the response. The first load checks the login with
 * "Label", links the skin stylesheet, binds the question model's styles and the common styles to
 * two repeaters, and fills the pager style list. The button handler reads every option, rewrites
 * the attribute flags into the Where format, requires a style and joins everything into one tag
 * string.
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
using System.Data.SqlClient;
using System.Text;
using D.Model;
using D.BLL;


public partial class admin_ask_ultimatelist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Style bllStyle = new B_Style();
    private B_Create bllCreate = new B_Create(); M_Style modelStyle = new M_Style();

    protected int ModelId;
    private B_Pager bllPager = new B_Pager();
    private B_Common bllCommon = new B_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // Only rows whose UseType is -9 reach Repeater3, while the common styles go to
            // Repeater6 without a filter.
            DataTable dtStyle = bllStyle.GetModelStyle("D_Ask_Question");//调用的样式
            DataView dvStyle = new DataView(dtStyle);
            DataView dvCommonageStyle = new DataView(bllStyle.GetCommonageStyle());
            dvStyle.RowFilter = "UseType=-9";
            Repeater3.DataSource = dvStyle;
            Repeater3.DataBind();
            Repeater6.DataSource = dvCommonageStyle;
            Repeater6.DataBind();
            //数据分页样式
            DataTable dt = bllPager.GetAll();
            // Each pager row's Name becomes the list text and its Id becomes the value.
            for (int i = 0; i < dt.Rows.Count; i++) DropPager.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
        }
    }

    protected void Button5_Click(object sender, EventArgs e)
    {
        string UltimateColumnType = this.UltimateColumnType.SelectedValue;
        // Checked.ToString() yields "True" or "False", which is what the tag receives for
        // IsChildCol and IsParentColumn.
        string UltimateIsChildColumn = this.UltimateIsChildColumn.Checked.ToString();
        string IsParentColumn = this.IsParentColumn.Checked.ToString();
        string Columns = txtUltimateColumn.Text;
        string StyleId = txtUltimateStyleId.Text;
        string Layout = UltimateLayout.SelectedValue;
        string tegTop = this.txtUltimateInfoNum.Text;
        // DateRange is always written as "0", because the form does not expose it.
        string dateRange = "0";  
        string Order = txtOrderId.Text;
        //处理Where
        string Where = txtUltimateColumnType.Text;
        #region 处理属性标志
        // Each flag without "&" gets "&and" appended, and the last flag then drops its operator.
        // For example, "a,b&or,c," becomes "a&and,b&or,c&and" and finally "a&and,b&or,c", so every
        // flag except the last carries the operator that joins it to the next one.
        if (Where.EndsWith(",")) Where = Where.Substring(0, Where.Length - 1);
        StringBuilder sbWhere = new StringBuilder();
        if (Where.Length > 0)
        {
            string[] splitWhere = Where.Split(',');
            for (int i = 0; i < splitWhere.Length; i++) if (splitWhere[i].IndexOf("&") == -1) sbWhere.Append(splitWhere[i] + "&and,"); else sbWhere.Append(splitWhere[i] + ",");
        }
        Where = sbWhere.ToString();
        if (Where.EndsWith(",")) Where = Where.Substring(0, Where.Length - 1);
        string[] wheres = Where.Split(',');
        Where = string.Empty;
        // If the box is empty, the array holds one empty entry and Where ends as an empty string.
        for (int i = 0; i < wheres.Length; i++)
        {
            if (i == wheres.Length - 1)
            {
                // Only the part before the first "&" is kept for the final flag.
                if (wheres[i].IndexOf("&") != -1) Where += wheres[i].Split('&')[0]; else Where += wheres[i];
            }
            else Where += wheres[i] + ",";
        }
        #endregion
        string RowInsert = txtUltimateRowInsert.Text;
        string InsertHtml = txtUltimateInsertHtml.Text;
        string PageSize = this.txtPageSize.Text;
        string CssName = this.txtCssName.Text;
        string FirstPageText = this.FirstPageText.Text.Trim();
        string PrevPageText = this.PrevPageText.Text.Trim();
        string NextPageText = this.NextPageText.Text.Trim();
        string LastPageText = this.LastPageText.Text.Trim();
        string NumericText = this.NumericText.Text.Trim();
        // A style must be chosen. An empty value or "0" triggers AlertJsSkip, which points back to
        // this same URL.
        if (StyleId == "0" || StyleId.Length == 0) Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        // Values are placed between the double quotes exactly as typed, and the attributes appear
        // in the order shown.
        string str = "{$D Id=\"AskUltimateList\" ColId=\"" + UltimateColumnType + "\" IsChildCol=\"" + UltimateIsChildColumn + "\" IsParentColumn=\"" + IsParentColumn + "\" Reward=\"" + txtReward.Text.Trim() + "\" Status=\"" + RadStatus.SelectedValue + "\" Columns=\"" + Columns + "\" DivDirection=\"" + RadDirectionList_2.SelectedValue + "\" DivRepP=\"" + txtDivRepP2.Text.Trim() + "\" DivRepId=\"" + this.txtDivRepId2.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass2.Text.Trim() + "\" StyleId=\"" + StyleId + "\" Layout=\"" + Layout + "\" InfoNum=\"" + tegTop + "\" Length=\"" + txtLength.Text.Trim() + "\" FormatTime=\"" + txtFormatTimeId.Text.Trim() + "\" PageSize=\"" + PageSize + "\" NumericText=\"" + NumericText + "\" FirstPageText=\"" + FirstPageText + "\" PrevPageText=\"" + PrevPageText + "\" NextPageText=\"" + NextPageText + "\" LastPageText=\"" + LastPageText + "\" CssName=\"" + CssName + "\" DateRange=\"" + dateRange + "\" Where=\"" + Where.ToString() + "\" Order=\"" + Order + "\" RowInsert=\"" + RowInsert + "\" InsertHtml=\"" + InsertHtml + "\" /}";
        Response.Write(bllCommon.WinOpenLhgDialog(str, 2));
    }
}

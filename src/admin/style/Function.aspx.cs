/*
 * Lets a logged-in admin build a template function label for one field of the table named in the
 * query string, and sends it back through a dialog script. Page_Load reads Type, ControlId and
 * tableName from the query string. On first load, SetBind shows only the option panel for Type and
 * limits the field dropdown to the field kinds that function accepts, and bindpowerinfo lists the
 * read-permission entries for the same table. Button1_Click then uses the same lowercased Type to
 * join the chosen field and the panel's inputs into a "{D_F_field#func(args)}" string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;

public partial class admin_style_Function : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private string Type = string.Empty;
    private string ControlId = string.Empty;
    private string tableName = string.Empty;
    private B_Field bllField = new B_Field();
    private B_Common bllCommon = new B_Common();
    private B_UserPowerInfo bllUserPowerInfo = new B_UserPowerInfo();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stops the browser from storing this admin page, so each visit loads it fresh from the
        // server.
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
        {
            try
            {
                this.Type = Request.QueryString["Type"];
            }
            catch { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                this.ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["tableName"]))
        {
            try
            {
                this.tableName = Request.QueryString["tableName"];
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {


            // Skin stylesheet and image are set only on the first load; on postbacks they are kept
            // in view state.
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            this.P_Go.ImageUrl = "../images/p_go.gif";
            // SetBind runs before bindpowerinfo, but the two bind separate controls, so their
            // order does not matter.
            SetBind();
            bindpowerinfo();

        }
    }
    private void bindpowerinfo()
    {
        DataView dv = new DataView((bllUserPowerInfo.GetAll()));
        // Single quotes are doubled so the DataView filter reads tableName as one string literal,
        // e.g. O'X becomes 'O''X'.
        dv.RowFilter = "TableName='" + tableName.Replace("'", "''") + "'";
        for (int i = 0; i < dv.Count; i++)
        {

            // Shows Name and submits Id. Button1_Click puts that Id into the {D_UserPowerInfo_...}
            // label.
            droppowerinfo.Items.Add(new ListItem(dv[i]["Name"].ToString(), dv[i]["Id"].ToString()));
        }
    }
    private void SetBind()
    {
        DataTable dt = new DataTable();
        dt = bllField.GetList(tableName);
        DataView dv = new DataView(dt);

        // Every panel is hidden first, so the switch below needs to turn on only one. A Type that
        // matches no case leaves all panels hidden, Literal1 unchanged and the field list
        // unfiltered.
        this.len.Visible = false;
        this.forattime.Visible = false;
        this.imgWidth.Visible = false;
        this.ImgHeight.Visible = false;
        this.Replace.Visible = false;
        this.Split.Visible = false;
        this.InfoNew.Visible = false;
        this.Encode.Visible = false;
        this.Comment.Visible = false;
        this.PowerInfo.Visible = false;
        switch (this.Type.ToLower())
        {
            case "len":
                this.Literal1.Text = "字符截取";
                this.len.Visible = true;
                // Truncation is offered only for text-like field kinds. The filter matches
                // FieldData values exactly.
                dv.RowFilter = "FieldData='Text' or FieldData='Radio' or FieldData='SanLink' or FieldData='Multiple' or FieldData='ListBox'";
                break;
            case "formattime":
                this.Literal1.Text = "时间格式化";
                this.forattime.Visible = true;
                dv.RowFilter = "FieldData='Date'";
                break;
            case "width":
                this.Literal1.Text = "图片宽度";
                this.imgWidth.Visible = true;
                dv.RowFilter = "FieldData='Pic'";
                break;
            case "height":
                this.Literal1.Text = "图片高度";
                this.ImgHeight.Visible = true;
                dv.RowFilter = "FieldData='Pic'";
                break;
            case "replace":
                this.Literal1.Text = "字符替换";
                this.Replace.Visible = true;
                // Replace, split and encode set no filter, so every field of the table stays
                // listed.
                break;
            case "split":
                this.Literal1.Text = "字符拆分";
                this.Split.Visible = true;
                break;
            case "infonew":
                this.Literal1.Text = "最新内容标识符";
                this.InfoNew.Visible = true;
                dv.RowFilter = "FieldData='Date'";
                break;
            case "encode":
                this.Literal1.Text = "字符编码/解码";
                this.Encode.Visible = true;
                break;
            case "comment":
                this.Literal1.Text = "获取内容评论数量";
                this.Comment.Visible = true;
                // Comment and powerinfo labels do not use DropField, so the field picker is
                // hidden.
                this.field.Visible = false;
                break;
            case "powerinfo":
                this.Literal1.Text = "获取内容阅读权限";
                this.field.Visible = false;
                this.PowerInfo.Visible = true;
                break;

        }
        this.DropField.DataSource = dv;
        this.DropField.DataTextField = "Alias";
        this.DropField.DataValueField = "Name";
        this.DropField.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string FunctionLabel = string.Empty;
        // Must match the cases in SetBind. If Type matches no case, FunctionLabel stays empty and
        // an empty label is still passed to the dialog.
        switch (this.Type.ToLower())
        {
            case "len":
                // A RadioLength value of "2" builds len(length,txtYu). Any other value builds
                // length(txtYu). For example, field Title, length 20 and txtYu "..." give
                // {D_F_Title#len(20,...)}.
                if (this.RadioLength.SelectedValue == "2")
                {
                    FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#len(" + this.txtLength.Text.Trim() + "," + txtYu.Text + ")}";
                }
                else
                {
                    FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#length(" + this.txtYu.Text + ")}";
                }
                break;
            case "formattime":
                if (this.RadioTime.SelectedValue == "2")
                {
                    FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#formattime(" + this.DropFormatTime.SelectedValue + ")}";
                }
                else
                {
                    FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#formattime2()}";
                }
                break;
            case "width":
                // Width and height labels both take two numbers, but each reads its own pair of
                // text boxes.
                FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#width(" + this.txtImgWidth.Text.Trim() + "," + txtImgHeight.Text.Trim() + ")}";
                break;
            case "height":
                FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#height(" + this.txtImgWidth1.Text.Trim() + "," + txtImgHeight1.Text.Trim() + ")}";
                break;
            case "replace":
                // Old and new text are joined with ☂ rather than the comma used by the other
                // labels.
                FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#replace(" + this.txtoldText.Text.Trim() + "☂" + this.txtnewText.Text.Trim() + ")}";
                break;
            case "split":
                FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#split(" + this.txtChar.Text.Trim() + "," + txtWeiZhi.Text.Trim() + ")}";
                break;

            case "infonew":
                FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#infonew(" + this.txtDayNum.Text.Trim() + "," + txtWhereone.Text.Trim() + "," + txtWhereTwo.Text.Trim() + ")}";
                break;
            case "encode":
                FunctionLabel = "{D_F_" + this.DropField.SelectedValue + "#encode(" + this.RadEncode.SelectedValue + ")}";
                break;
            case "comment":
                // Uses the fixed field name Relating instead of DropField, which SetBind hides for
                // this type.
                FunctionLabel = "{D_F_Relating#Comment(" + RadiShowType.SelectedValue + "," + RadData.SelectedValue + ")}";
                break;
            case "powerinfo":
                // With no permission entry selected, FunctionLabel stays empty.
                if (this.droppowerinfo.SelectedValue.Length > 0)
                    FunctionLabel = "{D_UserPowerInfo_" + this.droppowerinfo.SelectedValue + "}";
                break;
        }
        Response.Write(this.bllCommon.WinOpenLhgDialog(FunctionLabel));
    }
}

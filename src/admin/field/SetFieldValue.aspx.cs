/*
 * Builds, on the first request, an UPDATE statement that resets the column or columns of the field
 * named by the FieldId query value, and shows it in txtSql for the admin to review or edit. The
 * statement has no WHERE clause, so it covers every row of the field's table. The reset values
 * depend on the field's FieldData kind and, for some kinds, on its Name. Button1 sends the textbox
 * text to B_Model.ExistsSql and then either writes a success alert that closes the dialog frame or
 * shows a failure alert.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public class admin_field_SetFieldValue : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtSql;
    protected Button Button1;
    protected HtmlForm form1;

    B_Admin bllAdmin = new B_Admin();
    B_Field bllField = new B_Field();
        M_Field modelField = new M_Field();
    B_Model bllModel = new B_Model();
    /// <summary>
    /// 0 when the FieldId query value is missing or not an integer.
    /// </summary>
    private int FieldId;

    #region 属性使代码智能感应彻底支持DefaultProfile
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }

    }

    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return base.Context.ApplicationInstance;
        }
    }
    #endregion


    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Field");
        if (!String.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }
        // The field is loaded on every request, postbacks included, although only the first
        // request uses it.
        modelField = bllField.GetModel(FieldId);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            StringBuilder sbSql = new StringBuilder();
            // The table name is wrapped in brackets, as are most column names below.
            sbSql.Append("update [" + modelField.TableName + "] set ");
            // FieldData is lower-cased before matching; "multiple" has no body of its own and
            // falls through into "text".
            switch (modelField.FieldData.ToLower())
            {
                case "multiple":
                    //多选项
                case "text":
                    //多行文本、单行文本
                    switch (modelField.Name.ToLower())
                    {
                        // For these names, matched case-insensitively, the text column is set to
                        // '0' instead of ''.
                        case "adminid":
                        case "userid":
                        case "click":
                            sbSql.Append("[" + modelField.Name + "]='0'");
                            break;
                        default:
                            sbSql.Append("[" + modelField.Name + "]=''");
                            break;
                    }
                    break;
                case "radio":
                    //下拉列表
                    sbSql.Append("[" + modelField.Name + "]='',[" + modelField.Name + "_Id]='0'");
                    break;
                case "erlink":
                    //二级联动
                    sbSql.Append("[" + modelField.Name + "]='',[" + modelField.Name + "_Id]='0'" + ",[" + modelField.Content.Split(',')[2].Split('=')[1] + "]='',[" + modelField.Content.Split(',')[2].Split('=')[1] + "_Id]='0'");
                    break;
                case "sanlink":
                    //三级联动
                    sbSql.Append("[" + modelField.Name + "]='',[" + modelField.Name + "_Id]='0'" + ",[" + modelField.Content.Split(',')[2].Split('=')[1] + "]='',[" + modelField.Content.Split(',')[2].Split('=')[1] + "_Id]='0'" + ",[" + modelField.Content.Split(',')[4].Split('=')[1] + "]='',[" + modelField.Content.Split(',')[4].Split('=')[1] + "_Id]='0'");
                    break;
                case "date":
                    // The date is written as the server's current time, formatted by
                    // DateTime.ToString under the current culture.
                    sbSql.Append("[" + modelField.Name + "]='" + DateTime.Now.ToString() + "'");
                    break;
                case "bit":
                    sbSql.Append("[" + modelField.Name + "]='0'");
                    break;
                case "dig":
                case "int":
                    sbSql.Append("[" + modelField.Name + "]='0'");
                    break;
                case "color":
                    sbSql.Append("[" + modelField.Name + "]='#FF9900'");
                    break;
                case "system":
                    #region 系统设置
                    // Unlike the text branch, these system names are matched case-sensitively.
                    switch (modelField.Name)
                    {
                        case "Auditing":
                            sbSql.Append("[" + modelField.Name + "]='3'");
                            break;
                        case "ReadPower":
                            // Resetting ReadPower also clears ReadUserGroup; DownPower below does
                            // the same with DownUserGroup.
                            sbSql.Append("[" + modelField.Name + "]='1',[ReadUserGroup]=''");
                            break;
                        case "ConsumePoint":
                        case "PointProportion":
                        case "FileConsumePoint":
                        case "FilePointProportion":
                            sbSql.Append("[" + modelField.Name + "]='0'");
                            break;
                        case "RefrainCharge":
                        case "FileRefrainCharge":
                            // This whole setting string is stored as one literal value.
                            sbSql.Append("[" + modelField.Name + "]='RefrainCharge=1,RefrainChargeHour=10,RefrainChargeNum=5'");
                            break;
                        case "DownPower":
                            sbSql.Append("[" + modelField.Name + "]='1',[DownUserGroup]=''");
                            break;
                        default:
                            sbSql.Append("[" + modelField.Name + "]=''");
                            break;
                    }
                    #endregion
                    break;
                case "file":
                case "soft":
                    sbSql.Append("[" + modelField.Name + "]='',[" + modelField.Name + "_Click]='0'");
                    break;
                default:
                    // Unmatched kinds append the column name without brackets.
                    sbSql.Append(modelField.Name + "=''");
                    break;
            }
            if (sbSql.ToString().EndsWith(",")) sbSql.Remove(sbSql.Length - 1, 1);
            txtSql.Text = sbSql.ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A true result from ExistsSql is taken as success and ends the handler before the failure
        // alert.
        if (bllModel.ExistsSql(txtSql.Text.Trim()))
        {
            Response.Write("<script>alert('成功更新字段值');frameElement.api.close();</script>");
            return;
        }
        // The current absolute URL is passed as the target to skip to after the alert.
        Function.AlertJsSkip("更新失败，请检测更新语句", Request.Url.AbsoluteUri);
    }
}

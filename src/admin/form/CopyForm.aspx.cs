/*
 * Copies an existing form definition into a new form with its own table. Page_Load reads FormId
 * and loads the source form on every request. On first load it also pre-fills the new name and a
 * fixed table-name prefix. Button1_Click reads the source field rows, then saves the loaded model
 * under the new table name as a new form. It re-adds each field against the new table, creates the
 * table fields and runs page generation twice for the new id. Finally it reloads the parent
 * window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using D.BLL;
using D.Model;
using D.Garvanex;
using D.Common;

public partial class admin_form_CopyForm : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Model bllModel = new B_Model();
    B_Style bllStyle = new B_Style();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    M_InsertWeb modelInsertWeb = new M_InsertWeb();
    CreateAspx CreateAspx = new CreateAspx();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    B_Form bllForm = new B_Form();
    M_Form modelForm = new M_Form();
    CreateFormAspx CreateFormAspx = new CreateFormAspx();

    /// <summary>
    /// Stays 0 when the query value is missing or not an integer, because the parse exception is
    /// swallowed.
    /// </summary>
    private int FormId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Form");
        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]) && !(string.IsNullOrEmpty(Request.QueryString["FormId"])))
        {
            try
            {
                FormId = int.Parse(Request.QueryString["FormId"]);
            }
            catch { }
        }

        // Loaded on postback too, because Button1_Click reads the source TableName from this model
        // before overwriting it to build the copy.
        modelForm = bllForm.GetModel(FormId);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            txtTableName.Attributes.Add("readonly", "true");
            txtModelName.Text = modelForm.Name+"_复制";
            // Keeps the first two underscore-separated parts of the source table name plus a
            // trailing underscore, so "a_b_c" gives "a_b_". The source name needs at least one
            // underscore, or index 1 throws. The user only types the suffix into txtTableName2.
            txtTableName.Text = modelForm.TableName.Split('_')[0] + "_" + modelForm.TableName.Split('_')[1] + "_";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        DataTable dt = bllField.GetList(modelForm.TableName);

        // The full new table name is the read-only prefix plus the trimmed suffix, for example
        // "a_b_" plus "news" gives "a_b_news".
        string tablename = txtTableName.Text + txtTableName2.Text.Trim();
        if (bllModel.Exists(tablename))
            Function.AlertJsSkip("该表名已经存在",Request.Url.AbsoluteUri);
        if (txtModelName.Text.Trim().Length == 0)
            Function.AlertJsSkip("请输入表单名称", Request.Url.AbsoluteUri);

        modelForm.TableName = tablename;
        modelForm.Name = txtModelName.Text.Trim();
        // Only TableName and Name differ from the source model. The returned id replaces FormId,
        // so the generation calls below target the copy, not the source.
        FormId = bllForm.Add(modelForm);

        // One shared modelField instance is reused for every row, with each property overwritten
        // before Add. AddDate is set to now rather than copied. bool.Parse and int.Parse throw if
        // a column holds text in any other form.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            modelField.TableName = tablename;
            modelField.Alias = dt.Rows[i]["Alias"].ToString();
            modelField.Name = dt.Rows[i]["Name"].ToString();
            modelField.Description = dt.Rows[i]["Description"].ToString();
            modelField.IsNotNull = bool.Parse(dt.Rows[i]["IsNotNull"].ToString());
            modelField.RegexId = int.Parse(dt.Rows[i]["RegexId"].ToString());
            modelField.FieldData = dt.Rows[i]["FieldData"].ToString();
            modelField.IsList = bool.Parse(dt.Rows[i]["IsList"].ToString());
            modelField.IsUserList = bool.Parse(dt.Rows[i]["IsUserList"].ToString());
            modelField.IsListSearch = bool.Parse(dt.Rows[i]["IsListSearch"].ToString());
            modelField.AddDate = DateTime.Now;
            modelField.IsUserInsert = bool.Parse(dt.Rows[i]["IsUserInsert"].ToString());
            modelField.IsFilterWord = bool.Parse(dt.Rows[i]["IsFilterWord"].ToString());
            modelField.IsInsideLink = bool.Parse(dt.Rows[i]["IsInsideLink"].ToString());
            modelField.DataType = dt.Rows[i]["DataType"].ToString();
            modelField.Content = dt.Rows[i]["Content"].ToString();
            modelField.OrderId = int.Parse(dt.Rows[i]["OrderId"].ToString());
            modelField.FieldImage = int.Parse(dt.Rows[i]["FieldImage"].ToString());
            modelField.IsExcel = bool.Parse(dt.Rows[i]["IsExcel"].ToString());
            bllField.Add(modelField);
        }
        // Runs only after every field record exists. Start is then called with 1 and then 2 for
        // the new FormId.
        bllField.CreateTableField(tablename);
        CreateFormAspx.Start(FormId, 1);
        CreateFormAspx.Start(FormId, 2);
        // Reloads the parent window and closes the dialog that hosts this page through
        // frameElement.api.
        Response.Write("<script>window.parent.location.reload();frameElement.api.close();</script>");     
    }
}

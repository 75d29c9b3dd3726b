/*
 * Copies an existing information model under a new table name and English name, then rebuilds its
 * storage and pages. On every request Page_Load reads ModelId from the query string and loads the
 * source model into modelInfoModel, and on first load it pre-fills the form from it. Button1_Click
 * reads the source entry page and field list, then overwrites the loaded model's names and adds it
 * as a new model. It then adds a matching entry page and one field row per source field. Finally
 * it creates the new table's columns and generates its page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.BLL;
using D.Common;
using D.Garvanex;

public partial class admin_model_CopyModel : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Model bllModel = new B_Model();
    B_Style bllStyle = new B_Style();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    M_InsertWeb modelInsertWeb = new M_InsertWeb();
    CreateAspx CreateAspx = new CreateAspx();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();

    /// <summary>
    /// Stays 0 when the query string value is missing or not a number; after a successful copy it
    /// holds the new model's id.
    /// </summary>
    int ModelId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Model");
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // A value that is not a number is swallowed, leaving ModelId at 0, which is then
                // passed to GetModel.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch {}
        }

        // Runs on postbacks too, because Button1_Click uses this loaded model as the template for
        // the copy.
        modelInfoModel = bllInfoModel.GetModel(ModelId);

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            txtTableName.Attributes.Add("readonly", "true");
            txtModelName.Text = modelInfoModel.ModelName+"_复制";
            // Keeps the first two underscore-separated parts of the source table name as a fixed
            // prefix, for example "a_b_c" becomes "a_b_". The source name needs at least one
            // underscore or the index 1 lookup throws.
            txtTableName.Text = modelInfoModel.TableName.Split(new char[] { '_' })[0] + "_" + modelInfoModel.TableName.Split(new char[] { '_' })[1] + "_";
        }
    }

    /// <summary>
    /// 复制模型
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // These three reads use the source table name, so they must run before it is overwritten
        // below.
        int insertWebId = bllInsertWeb.GetSystemWebId(modelInfoModel.TableName);
        modelInsertWeb = bllInsertWeb.GetModel(insertWebId);
        DataTable dt = bllField.GetList(modelInfoModel.TableName);
        // The new table name is the read-only prefix plus the trimmed suffix the user typed.
        string tableName=txtTableName.Text+txtTableName2.Text.Trim();
        if (bllModel.Exists(tableName))
            Function.AlertJsSkip("该表名已经存在", Request.Url.AbsoluteUri);
        if (txtModelName.Text.Trim().Length==0)
            Function.AlertJsSkip("请输入模型名称", Request.Url.AbsoluteUri);
        if(txtModelEnName.Text.Trim().Length==0)
            Function.AlertJsSkip("请输入模型英文名称", Request.Url.AbsoluteUri);
        if(bllInfoModel.Exists(txtModelEnName.Text.Trim()))
            Function.AlertJsSkip("该模型英文名称已经存在", Request.Url.AbsoluteUri);
        modelInfoModel.TableName=tableName;
        modelInfoModel.ModelName = txtModelName.Text.Trim();
        modelInfoModel.ModelEnName = txtModelEnName.Text.Trim();
        // Add returns the new model's id, which is used later by CreateTableField.
        ModelId=bllInfoModel.Add(modelInfoModel);
        bllStyle.SetRightMenuJs(tableName);

        modelInsertWeb.TableName = tableName;
        modelInsertWeb.ModelName = txtModelName.Text;
        // insertWebId now refers to the copied entry page, not the source one.
        insertWebId=bllInsertWeb.Add(modelInsertWeb);

        // A single modelField instance is reused, and every property is overwritten for each
        // source row. The bool.Parse and int.Parse calls expect each column's text to parse, or
        // the loop throws.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            modelField.TableName = tableName;
            modelField.Alias = dt.Rows[i]["Alias"].ToString();
            modelField.Name = dt.Rows[i]["Name"].ToString();
            modelField.Description = dt.Rows[i]["Description"].ToString();
            modelField.IsNotNull = bool.Parse(dt.Rows[i]["IsNotNull"].ToString());
            modelField.RegexId = int.Parse(dt.Rows[i]["RegexId"].ToString());
            modelField.FieldData = dt.Rows[i]["FieldData"].ToString();
            modelField.IsList = bool.Parse(dt.Rows[i]["IsList"].ToString());
            modelField.IsUserList = bool.Parse(dt.Rows[i]["IsUserList"].ToString());
            modelField.IsListSearch = bool.Parse(dt.Rows[i]["IsListSearch"].ToString());
            modelField.AddDate=DateTime.Now;
            modelField.IsUserInsert = bool.Parse(dt.Rows[i]["IsUserInsert"].ToString());
            modelField.IsFilterWord = bool.Parse(dt.Rows[i]["IsFilterWord"].ToString());
            modelField.IsInsideLink = bool.Parse(dt.Rows[i]["IsInsideLink"].ToString());
            modelField.DataType = dt.Rows[i]["DataType"].ToString();
            modelField.Content = dt.Rows[i]["Content"].ToString();
            modelField.OrderId = int.Parse(dt.Rows[i]["OrderId"].ToString());
            modelField.FieldImage=int.Parse(dt.Rows[i]["FieldImage"].ToString());
            modelField.IsExcel=bool.Parse(dt.Rows[i]["IsExcel"].ToString());
            bllField.Add(modelField); 
        }

        // Runs after all field rows exist, so the new table gets a column for each copied field.
        bllField.CreateTableField(ModelId);
        CreateAspx.Start(insertWebId,0);
        // Reloads the parent window and closes the dialog frame this page runs in.
        Response.Write("<script>window.parent.location.reload();frameElement.api.close();</script>");
    }
}

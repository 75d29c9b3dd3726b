/*
 * Copies selected field definitions from one information model to other models and adds matching
 * rows to each target's input template. Page_Load takes a comma-separated list of field ids and
 * the source table name from the query string. On first load, BindFieldName lists those fields
 * pre-checked and BindInfoModel lists every other model. For each checked target, Button1_Click
 * adds each checked field the target lacks and creates its column. It then appends a label row for
 * each added field to the target's system template, saves the template and regenerates its page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Web.SessionState;

public class admin_field_CopyField : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected CheckBoxList CheckField;
    protected CheckBoxList CheckInfoModel;
    protected Button Button1;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    /// <summary>
    /// A comma-separated list of field ids, for example "12,15".
    /// </summary>
    string FieldId = string.Empty;
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.Model.M_Field modelField = new D.Model.M_Field();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    /// <summary>
    /// The source model's table, which BindInfoModel leaves out of the target list.
    /// </summary>
    string tableName = string.Empty;
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();
    D.BLL.B_Field_Create bllFieldCreate = new D.BLL.B_Field_Create();
    D.Garvanex.CreateAspx CreateAspx = new D.Garvanex.CreateAspx();
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Field");

        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = Request.QueryString["FieldId"];
            }
            catch { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["tableName"]))
        {
            try
            {
                tableName = Request.QueryString["tableName"];
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindFieldName();
            BindInfoModel();
        }
    }

    private void BindFieldName()
    {
        // Each id is looked up in turn. Ids with no field record are skipped, and found fields are
        // added checked, with the id as the item value.
        string[] FieldArray = FieldId.Split(',');
        for (int i = 0; i < FieldArray.Length; i++)
        {
            modelField = bllField.GetModel(int.Parse(FieldArray[i]));
            if (modelField != null)
            {
                CheckField.Items.Add(new ListItem(modelField.Alias, FieldArray[i]));
                CheckField.Items[CheckField.Items.Count - 1].Selected = true;
            }
        }
    }

    private void BindInfoModel()
    {
        DataTable dt = bllInfoModel.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // The comparison is case-insensitive, so "News" and "news" both exclude the source
            // model.
            if (dt.Rows[i]["TableName"].ToString().ToLower() != tableName.ToLower())
                CheckInfoModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["TableName"].ToString()));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        for (int j = 0; j < CheckInfoModel.Items.Count; j++)
        {
            if (CheckInfoModel.Items[j].Selected)
            {
                string sbHtml = string.Empty;
                string CitemModelId = CheckInfoModel.Items[j].Value;
                //fieldlist
                int m;
                for (m = 0; m < CheckField.Items.Count; m++)
                {
                    if (CheckField.Items[m].Selected)
                    {
                        modelField = bllField.GetModel(int.Parse(CheckField.Items[m].Value));
                        // A field whose name already exists in the target is skipped entirely, so
                        // a repeated run adds neither a duplicate field nor a second template row.
                        if (!bllModel.Exists(CitemModelId, modelField.Name))
                        {
                            StringBuilder sbField = new StringBuilder();
                            // Each row pairs the alias label with a {D_F_Name} placeholder for the
                            // field's input.
                            sbField.AppendLine("<tr>");
                            sbField.AppendLine("<td class=\"bqleft\">" + modelField.Alias + "：</td>");
                            sbField.AppendLine("<td class=\"bqright\">{D_F_" + modelField.Name + "}</td>");
                            sbField.AppendLine("</tr>");
                            sbHtml += sbField.ToString();

                            // The loaded record is re-pointed at the target table and saved as a
                            // new field. GetMaxOrderId is called again after each Add, so with a
                            // maximum of 5 the first copied field gets OrderId 6.
                            modelField.TableName = CitemModelId;
                            int MaxFieldOrderId = bllField.GetMaxOrderId(CitemModelId) + 1;
                            modelField.OrderId = MaxFieldOrderId;
                            bllField.Add(modelField);

                            // The column is created after the record is inserted, using the
                            // field's data type and Content.
                            bllFieldCreate.CreateField(CitemModelId, modelField.Name, modelField.FieldData, modelField.Content);
                        }
                    }
                }

                // The new rows are appended to the end of the target's system template HTML. The
                // template is saved and its page regenerated even when every field was skipped and
                // sbHtml is empty.
                int ItemWebId = bllInsertWeb.GetSystemWebId(CitemModelId);
                modelInsertWeb = bllInsertWeb.GetModel(ItemWebId);
                string sbWeb = modelInsertWeb.Html;
                modelInsertWeb.Html = sbWeb + sbHtml;

                bllInsertWeb.Update(modelInsertWeb);
                CreateAspx.Start(ItemWebId, 0);
            }
        }
        // The return link URL-encodes tableName for the query string, then HTML-encodes the result
        // for the href attribute.
        D.Common.Function.AdminMsg(1, "<li>成功复制字段到指定模型</li><li><a href='field/fieldlist.aspx?TableName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(tableName)) + "'>返回字段列表</a></li>");
    }
}

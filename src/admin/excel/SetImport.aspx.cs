/*
 * Lets an administrator create or edit an Excel import definition tied to an information model's
 * table. Page_Load checks admin login and fills the model drop-down from bllInfoModel. When a
 * numeric Id is in the query string, it loads the saved record through GetShow and locks the model
 * choice. Button1_Click runs Exists, copies the form into modelExcel, and either adds a record or
 * updates the one named by Id. A new record posted by ObriLin_Submit also reads the template's
 * columns and creates an nvarchar column and a field record for each; for tables whose name
 * contains d_u_, it appends a row to the linked insert page's HTML and regenerates that page.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
using D.Garvanex;

public class admin_excel_SetImport : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.DropDownList DropModel;
    protected System.Web.UI.WebControls.TextBox txtTemplate;
    protected System.Web.UI.WebControls.TextBox txtSheet;
    protected System.Web.UI.WebControls.RadioButtonList RadImportType;
    protected System.Web.UI.WebControls.TextBox txtContent;
    protected System.Web.UI.WebControls.TextBox FilePicPath;
    protected System.Web.UI.WebControls.Button ObriLin_Submit;
    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_Excel bllExcel = new D.BLL.B_Excel();
    private D.Model.M_Excel modelExcel = new D.Model.M_Excel();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.Model.M_Field modelField = new D.Model.M_Field();
    private D.Garvanex.CreateAspx CreateAspx = new D.Garvanex.CreateAspx();
    private D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    private D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();
    /// <summary>
    /// Record key from the query string; it stays 0 when the Id parameter is missing or not an
    /// integer, which puts the page in add mode.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Excel");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
            try
            {
                // A value such as "12x" throws here, and the empty catch leaves Id at 0, so the
                // page falls back to adding a new import.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataTable DtData = new DataTable();
            DtData = bllInfoModel.GetList();
            // Each item's text is ModelName and its value is TableName, so DropModel.SelectedValue
            // later carries the table the import writes into.
            for (int i = 0; i < DtData.Rows.Count; i++)
                DropModel.Items.Add(new ListItem(DtData.Rows[i]["ModelName"].ToString(), DtData.Rows[i]["TableName"].ToString()));
            // Only done on first load, so a postback keeps what the user typed instead of
            // overwriting it with the stored values.
            if (Id != 0)
                GetShow();
        }
    }

    #region Button1_Click...........................
    /// <summary>
    /// Shared by both save buttons: the sender's ID decides whether fields are generated from the
    /// template, while the add-or-update choice depends on Id alone.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        string TableName = DropModel.SelectedValue;
        modelExcel.Name = txtName.Text.Trim();
        modelExcel.ModelName = DropModel.SelectedItem.Text;
        modelExcel.TableName = TableName;
        modelExcel.Template = txtTemplate.Text.Trim();
        modelExcel.Sheet = txtSheet.Text.Trim();
        // RadImportType needs a selection, because int.Parse throws on an empty SelectedValue.
        modelExcel.ImportType = int.Parse(RadImportType.SelectedValue);
        modelExcel.Content = txtContent.Text.Trim();
        modelExcel.AddTime = DateTime.Now;
        modelExcel.UpdateTime = DateTime.Now;

        if (Id == 0)
        {
            //保存并生成字段
            if (((Button)sender).ID == "ObriLin_Submit")
            {
                // The rows must carry FieldName, FieldAlias and DataType columns; a null result is
                // reported as a bad template.
                DataTable DtData = bllExcel.GetExcelField(txtTemplate.Text.Trim(), txtSheet.Text.Trim());    //得到Excel数据列
                if (DtData != null)
                {
                    try
                    {
                        int InsertId = 0;
                        // The linked insert page's Id is looked up once, before the loop, and
                        // reused for every column.
                        if (TableName.ToLower().IndexOf("d_u_") != -1) InsertId = bllInsertWeb.GetSystemWebId(TableName);
                        modelField.TableName = TableName;
                        // Flags common to every generated field are set once, and the same
                        // modelField instance is reused for each Add; the loop only overwrites
                        // alias, name, type, content, date and order.
                        modelField.Description = ""; modelField.IsNotNull = false; modelField.RegexId = 0; modelField.IsList = false; modelField.IsListSearch = false; modelField.IsUserInsert = false; modelField.IsFilterWord = false;
                        modelField.IsInsideLink = false; modelField.IsExcel = true;
                        for (int j = 0; j < DtData.Rows.Count; j++)
                        {
                            modelField.Alias = DtData.Rows[j]["FieldAlias"].ToString().Trim();
                            modelField.Name = DtData.Rows[j]["FieldName"].ToString().Trim();
                            // Only System.DateTime is treated specially: it still gets an nvarchar
                            // database column, but it is described as a date formatted yyyy-MM-dd.
                            // Every other type becomes a text field of length 100.
                            switch (DtData.Rows[j]["DataType"].ToString().ToLower())
                            {
                                case "system.datetime":
                                    bllModel.CreateTableField(TableName, modelField.Name, "nvarchar");
                                    modelField.DataType = "time";
                                    modelField.FieldData = "Date";
                                    modelField.Content = "Data=nvarchar,GeShi=yyyy-MM-dd";
                                    break;
                                default:
                                    bllModel.CreateTableField(TableName, modelField.Name, "nvarchar");
                                    modelField.DataType = "nvarchar";
                                    modelField.FieldData = "Text";
                                    modelField.Content = "TextLength=100,IsPassWord=text,DefaultValue=";
                                    break;
                            }
                            modelField.AddDate = System.DateTime.Now;
                            // The maximum is reread for each column, so with a current maximum of
                            // 4 the first column gets 5, and the next gets 6 once that Add has
                            // stored 5.
                            int OrderId = bllField.GetMaxOrderId(TableName) + 1;
                            modelField.OrderId = OrderId;
                            bllField.Add(modelField);

                            if (TableName.ToLower().IndexOf("d_u_") != -1)
                            {
                                // The insert page is reloaded for each column so the row appended
                                // for the previous column is kept; each pass adds one label and
                                // {D_F_Name} row and regenerates the page.
                                modelInsertWeb = bllInsertWeb.GetModel(InsertId);
                                string Html = modelInsertWeb.Html;
                                StringBuilder strHtml = new StringBuilder();
                                strHtml.Append("<tr>\r\n");
                                strHtml.Append("<td class=\"bqleft\">" + modelField.Alias + "：</td>\r\n");
                                strHtml.Append("<td class=\"bqright\">{D_F_" + modelField.Name + "}</td>\r\n");
                                strHtml.Append("</tr>\r\n");
                                modelInsertWeb.Html = Html + strHtml.ToString();
                                bllInsertWeb.Update(modelInsertWeb);
                                CreateAspx.Start(InsertId, 0);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    }
                }
                else { Function.AdminMsg(0, "<li>指定Excel模板错误，请检测后重试</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
            }
            // The import record is added whether or not fields were generated, and the key
            // returned by Add goes into the edit link.
            Id = bllExcel.Add(modelExcel);
            Function.AdminMsg(1, "<li>成功添加Excel导入</li><li><a href='excel/importList.aspx'>返回Excel列表</a> <a href='excel/SetImport.aspx?Id=" + Id + "'>修改Excel导入</a> <a href='excel/setimport.aspx'>继续添加Excel导入</a></li>");
        }
        else
        {
            // Edit mode generates no fields; only the stored import settings are overwritten.
            modelExcel.Id = Id;
            bllExcel.Update(modelExcel);
            Function.AdminMsg(1, "<li>成功修改Excel导入</li><li><a href='excel/importList.aspx'>返回Excel列表</a> <a href='excel/SetImport.aspx?Id=" + Id + "'>修改Excel导入</a> <a href='excel/setimport.aspx'>继续添加Excel导入</a></li>");
        }

    }
    #endregion
    #region Exists检查数据.............................
    /// <summary>
    /// A new import may not reuse a model table that already has one, and the name, template and
    /// sheet must be non-blank after trimming; each failure is reported through Function.AdminMsg
    /// with a back link.
    /// </summary>
    private void Exists()
    {
        if (Id == 0)
        {
            if (bllExcel.Exists(DropModel.SelectedValue))
                Function.AdminMsg(0, "<li>该模型已经使用了Excel导入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入Excel导入名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string Template = txtTemplate.Text.Trim();
        if (Template.Length == 0)
            Function.AdminMsg(0, "<li>请选择Excel模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtSheet.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入工作薄(表)名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    #endregion

    #region GetShow...........................
    /// <summary>
    /// The model drop-down is disabled so an existing import stays bound to its table; the stored
    /// TableName must match an item added in Page_Load.
    /// </summary>
    private void GetShow()
    {
        modelExcel = bllExcel.GetModel(Id);
        txtName.Text = modelExcel.Name;
        DropModel.SelectedValue = modelExcel.TableName;
        DropModel.Enabled = false;
        txtTemplate.Text = modelExcel.Template;
        txtSheet.Text = modelExcel.Sheet;
        RadImportType.SelectedValue = modelExcel.ImportType.ToString();
        txtContent.Text = modelExcel.Content;
    }
    #endregion
}

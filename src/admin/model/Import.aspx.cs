/*
 * Imports a content model from an XML template file picked on this admin page. The file is
 * resolved inside the site's active template folder and read into a DataSet whose InfoModel,
 * ModelField, Column, Dictionary and InsertWeb tables supply the records to create. On a click,
 * Exists first checks the target table name and English model name. Button2_Click then inserts the
 * model and each of its fields and asks for the table fields to be created. Depending on the two
 * checkboxes, it rewrites the id embedded in each linked field's Content so it points either to a
 * matching local top-level column or dictionary entry, or to a copy imported from the template
 * with its whole subtree. Shared state lives in instance fields: model objects that are refilled
 * before each Add, and lists mapping template ids to newly created ids so that one template branch
 * is copied at most once per import.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;
using D.BLL;
using D.Garvanex;
using D.Model;

public partial class admin_model_Import : System.Web.UI.Page
{
    /// <summary>
    /// Business objects and reusable model records for the import. Each M_ instance acts as a
    /// scratch record that is refilled and passed to Add once per source row, so a property left
    /// unset would keep the previous row's value.
    /// </summary>
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.Model.M_Field modelField = new D.Model.M_Field();
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.Garvanex.CreateAspx CreateAspx = new D.Garvanex.CreateAspx();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    /// <summary>
    /// Working value for ExistsEnName: each recursive call overwrites it, and because the deepest
    /// call writes it last, the outermost call returns the first free name.
    /// </summary>
    string _en = string.Empty;
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.Model.M_Dictionary modelDictionary = new D.Model.M_Dictionary();
    private D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();
    /// <summary>
    /// Template column ids already imported during this click, stored as boxed ints and tested with
    /// IndexOf, so that a second field linked to the same template column reuses the copy instead
    /// of importing it again.
    /// </summary>
    private ArrayList arColumn = new ArrayList();
    /// <summary>
    /// Companion to arColumn holding strings "oldId=newId", e.g. "12=57" when template column 12
    /// was created locally as 57. Lookups split on '=' to recover the new id.
    /// </summary>
    private ArrayList oldColumn = new ArrayList();
    /// <summary>
    /// Template dictionary ids already imported during this click, used the same way as arColumn.
    /// </summary>
    private ArrayList arDictionary = new ArrayList();
    /// <summary>
    /// Companion to arDictionary holding "oldId=newId" strings for imported dictionary roots.
    /// </summary>
    private ArrayList oldDictionary = new ArrayList();
    /// <summary>
    /// Runs on every request. The login check and the site record load happen before the postback
    /// test because the click handler uses modelSite.TemplateFolder to locate the template file.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Model");
        modelSite = bllSite.GetModel();
        if (!Page.IsPostBack)
        {
            //注册ajax
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_CHS2PinYin));

            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            
            // The template box is read-only in the browser only; its text still posts back and is
            // resolved and bounded by GetTemplateFilePath.
            txtTemplate.Attributes.Add("readonly", "");
        }
    }

    /// <summary>
    /// Import pipeline: validate names, read the template, insert the model and its fields, create
    /// the table fields, remap column and dictionary links if the checkboxes ask for it, then add
    /// the InsertWeb records. All parsing and inserts after the XML read sit inside one try, so a
    /// malformed value shows its exception message instead of a success message.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Runs first so that a duplicate table name or English model name is reported before any
        // insert is attempted. It resolves and reads the same file that is read again just below.
        Exists();
        //取得模板文件
        string FilePath = GetTemplateFilePath();
        DataSet ds = new DataSet();
        // ReadXml infers tables from the element names in the file, so each ds.Tables["..."] below
        // is the table named after the matching repeated element.
        ds.ReadXml(FilePath);

        try
        {
            DataTable dataTableModel = new DataTable();
            // Only the first InfoModel row is used; any further rows in the file are ignored.
            dataTableModel = ds.Tables["InfoModel"];

            string tablename = string.Empty;
            string modelenname = string.Empty;
            string modelname = string.Empty;

            string tableName = dataTableModel.Rows[0]["TableName"].ToString();
            // Type "0" keeps the template's own table and model names. Any other choice takes them
            // from the textboxes, and the table name gets the "D_U_" prefix, e.g. "news" becomes
            // "D_U_news". Exists applies the same choice, so its checks cover the names inserted
            // here.
            if (Type.SelectedValue =="0")
            {
                tablename = dataTableModel.Rows[0]["TableName"].ToString();
                modelenname = dataTableModel.Rows[0]["ModelEnName"].ToString();
                modelname = dataTableModel.Rows[0]["ModelName"].ToString();
            }
            else
            { 
                tablename = "D_U_" + txtTableName.Text.Trim();
                modelenname = txtModelEnName.Text.Trim();
                modelname = txtModelName.Text.Trim();
            }

            // Values are copied one-to-one from the template row. int.Parse and bool.Parse throw
            // on empty or malformed text, which lands in the catch below.
            modelInfoModel.ModelName = modelname;
            modelInfoModel.ModelEnName = modelenname;
            modelInfoModel.ModelUnit = dataTableModel.Rows[0]["ModelUnit"].ToString();
            modelInfoModel.TableName = tablename;
            modelInfoModel.ModelDesc = dataTableModel.Rows[0]["ModelDesc"].ToString();
            modelInfoModel.UploadPath = dataTableModel.Rows[0]["UploadPath"].ToString();
            modelInfoModel.UploadSize = int.Parse(dataTableModel.Rows[0]["UploadSize"].ToString());
            modelInfoModel.HomeTemplate = dataTableModel.Rows[0]["HomeTemplate"].ToString();
            modelInfoModel.InfoTemplate = dataTableModel.Rows[0]["InfoTemplate"].ToString();
            modelInfoModel.CommentTemplate = dataTableModel.Rows[0]["CommentTemplate"].ToString();
            modelInfoModel.IsCreateHtml = bool.Parse(dataTableModel.Rows[0]["IsCreateHtml"].ToString());
            modelInfoModel.InfoSaveDir = int.Parse(dataTableModel.Rows[0]["InfoSaveDir"].ToString());
            modelInfoModel.FileUsingType = int.Parse(dataTableModel.Rows[0]["FileUsingType"].ToString());
            modelInfoModel.ModelExpandName = dataTableModel.Rows[0]["ModelExpandName"].ToString();
            modelInfoModel.InfoExpandName = dataTableModel.Rows[0]["InfoExpandName"].ToString();
            modelInfoModel.ModelType = int.Parse(dataTableModel.Rows[0]["ModelType"].ToString());
            modelInfoModel.InsertNum = dataTableModel.Rows[0]["InsertNum"].ToString();
            // Timestamps are the import time, not values from the template.
            modelInfoModel.AddTime = System.DateTime.Now;
            modelInfoModel.UpdateTime = System.DateTime.Now;
            modelInfoModel.Charge = dataTableModel.Rows[0]["Charge"].ToString();
            modelInfoModel.Manuscript = dataTableModel.Rows[0]["Manuscript"].ToString();
            modelInfoModel.BackManuscript = dataTableModel.Rows[0]["BackManuscript"].ToString();
            modelInfoModel.AcceptManuscript = dataTableModel.Rows[0]["AcceptManuscript"].ToString();
            modelInfoModel.MovieTemplate = dataTableModel.Rows[0]["MovieTemplate"].ToString();
            modelInfoModel.KeyWords = dataTableModel.Rows[0]["KeyWords"].ToString();
            modelInfoModel.InfoPager = dataTableModel.Rows[0]["InfoPager"].ToString();
            modelInfoModel.Click = int.Parse(dataTableModel.Rows[0]["Click"].ToString());
            modelInfoModel.ColumnTemplate = dataTableModel.Rows[0]["ColumnTemplate"].ToString();

            // The Mobile and WeiXin columns are optional. When the file has no such element,
            // ReadXml creates no column, so the property falls back to an empty string instead of
            // failing on a missing column.
            if (CheckColumn(dataTableModel.Rows[0], "MobileHomeTemplate"))
                modelInfoModel.MobileHomeTemplate = dataTableModel.Rows[0]["MobileHomeTemplate"].ToString();
            else
                modelInfoModel.MobileHomeTemplate = string.Empty;

            if (CheckColumn(dataTableModel.Rows[0], "MobileColumnTemplate"))
                modelInfoModel.MobileColumnTemplate = dataTableModel.Rows[0]["MobileColumnTemplate"].ToString();
            else
                modelInfoModel.MobileColumnTemplate = string.Empty;

            if (CheckColumn(dataTableModel.Rows[0], "MobileInfoTemplate"))
                modelInfoModel.MobileInfoTemplate = dataTableModel.Rows[0]["MobileInfoTemplate"].ToString();
            else
                modelInfoModel.MobileInfoTemplate = string.Empty;

            if (CheckColumn(dataTableModel.Rows[0], "WeiXinHomeTemplate"))
                modelInfoModel.WeiXinHomeTemplate = dataTableModel.Rows[0]["WeiXinHomeTemplate"].ToString();
            else
                modelInfoModel.WeiXinHomeTemplate = string.Empty;

            if (CheckColumn(dataTableModel.Rows[0], "WeiXinColumnTemplate"))
                modelInfoModel.WeiXinColumnTemplate = dataTableModel.Rows[0]["WeiXinColumnTemplate"].ToString();
            else
                modelInfoModel.WeiXinColumnTemplate = string.Empty;

            if (CheckColumn(dataTableModel.Rows[0], "WeiXinInfoTemplate"))
                modelInfoModel.WeiXinInfoTemplate = dataTableModel.Rows[0]["WeiXinInfoTemplate"].ToString();
            else
                modelInfoModel.WeiXinInfoTemplate = string.Empty;


            // The model is inserted before its fields. Its returned id is passed to
            // CreateTableField once every field row exists.
            int modelid = bllInfoModel.Add(modelInfoModel);

            //关联菜单
            bllStyle.SetRightMenuJs(tablename);

            // The Column and Dictionary tables come back null when the file has no such elements;
            // SetColumn and SetDictionary check for null before using them.
            DataTable dataTableModelField = new DataTable();
            DataTable dataTableColumn = new DataTable();
            DataTable dataTableDictionary = new DataTable();
            dataTableModelField = ds.Tables["ModelField"];
            dataTableColumn = ds.Tables["Column"];
            dataTableDictionary = ds.Tables["Dictionary"];
            // Set once because every field row goes to the same new table. The other properties
            // are overwritten on each pass through the loop below.
            modelField.TableName = tablename;

            // One field record per ModelField row, all reusing the same modelField object. The
            // stored Content still carries template column and dictionary ids until the remapping
            // passes below rewrite it.
            for (int i = 0; i < dataTableModelField.Rows.Count; i++)
            {
                // A template without a Description column gets an empty description.
                modelField.Alias = dataTableModelField.Rows[i]["Alias"].ToString();
                modelField.Name = dataTableModelField.Rows[i]["Name"].ToString();
                if (CheckColumn(dataTableModelField.Rows[i], "Description"))
                    modelField.Description = dataTableModelField.Rows[i]["Description"].ToString();
                else
                    modelField.Description = string.Empty;
                modelField.IsNotNull = bool.Parse(dataTableModelField.Rows[i]["IsNotNull"].ToString());
                modelField.RegexId = int.Parse(dataTableModelField.Rows[i]["RegexId"].ToString());
                modelField.FieldData = dataTableModelField.Rows[i]["FieldData"].ToString();
                modelField.IsList = bool.Parse(dataTableModelField.Rows[i]["IsList"].ToString());
                modelField.IsUserList = bool.Parse(dataTableModelField.Rows[i]["IsUserList"].ToString());
                modelField.IsListSearch = bool.Parse(dataTableModelField.Rows[i]["IsListSearch"].ToString());
                modelField.AddDate = System.DateTime.Now;
                modelField.IsUserInsert = bool.Parse(dataTableModelField.Rows[i]["IsUserInsert"].ToString());
                modelField.IsFilterWord = bool.Parse(dataTableModelField.Rows[i]["IsFilterWord"].ToString());
                modelField.IsInsideLink = bool.Parse(dataTableModelField.Rows[i]["IsInsideLink"].ToString());
                modelField.DataType = dataTableModelField.Rows[i]["DataType"].ToString();
                modelField.OrderId = int.Parse(dataTableModelField.Rows[i]["OrderId"].ToString());
                modelField.Content = dataTableModelField.Rows[i]["Content"].ToString();
                modelField.IsOrder = bool.Parse(dataTableModelField.Rows[i]["IsOrder"].ToString());
                // Tests row 0, but columns belong to the table, so the answer is the same for
                // every row. When the column is absent every field gets FieldImage 0.
                if (CheckColumn(dataTableModelField.Rows[0], "FieldImage"))
                    modelField.FieldImage = int.Parse(dataTableModelField.Rows[i]["FieldImage"].ToString());
                else
                    modelField.FieldImage = 0;
                // Each Add writes the current contents of modelField, so fields are stored in the
                // order of the template rows.
                int fieldid = bllField.Add(modelField);
            }

            // Called only after the loop so that every imported field row exists when the model's
            // table fields are created.
            bllField.CreateTableField(modelid);

            // classId, num and name are scratch values shared by every case below and reassigned
            // before each use.
            int classId = 0;
            int num = 0;
            string name = string.Empty;
            // Views over all existing columns and dictionary entries. Each is re-filtered per
            // field to find a top-level item (ParentId=0) whose name matches the template link's
            // name.
            DataView dataview = new DataView(bllColumn.GetAll());
            DataView dataview2 = new DataView(bllDictionary.GetAll());
            DataTable dt = new DataTable();
            // Fields are re-read by table name so that each row carries its stored FieldId, which
            // GetModel needs before an Update.
            dt = bllField.GetList(tablename);
            //栏目关联
            if (CheckClass.Items[0].Selected == true)
            {
                // First checkbox item: remap column links. Only radio, erlink, sanlink and listbox
                // fields are examined; other field types keep their Content as imported.
                for (int i = 0; i < dt.Rows.Count; i++)//取得每一字段
                {
                    // The field type is compared in lower case, so "Radio" and "radio" take the
                    // same branch.
                    switch (dt.Rows[i]["FieldData"].ToString().ToLower())
                    {
                        // Content is a comma list of key=value pairs. For radio the sixth pair
                        // (index 5) holds the link kind, and "1" marks a column link. A Content
                        // with fewer pairs throws IndexOutOfRange, which is caught below.
                        case "radio":
                            if (dt.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                            {//栏目关联的才筛选出来
                                // Loads the full stored field so that Update writes back every
                                // property, with only Content changed. This replaces the
                                // modelField reference used in the import loop.
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                // The first pair is name=id. For "News=12,DefaultValue=,..." this
                                // gives classId 12 and name "News".
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                name = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                // Looks for a local top-level column whose CnName equals the link
                                // name.
                                dataview.RowFilter = "CnName='" + name + "' and ParentId=0";//返回对应的ID
                                // A local column with the same name wins over importing: the field
                                // is simply pointed at it.
                                if (dataview.Count > 0)
                                {
                                    // Only the id between '=' and ",DefaultValue=" is replaced.
                                    // With local ColId 40, "News=12,DefaultValue=..." becomes
                                    // "News=40,DefaultValue=...".
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",DefaultValue=", "=" + dataview[0]["ColId"].ToString() + ",DefaultValue=");
                                    bllField.Update(modelField);
                                }
                                else//如果栏目不同，生成新栏目
                                {
                                    // No local column of that name exists, so the template column
                                    // is imported, unless this click already imported that same
                                    // template id for an earlier field.
                                    if (arColumn.IndexOf(classId) == -1)
                                    {//没有没生成新栏目
                                        arColumn.Add(classId);
                                        // Copies the template row whose ColId is classId as a new
                                        // top-level column and returns its id. If the Column table
                                        // is missing or has no such row, classId comes back
                                        // unchanged and the field keeps its old id.
                                        num = SetColumn(classId, dataTableColumn);
                                        // Recorded before the subtree copy so that later fields
                                        // with the same classId find the new id in the else
                                        // branch.
                                        oldColumn.Add(classId + "=" + num);

                                        // Children are copied after their parent because they need
                                        // num as their ParentId. This recursive overload walks the
                                        // whole template subtree under classId.
                                        SetColumn(classId, num, dataTableColumn);

                                        // For example, template column 12 imported as 57 turns
                                        // "=12,DefaultValue=" into "=57,DefaultValue=".
                                        modelField.Content = modelField.Content.Replace("=" + classId + ",DefaultValue=", "=" + num + ",DefaultValue=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新栏目直接替换
                                        // Already imported: scan the recorded pairs for classId
                                        // and swap in its new id. With entry "12=57",
                                        // "=12,DefaultValue=" becomes "=57,DefaultValue=".
                                        for (int j = 0; j < oldColumn.Count; j++)
                                        {
                                            string str = oldColumn[j].ToString();
                                            // Compares the old id as text, so "12" matches only 12
                                            // and not 112.
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",DefaultValue=", "=" + oldColumn[j].ToString().Split('=')[1] + ",DefaultValue=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//栏目关联else
                            }
                            break;
                        // For erlink the link-kind flag is the fourth pair (index 3), and the id
                        // is anchored by the ",Er_Alias=" marker that follows it instead of
                        // ",DefaultValue=".
                        case "erlink":
                            if (dt.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                            {//栏目关联的才筛选出来
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                name = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                dataview.RowFilter = "CnName='" + name + "' and ParentId=0";//返回对应的ID
                                if (dataview.Count > 0)
                                {
                                    // Same id swap as the radio branch, but around ",Er_Alias=".
                                    // With local ColId 40, "=12,Er_Alias=" becomes
                                    // "=40,Er_Alias=".
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + dataview[0]["ColId"].ToString() + ",Er_Alias=");
                                    bllField.Update(modelField);
                                }
                                else//如果栏目不同，生成新栏目
                                {
                                    if (arColumn.IndexOf(classId) == -1)
                                    {//没有没生成新栏目
                                        arColumn.Add(classId);
                                        num = SetColumn(classId, dataTableColumn);
                                        oldColumn.Add(classId + "=" + num);

                                        SetColumn(classId, num, dataTableColumn);

                                        modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + num + ",Er_Alias=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新栏目直接替换
                                        for (int j = 0; j < oldColumn.Count; j++)
                                        {
                                            string str = oldColumn[j].ToString();
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + oldColumn[j].ToString().Split('=')[1] + ",Er_Alias=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//栏目关联else
                            }
                            break;
                        // sanlink reads the flag from the sixth pair like radio, but anchors the
                        // id on ",Er_Alias=" like erlink.
                        case "sanlink":
                            if (dt.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                            {//栏目关联的才筛选出来
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                name = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                dataview.RowFilter = "CnName='" + name + "' and ParentId=0";//返回对应的ID
                                if (dataview.Count > 0)
                                {
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + dataview[0]["ColId"].ToString() + ",Er_Alias=");
                                    bllField.Update(modelField);
                                }
                                else//如果栏目不同，生成新栏目
                                {
                                    if (arColumn.IndexOf(classId) == -1)
                                    {//没有没生成新栏目
                                        arColumn.Add(classId);
                                        num = SetColumn(classId, dataTableColumn);
                                        oldColumn.Add(classId + "=" + num);

                                        SetColumn(classId, num, dataTableColumn);

                                        modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + num + ",Er_Alias=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新栏目直接替换
                                        for (int j = 0; j < oldColumn.Count; j++)
                                        {
                                            string str = oldColumn[j].ToString();
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + oldColumn[j].ToString().Split('=')[1] + ",Er_Alias=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//栏目关联else
                            }
                            break;
                        // listbox reads the flag from the fifth pair (index 4) and anchors the id
                        // on ",Type=".
                        case "listbox":
                            if (dt.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] == "1")
                            {//栏目关联的才筛选出来
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                name = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                dataview.RowFilter = "CnName='" + name + "' and ParentId=0";//返回对应的ID
                                if (dataview.Count > 0)
                                {
                                    // With local ColId 40, "=12,Type=" becomes "=40,Type=". The
                                    // rest of Content is left untouched.
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",Type=", "=" + dataview[0]["ColId"].ToString() + ",Type=");
                                    bllField.Update(modelField);
                                }
                                else//如果栏目不同，生成新栏目
                                {
                                    if (arColumn.IndexOf(classId) == -1)
                                    {//没有没生成新栏目
                                        arColumn.Add(classId);
                                        num = SetColumn(classId, dataTableColumn);
                                        oldColumn.Add(classId + "=" + num);

                                        SetColumn(classId, num, dataTableColumn);

                                        modelField.Content = modelField.Content.Replace("=" + classId + ",Type=", "=" + num + ",Type=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新栏目直接替换
                                        for (int j = 0; j < oldColumn.Count; j++)
                                        {
                                            string str = oldColumn[j].ToString();
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",Type=", "=" + oldColumn[j].ToString().Split('=')[1] + ",Type=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//栏目关联else
                            }
                            break;
                    }//switch
                }//for
            }//if
            //字典关联
            string dicName = string.Empty;
            // Second checkbox item: remap dictionary links. This is a separate pass over the same
            // fields, where the flag value "2" selects dictionary links. Both passes can run, but
            // a field's flag picks at most one of them.
            if (CheckClass.Items[1].Selected == true)
            {
                for (int i = 0; i < dt.Rows.Count; i++)//取得每一字段
                {
                    // Same four field types and the same flag positions as the column pass.
                    switch (dt.Rows[i]["FieldData"].ToString().ToLower())
                    {
                        case "radio":
                            // The sixth pair's value "2" marks a radio field linked to a
                            // dictionary. The first pair again gives name=id, e.g. "Gender=8,..."
                            // gives dicName "Gender" and classId 8.
                            if (dt.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "2")
                            {//字典关联的才筛选出来
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                dicName = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                // Looks for a local top-level dictionary entry whose Text equals
                                // the link name.
                                dataview2.RowFilter = "Text='" + dicName + "' and ParentId=0";//返回对应的ID
                                if (dataview2.Count > 0)
                                {
                                    // Points the field at the matching local entry's Id, e.g.
                                    // "=8,DefaultValue=" becomes "=31,DefaultValue=" when the
                                    // local Id is 31.
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",DefaultValue=", "=" + dataview2[0]["Id"].ToString() + ",DefaultValue=");
                                    bllField.Update(modelField);
                                }
                                else//如果字典不同，生成新字典
                                {
                                    // No local match: import the template entry once per click,
                                    // tracked by arDictionary and oldDictionary just as columns
                                    // are.
                                    if (arDictionary.IndexOf(classId) == -1)
                                    {//没有生成新字典
                                        arDictionary.Add(classId);
                                        // Copies the template entry whose Id is classId as a new
                                        // top-level entry and returns its new id. If the
                                        // Dictionary table is missing or has no such row, classId
                                        // comes back unchanged.
                                        num = SetDictionary(classId, dataTableDictionary);
                                        oldDictionary.Add(classId + "=" + num);

                                        // Copies the entry's descendants under the new id. This
                                        // must follow the top-level Add so that the children can
                                        // use num as their ParentId.
                                        SetDictionary(classId, num, dataTableDictionary);

                                        modelField.Content = modelField.Content.Replace("=" + classId + ",DefaultValue=", "=" + num + ",DefaultValue=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新字典直接替换
                                        // Already imported: the recorded "oldId=newId" pair
                                        // supplies the replacement, e.g. "8=31" turns
                                        // "=8,DefaultValue=" into "=31,DefaultValue=".
                                        for (int j = 0; j < oldDictionary.Count; j++)
                                        {
                                            string str = oldDictionary[j].ToString();
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",DefaultValue=", "=" + oldDictionary[j].ToString().Split('=')[1] + ",DefaultValue=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//字典关联else
                            }
                            break;
                        case "erlink":
                            // erlink dictionary links use the fourth pair for the flag and
                            // ",Er_Alias=" as the anchor.
                            if (dt.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] == "2")
                            {//字典关联的才筛选出来
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                dicName = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                dataview2.RowFilter = "Text='" + dicName + "' and ParentId=0";//返回对应的ID
                                if (dataview2.Count > 0)
                                {
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + dataview2[0]["Id"].ToString() + ",Er_Alias=");
                                    bllField.Update(modelField);
                                }
                                else//如果字典不同，生成新字典
                                {
                                    if (arDictionary.IndexOf(classId) == -1)
                                    {//没有生成新字典
                                        arDictionary.Add(classId);
                                        num = SetDictionary(classId, dataTableDictionary);
                                        oldDictionary.Add(classId + "=" + num);

                                        SetDictionary(classId, num, dataTableDictionary);

                                        modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + num + ",Er_Alias=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新字典直接替换
                                        for (int j = 0; j < oldDictionary.Count; j++)
                                        {
                                            string str = oldDictionary[j].ToString();
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + oldDictionary[j].ToString().Split('=')[1] + ",Er_Alias=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//字典关联else
                            }
                            break;
                        case "sanlink":
                            // sanlink dictionary links use the sixth pair for the flag and
                            // ",Er_Alias=" as the anchor.
                            if (dt.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "2")
                            {//字典关联的才筛选出来
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                dicName = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                dataview2.RowFilter = "Text='" + dicName + "' and ParentId=0";//返回对应的ID
                                if (dataview2.Count > 0)
                                {
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + dataview2[0]["Id"].ToString() + ",Er_Alias=");
                                    bllField.Update(modelField);
                                }
                                else//如果字典不同，生成新字典
                                {
                                    if (arDictionary.IndexOf(classId) == -1)
                                    {//没有生成新字典
                                        arDictionary.Add(classId);
                                        num = SetDictionary(classId, dataTableDictionary);
                                        oldDictionary.Add(classId + "=" + num);

                                        SetDictionary(classId, num, dataTableDictionary);

                                        modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + num + ",Er_Alias=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新字典直接替换
                                        for (int j = 0; j < oldDictionary.Count; j++)
                                        {
                                            string str = oldDictionary[j].ToString();
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",Er_Alias=", "=" + oldDictionary[j].ToString().Split('=')[1] + ",Er_Alias=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//字典关联else
                            }
                            break;
                        case "listbox":
                            // listbox dictionary links use the fifth pair for the flag and
                            // ",Type=" as the anchor.
                            if (dt.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] == "2")
                            {//字典关联的才筛选出来
                                modelField = bllField.GetModel(int.Parse(dt.Rows[i]["FieldId"].ToString()));
                                classId = int.Parse(dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                dicName = dt.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[0];
                                dataview2.RowFilter = "Text='" + dicName + "' and ParentId=0";//返回对应的ID
                                if (dataview2.Count > 0)
                                {
                                    modelField.Content = modelField.Content.Replace("=" + classId + ",Type=", "=" + dataview2[0]["Id"].ToString() + ",Type=");
                                    bllField.Update(modelField);
                                }
                                else//如果字典不同，生成新字典
                                {
                                    if (arDictionary.IndexOf(classId) == -1)
                                    {//没有生成新字典
                                        arDictionary.Add(classId);
                                        num = SetDictionary(classId, dataTableDictionary);
                                        oldDictionary.Add(classId + "=" + num);

                                        SetDictionary(classId, num, dataTableDictionary);

                                        modelField.Content = modelField.Content.Replace("=" + classId + ",Type=", "=" + num + ",Type=");
                                        bllField.Update(modelField);
                                    }
                                    else
                                    {//如果已经生成新字典直接替换
                                        for (int j = 0; j < oldDictionary.Count; j++)
                                        {
                                            string str = oldDictionary[j].ToString();
                                            if (str.Split('=')[0] == classId.ToString())
                                            {
                                                modelField.Content = modelField.Content.Replace("=" + classId + ",Type=", "=" + oldDictionary[j].ToString().Split('=')[1] + ",Type=");
                                                bllField.Update(modelField);
                                            }
                                        }
                                    }
                                }//字典关联else
                            }
                            break;
                    }//switch
                }//for
            }
            //关联字段
            DataTable dataTableAssociateField = new DataTable();
            // InsertWeb rows are imported after the fields and links, each attached to the new
            // table and model names.
            dataTableAssociateField = ds.Tables["InsertWeb"];
            // modelInsertWeb is reused for each row, so every property is reassigned before each
            // Add.
            for (int i = 0; i < dataTableAssociateField.Rows.Count; i++)
            {
                //关联字段Model传值
                modelInsertWeb.IsDefault = bool.Parse(dataTableAssociateField.Rows[i]["IsDefault"].ToString());
                modelInsertWeb.IsUse = int.Parse(dataTableAssociateField.Rows[i]["IsUse"].ToString());
                modelInsertWeb.Html = dataTableAssociateField.Rows[i]["Html"].ToString();
                modelInsertWeb.IsEnabled = bool.Parse(dataTableAssociateField.Rows[i]["IsEnabled"].ToString());
                modelInsertWeb.AddTime = System.DateTime.Now;
                modelInsertWeb.UpdateTime = System.DateTime.Now;
                modelInsertWeb.Template = dataTableAssociateField.Rows[i]["Template"].ToString();
                modelInsertWeb.Name = dataTableAssociateField.Rows[i]["Name"].ToString();
                modelInsertWeb.Alias = dataTableAssociateField.Rows[i]["Alias"].ToString();
                // Uses the resolved names rather than the template's, so in custom mode the
                // records follow the names typed by the user.
                modelInsertWeb.TableName = tablename;
                modelInsertWeb.ModelName = modelname;
                modelInsertWeb.IsSystem = bool.Parse(dataTableAssociateField.Rows[i]["IsSystem"].ToString());

                // The new record's id is passed to CreateAspx.Start together with 0, one call per
                // imported row.
                int id = bllInsertWeb.Add(modelInsertWeb);
                CreateAspx.Start(id, 0);
            }
            // Reached only when every step above completed without an exception. It links back to
            // the model list.
            D.Common.Function.AdminMsg(1, "<li>成功导入内容模型</li><li><a href='model/InfoModelList.aspx'>返回模型列表</a></li>", false);
        }
        catch (Exception ex)
        {
            // Any exception in the try, from parsing, a missing table or column, or an insert, is
            // shown as its message with a back link. Rows inserted before the failure are not
            // removed here.
            D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    //取得模板文件路径，必须位于当前模板目录内
    private string GetTemplateFilePath()
    {
        // Base folder from site settings, e.g. <root>/<TemplateFolder>/<folder in use>. The
        // template name typed by the user is appended to it below.
        string folder = D.Common.Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName();
        // GetFullPath turns the mapped folder into an absolute path with any "." or ".." segments
        // resolved, so the two paths can be compared as plain strings.
        string baseDir = Path.GetFullPath(HttpContext.Current.Server.MapPath(folder));
        // The candidate file path is normalised the same way. A name like "../x.xml" therefore
        // resolves outside the base folder and fails the check below.
        string filePath = Path.GetFullPath(HttpContext.Current.Server.MapPath(folder + "/" + txtTemplate.Text.Trim()));
        // A trailing separator is added so that a sibling folder sharing the prefix does not pass.
        // For example, base "D:\site\tpl\default" gives prefix "D:\site\tpl\default\", which
        // "D:\site\tpl\default2\a.xml" does not start with.
        string prefix = baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        // The comparison ignores case, in line with case-insensitive Windows paths.
        if (!filePath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        {
            // Shows the message, then throws so that the caller does not go on to read a file
            // outside the folder. The throw happens even if AdminMsg returns.
            D.Common.Function.AdminMsg(0, "<li>请选择导入模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            throw new ArgumentException("请选择导入模板");
        }
        // An absolute path inside the base folder, ready for DataSet.ReadXml.
        return filePath;
    }
    /// <summary>
    /// Reports whether the row's table has the named column. The check looks at the table schema,
    /// not the row's value, so a present column holding an empty value still returns true.
    /// </summary>
    private bool CheckColumn(DataRow dr,String name)
    {
        if (dr.Table.Columns.Contains(name))
            return true;
        else
            return false;
    }
    /// <summary>
    /// Pre-insert validation for the click handler. It reads the template to get the names used in
    /// mode "0", or takes them from the textboxes otherwise, then checks that the table name and
    /// the English model name are not already in use.
    /// </summary>
    private void Exists()
    {
        // An empty template name is reported here. GetTemplateFilePath is still called next and
        // also rejects a path that is not inside the template folder.
        if (txtTemplate.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请选择导入模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Resolved and read independently of Button2_Click, which repeats both steps once this
        // returns.
        string FilePath = GetTemplateFilePath();
        DataSet ds = new DataSet();
        ds.ReadXml(FilePath);
        DataTable dataTableModel = new DataTable();
        dataTableModel = ds.Tables["InfoModel"];

        string tablename = string.Empty;
        string modelenname = string.Empty;

        // Mode "0" checks the template's own table and English names, matching what the import
        // will insert.
        if (Type.SelectedValue == "0")
        {
            tablename = dataTableModel.Rows[0]["TableName"].ToString();
            modelenname = dataTableModel.Rows[0]["ModelEnName"].ToString();
        }
        else
        {
            // The name textboxes are only required in custom mode. The table name box is not
            // checked here, so an empty entry yields just "D_U_" as the table name checked below.
            if (txtModelName.Text.Trim().Length == 0)
                D.Common.Function.AdminMsg(0, "<li>请输入模型名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (txtModelEnName.Text.Trim().Length == 0)
                D.Common.Function.AdminMsg(0, "<li>请输入模型英文名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            // Built exactly as in Button2_Click, so the existence checks below cover the names
            // that will be inserted. Only the table name and English model name are checked for
            // duplicates, not the Chinese model name.
            tablename = "D_U_" + txtTableName.Text.Trim();
            modelenname = txtModelEnName.Text.Trim();
        }

        //判断该表是否已经存在
        if (bllModel.Exists(tablename))
            D.Common.Function.AdminMsg(0, "<li>该表名已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        //判断模型英文名称是否存在 模型中文名称不用判断
        if (bllInfoModel.Exists(modelenname))
            D.Common.Function.AdminMsg(0, "<li>该模型英文名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }

    //栏目关联
    private int SetColumn(int oldId, DataTable dt)
    {

        // Imports one template column as a new top-level local column and returns its new ColId.
        // If the table is null or no row has ColId oldId, oldId itself is returned unchanged.
        if (dt != null)
        {
            // The id is quoted in the filter, e.g. ColId='12', so the comparison also works when
            // ReadXml typed ColId as a string column.
            DataRow[] dr = dt.Select("ColId='" + oldId + "'");
            if (dr.Length > 0)
            {//取第一个
                // Only the first match is used if the template repeats a ColId.
                DataRow ddrr = dr[0];
                // Gets an EnName that is not taken locally, e.g. "news" becomes "news_1" when
                // "news" exists.
                string ename = ExistsEnName(ddrr["EnName"].ToString(), 0);

                // Always created at the top level; its children are added afterwards by the
                // recursive overload.
                modelColumn.ParentId = 0;
                modelColumn.CnName = ddrr["CnName"].ToString();
                modelColumn.EnName = ename;
                modelColumn.IsOut = bool.Parse(ddrr["IsOut"].ToString());
                modelColumn.OutURL = ddrr["OutURL"].ToString();
                modelColumn.ColumnTemplate = ddrr["ColumnTemplate"].ToString();
                modelColumn.ColumnExpandName = ddrr["ColumnExpandName"].ToString();
                modelColumn.KeyWords = ddrr["KeyWords"].ToString();
                modelColumn.Description = ddrr["Description"].ToString();
                modelColumn.ColumnSaveDir = int.Parse(ddrr["ColumnSaveDir"].ToString());
                modelColumn.OrderId = int.Parse(ddrr["OrderId"].ToString());
                modelColumn.InfoTemplate = ddrr["InfoTemplate"].ToString();
                modelColumn.InfoExpandName = ddrr["InfoExpandName"].ToString();
                modelColumn.InfoSaveDir = int.Parse(ddrr["InfoSaveDir"].ToString());
                modelColumn.IsCreateInfo = bool.Parse(ddrr["IsCreateInfo"].ToString());
                modelColumn.AddTime = System.DateTime.Now;
                modelColumn.UpdateTime = System.DateTime.Now;
                modelColumn.Image = ddrr["Image"].ToString();
                modelColumn.Charge = ddrr["Charge"].ToString();
                // ExpandField1 and ExpandField2 fall back to 0 when the template text is not
                // numeric, where int.Parse would otherwise throw.
                if (D.Common.Function.CheckNumber(ddrr["ExpandField1"].ToString()))
                    modelColumn.ExpandField1 = int.Parse(ddrr["ExpandField1"].ToString());
                else
                    modelColumn.ExpandField1 = 0;

                if (D.Common.Function.CheckNumber(ddrr["ExpandField2"].ToString()))
                    modelColumn.ExpandField2 = int.Parse(ddrr["ExpandField2"].ToString());
                else
                    modelColumn.ExpandField2 = 0;
                modelColumn.ExpandField3 = ddrr["ExpandField3"].ToString();
                modelColumn.ExpandField4 = ddrr["ExpandField4"].ToString();
                modelColumn.ExpandField5 = ddrr["ExpandField5"].ToString();
                modelColumn.InsertWebId = ddrr["InsertWebId"].ToString();
                modelColumn.IsExpandHtml = bool.Parse(ddrr["IsExpandHtml"].ToString());
                modelColumn.IsParentExpand = bool.Parse(ddrr["IsParentExpand"].ToString());
                modelColumn.Click = int.Parse(ddrr["Click"].ToString());
                modelColumn.IsAddData = bool.Parse(ddrr["IsAddData"].ToString());
                modelColumn.IsColumnTemplate = bool.Parse(ddrr["IsColumnTemplate"].ToString());
                // User and admin add-data settings are not imported; they always start empty.
                modelColumn.UserAddData = string.Empty;
                modelColumn.AdminAddData = string.Empty;

                // Optional Mobile and WeiXin template columns default to empty when the template
                // lacks them, as in the model import.
                if (CheckColumn(ddrr, "MobileColumnTemplate"))
                    modelColumn.MobileColumnTemplate = ddrr["MobileColumnTemplate"].ToString();
                else
                    modelColumn.MobileColumnTemplate = string.Empty;

                if (CheckColumn(ddrr, "MobileInfoTemplate"))
                    modelColumn.MobileInfoTemplate = ddrr["MobileInfoTemplate"].ToString();
                else
                    modelColumn.MobileInfoTemplate = string.Empty;

                if (CheckColumn(ddrr, "WeiXinColumnTemplate"))
                    modelColumn.WeiXinColumnTemplate = ddrr["WeiXinColumnTemplate"].ToString();
                else
                    modelColumn.WeiXinColumnTemplate = string.Empty;

                if (CheckColumn(ddrr, "WeiXinInfoTemplate"))
                    modelColumn.WeiXinInfoTemplate = ddrr["WeiXinInfoTemplate"].ToString();
                else
                    modelColumn.WeiXinInfoTemplate = string.Empty;
                
                // oldId is reused to carry the new id back to the caller.
                oldId = bllColumn.Add(modelColumn);
            }
        }
        // Either the new ColId or the untouched template id when nothing was imported.
        return oldId;
    }
    //字典关联
    private int SetDictionary(int oldId, DataTable dt)
    {
        // Imports one template dictionary entry as a new top-level entry and returns its new Id.
        // When there is no table or no matching row, the given id is returned unchanged.
        if (dt != null)
        {
            // Quoted id filter, e.g. Id='8', so it matches whether the column was read as text or
            // as a number.
            DataRow[] dr = dt.Select("Id='" + oldId + "'");
            if (dr.Length > 0)
            {//取第一个
                // Only the first matching row is used.
                DataRow ddrr = dr[0];

                // ParentId 0 makes the copy a root entry; its children come from the recursive
                // overload.
                modelDictionary.ParentId = 0;
                modelDictionary.Text = ddrr["Text"].ToString();
                modelDictionary.Value = ddrr["Value"].ToString();
                modelDictionary.OrderId = int.Parse(ddrr["OrderId"].ToString());
                modelDictionary.AddTime = System.DateTime.Now;
                modelDictionary.UpdateTime = System.DateTime.Now;
                // Carries the new id back through the parameter variable.
                oldId = bllDictionary.Add(modelDictionary);
            }
        }
        // The caller records this value as the id to put into field Content.
        return oldId;
    }
    //同步导入 栏目
    private void SetColumn(int oldId, int ParentId, DataTable dt)
    {
        // Depth-first copy of every template column under oldId, placing each copy under ParentId,
        // the new local id of its parent. For example, template 12 imported as 57, child 13
        // becomes 58 under 57, and grandchild 14 becomes 59 under 58.
        if (dt != null)
        {
            // A fresh view per call keeps each recursion level's filter separate; a shared view
            // would be re-filtered by the nested call and lose the caller's rows.
            DataView dataview = new DataView(dt);
            // Filters on the template ParentId, i.e. the old id, not the new one.
            dataview.RowFilter = "ParentId=" + oldId;//取得该父类目下所有子栏目
            if (dataview.Count > 0)
            {
                for (int j = 0; j < dataview.Count; j++)
                {
                    string ename = ExistsEnName(dataview[j]["EnName"].ToString(), 0);

                    // Links the copy to the new parent id passed in, not to the template's
                    // ParentId.
                    modelColumn.ParentId = ParentId;
                    modelColumn.CnName = dataview[j]["CnName"].ToString();
                    modelColumn.EnName = ename;
                    modelColumn.IsOut = bool.Parse(dataview[j]["IsOut"].ToString());
                    modelColumn.OutURL = dataview[j]["OutURL"].ToString();
                    modelColumn.ColumnTemplate = dataview[j]["ColumnTemplate"].ToString();
                    modelColumn.ColumnExpandName = dataview[j]["ColumnExpandName"].ToString();
                    modelColumn.KeyWords = dataview[j]["KeyWords"].ToString();
                    modelColumn.Description = dataview[j]["Description"].ToString();
                    modelColumn.ColumnSaveDir = int.Parse(dataview[j]["ColumnSaveDir"].ToString());
                    modelColumn.OrderId = int.Parse(dataview[j]["OrderId"].ToString());
                    modelColumn.InfoTemplate = dataview[j]["InfoTemplate"].ToString();
                    modelColumn.InfoExpandName = dataview[j]["InfoExpandName"].ToString();
                    modelColumn.InfoSaveDir = int.Parse(dataview[j]["InfoSaveDir"].ToString());
                    modelColumn.IsCreateInfo = bool.Parse(dataview[j]["IsCreateInfo"].ToString());
                    modelColumn.AddTime = System.DateTime.Now;
                    modelColumn.UpdateTime = System.DateTime.Now;
                    modelColumn.Image = dataview[j]["Image"].ToString();
                    modelColumn.Charge = dataview[j]["Charge"].ToString();
                    // Same numeric fallback to 0 as in the top-level copy.
                    if (D.Common.Function.CheckNumber(dataview[j]["ExpandField1"].ToString()))
                        modelColumn.ExpandField1 = int.Parse(dataview[j]["ExpandField1"].ToString());
                    else
                        modelColumn.ExpandField1 = 0;
                    if (D.Common.Function.CheckNumber(dataview[j]["ExpandField2"].ToString()))
                        modelColumn.ExpandField2 = int.Parse(dataview[j]["ExpandField2"].ToString());
                    else
                        modelColumn.ExpandField2 = 0;
                    modelColumn.ExpandField3 = dataview[j]["ExpandField3"].ToString();
                    modelColumn.ExpandField4 = dataview[j]["ExpandField4"].ToString();
                    modelColumn.ExpandField5 = dataview[j]["ExpandField5"].ToString();
                    modelColumn.InsertWebId = dataview[j]["InsertWebId"].ToString();
                    modelColumn.IsExpandHtml = bool.Parse(dataview[j]["IsExpandHtml"].ToString());
                    modelColumn.IsParentExpand = bool.Parse(dataview[j]["IsParentExpand"].ToString());
                    modelColumn.Click = int.Parse(dataview[j]["Click"].ToString());
                    modelColumn.IsAddData = bool.Parse(dataview[j]["IsAddData"].ToString());
                    modelColumn.IsColumnTemplate = bool.Parse(dataview[j]["IsColumnTemplate"].ToString());
                    modelColumn.UserAddData = string.Empty;
                    modelColumn.AdminAddData = string.Empty;

                    // dataview[j].Row gives the underlying DataRow for CheckColumn's schema test.
                    if (CheckColumn(dataview[j].Row, "MobileColumnTemplate"))
                        modelColumn.MobileColumnTemplate = dataview[j]["MobileColumnTemplate"].ToString();
                    else
                        modelColumn.MobileColumnTemplate = string.Empty;

                    if (CheckColumn(dataview[j].Row, "MobileInfoTemplate"))
                        modelColumn.MobileInfoTemplate = dataview[j]["MobileInfoTemplate"].ToString();
                    else
                        modelColumn.MobileInfoTemplate = string.Empty;

                    if (CheckColumn(dataview[j].Row, "WeiXinColumnTemplate"))
                        modelColumn.WeiXinColumnTemplate = dataview[j]["WeiXinColumnTemplate"].ToString();
                    else
                        modelColumn.WeiXinColumnTemplate = string.Empty;

                    if (CheckColumn(dataview[j].Row, "WeiXinInfoTemplate"))
                        modelColumn.WeiXinInfoTemplate = dataview[j]["WeiXinInfoTemplate"].ToString();
                    else
                        modelColumn.WeiXinInfoTemplate = string.Empty;
                 
                    // modelColumn is the shared scratch record. It is saved before the recursive
                    // call refills it, so no values are lost between levels.
                    int newid = bllColumn.Add(modelColumn);
                    // Recurses with the child's template ColId to find its children and its new id
                    // as their parent. A template whose ParentId values form a cycle would recurse
                    // without end.
                    SetColumn(int.Parse(dataview[j]["ColId"].ToString()), newid, dt);
                }
            }
        }
    }
    //同步导入 字典
    private void SetDictionary(int Id, int ParentId, DataTable dt)
    {
        // Depth-first copy of the template dictionary entries under Id, attached to ParentId in
        // the local dictionary. It mirrors the recursive column copy.
        if (dt != null)
        {
            DataView dataview = new DataView(dt);
            // The filter uses the template id. A separate view per call keeps nested calls from
            // changing this level's rows.
            dataview.RowFilter = "ParentId=" + Id;//取得该父类目下所有子项
            if (dataview.Count > 0)
            {
                for (int j = 0; j < dataview.Count; j++)
                {
                    // Each copied child goes under the new local parent id passed in.
                    modelDictionary.ParentId = ParentId;
                    modelDictionary.Text = dataview[j]["Text"].ToString();
                    modelDictionary.Value = dataview[j]["Value"].ToString();
                    modelDictionary.OrderId = int.Parse(dataview[j]["OrderId"].ToString());
                    modelDictionary.AddTime = System.DateTime.Now;
                    modelDictionary.UpdateTime = System.DateTime.Now;
                    // Id is reused for the new local id. This is harmless because the view's
                    // filter was already applied with the old value.
                    Id = bllDictionary.Add(modelDictionary);
                    // Recurses with the child's template Id and its new local id, e.g. template 9
                    // under 8 copied as 32, then 9's children go under 32.
                    SetDictionary(int.Parse(dataview[j]["Id"].ToString()), Id, dt);
                }
            }
        }
    }
    //检测英文名称是否存在
    private string ExistsEnName(string en, int num)
    {
        // Tries en first, then en_1, en_2 and so on until bllColumn.Exists reports the name as
        // free.
        _en = en;
        // num 0 means the bare name; any other value adds a numeric suffix.
        if (num != 0)
            _en = en + "_" + num;
        // Each taken name moves on to the next suffix. For example, with "news" and "news_1"
        // taken, the calls try "news", "news_1" and then "news_2".
        if (bllColumn.Exists(_en))
        {
            // The return value is not used. The deepest call has already set _en to the free name,
            // e.g. "news_2", and nothing reassigns it on the way back.
            ExistsEnName(en, num + 1);
        }
        // Returns _en as left by the deepest call, which is the first name Exists reported as
        // free.
        return _en;
    }
}

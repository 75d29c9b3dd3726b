using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using D.BLL;
using D.Model;
using D.Common;
using System.Web.UI.WebControls;

public partial class admin_excel_ImportList : System.Web.UI.Page, IRequiresSessionState
{

    B_Admin bllAdmin = new B_Admin();
    B_Excel bllExcel = new B_Excel();
    M_Excel modelExcel = new M_Excel();
    B_Create bllCreate = new B_Create();
    B_Model bllModel = new B_Model();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    B_Field bllField = new B_Field();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();

    /// <summary>
    /// Hides the base Profile with the DefaultProfile read from the current context.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }    
    /// <summary>
    /// The login check for the "Excel" permission runs on every request, postbacks included, before
    /// any list or import work.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Excel");
        // Runs only on the first load; the Delete command rebinds the list itself after removing a
        // record.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            ExcelBind();
        }
    }
    /// <summary>
    /// 绑定列表
    /// </summary>
    private void ExcelBind()
    {
        RepExcelList.DataSource = bllExcel.GetList();
        RepExcelList.DataBind();
    }

    /// <summary>
    /// Maps the stored import type to its label: "1" is an appending import, "2" a re-import, and
    /// any other value shows an empty string.
    /// </summary>
    public string ImportType(string type)
    {
        switch (type)
        {

            case "1":
                return "追加导入";

            case "2":
                return "重新导入";

            default:
                return "";
        }
    }
    /// <summary>
    /// Both commands carry the record id in CommandArgument. A non-numeric argument makes
    /// Convert.ToInt32 throw before either command runs.
    /// </summary>
    protected void RepExcelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int id = Convert.ToInt32(e.CommandArgument);

        switch (e.CommandName)
        {
            case "Delete":   //删除操作
                {
                    bllExcel.Delete(id);
                    ExcelBind();
                    break;
                }
            case "Import":    //导入操作
                {
                    // The progress tracker is started and reset to zero before any data is
                    // touched.
                    bllCreate.beginProgress();
                    bllCreate.setProgress(0);
                    modelExcel = bllExcel.GetModel(id);

                    // With ImportType 2, every row of the target table is deleted before the
                    // source sheet is read, so the import replaces the table's content. Type 1
                    // keeps existing rows and appends.
                    if (modelExcel.ImportType == 2)
                        bllModel.DeleteTableAllInfo(modelExcel.TableName);
                    // The model settings of the target table supply the defaults below (page name,
                    // InfoTemplate, InfoExpandName) for fields the template does not cover.
                    modelInfoModel = bllInfoModel.GetModel(modelExcel.TableName);
                    DataTable dtSource = new DataTable();
                    dtSource = bllExcel.GetAll(modelExcel.Template, modelExcel.Sheet);  //获取要导入的数据
                    // The template's field list for this sheet; it is filtered by FieldName for
                    // every model field.
                    DataView dvTemplateInfo = new DataView(bllExcel.GetExcelField(modelExcel.Template, modelExcel.Sheet));//模板导入的一些规则
                    DataTable dt = new DataTable();     //该模型的字段信息
                    // One row per field of the target model, with Name, Alias, FieldData and
                    // Content. This list, not the sheet, decides which fields get values.
                    dt = bllField.GetList(modelExcel.TableName);
                    //生成插入来源数据的表
                    DataTable dtInsert = new DataTable();
                    // Each row describes one field to insert: its name, its value as a string, and
                    // the type tag passed on to AddInfoModel.
                    dtInsert.Columns.Add(new DataColumn("FieldName", typeof(string)));
                    dtInsert.Columns.Add(new DataColumn("FieldValue", typeof(string)));
                    dtInsert.Columns.Add(new DataColumn("FieldData", typeof(string)));
                    DataRow dr = null;

                    // With no source rows the loop never runs, so the division by limitAll below
                    // never sees zero, and progress goes straight to 100.
                    int limitAll = dtSource.Rows.Count;
                    int pi = 0;
                    bllCreate.setTatal(limitAll);
                    int limit = 0;
                    // acount runs one ahead of limit so the last row reports exactly 100. For 3
                    // rows the reported steps are 33, 66 and 100.
                    int acount = 1;
                    while (limit < limitAll)
                    {
                        //查找模板中是否有该模型的字段
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The filter is set again for each model field because the link-field
                            // branches below switch it to the "_Id" name.
                            dvTemplateInfo.RowFilter = "FieldName='" + dt.Rows[i]["Name"].ToString() + "'";
                            if (dvTemplateInfo.Count > 0)  //存在该模型字段信息就插入信息
                            {
                                dr = dtInsert.NewRow();
                                dr[0] = dt.Rows[i]["Name"].ToString();
                                // Sheet columns are named by the field's Name when it equals its
                                // Alias, otherwise as "Alias$Name". Alias A with Name B reads
                                // column "A$B", and a missing column throws.
                                if (dt.Rows[i]["Name"].ToString() == dt.Rows[i]["Alias"].ToString())
                                    dr[1] = dtSource.Rows[limit][dt.Rows[i]["Name"].ToString()].ToString();
                                else
                                    dr[1] = dtSource.Rows[limit][dt.Rows[i]["Alias"].ToString() + "$" + dt.Rows[i]["Name"].ToString()].ToString();

                                // The type tag comes from the DataType of the first matching
                                // template row. Doubles reading "1"/"true" or "0"/"false", in any
                                // case, become the Bit values "True"/"False", and other doubles
                                // stay Varchar. Any other type is ntext above 200 characters and
                                // VarChar up to 200, so a 201-character value is sent as ntext.
                                switch (dvTemplateInfo[0]["DataType"].ToString().ToLower())
                                {
                                    case "system.datetime":
                                        dr[2] = "Date";
                                        break;
                                    case "system.double":
                                        switch (dr[1].ToString().ToLower())
                                        {
                                            case "1":
                                            case "true":
                                                dr[1] = "True";
                                                dr[2] = "Bit";
                                                break;
                                            case "0":
                                            case "false":
                                                dr[1] = "False";
                                                dr[2] = "Bit";
                                                break;
                                            default:
                                                dr[2] = "Varchar";
                                                break;
                                        }
                                        break;
                                    default:
                                        if (dr[1].ToString().Length > 200)
                                            dr[2] = "ntext";
                                        else
                                            dr[2] = "VarChar";
                                        break;
                                }
                                dtInsert.Rows.Add(dr);

                                //增加上字段类型相关的附加字段
                                switch (dt.Rows[i]["FieldData"].ToString().ToLower())
                                {
                                    case "radio"://单选框
                                        // The extra "_Id" column is added only when the template
                                        // lists "Name_Id". Its sheet column follows the same
                                        // Alias$Name rule with "_Id" added on both sides.
                                        dvTemplateInfo.RowFilter = "FieldName='" + dt.Rows[i]["Name"].ToString() + "_Id'";
                                        if (dvTemplateInfo.Count > 0)
                                        {
                                            dr = dtInsert.NewRow();
                                            dr[0] = dt.Rows[i]["Name"].ToString() + "_Id";
                                            if (dt.Rows[i]["Name"].ToString() == dt.Rows[i]["Alias"].ToString())
                                                dr[1] = dtSource.Rows[limit][dt.Rows[i]["Name"].ToString() + "_Id"].ToString();
                                            else
                                                dr[1] = dtSource.Rows[limit][dt.Rows[i]["Alias"].ToString() + "_Id$" + dt.Rows[i]["Name"].ToString() + "_Id"].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);
                                        }
                                        break;


                                    case "erlink"://二级联动
                                        dvTemplateInfo.RowFilter = "FieldName='" + dt.Rows[i]["Name"].ToString() + "_Id'";
                                        if (dvTemplateInfo.Count > 0)
                                        {
                                            dr = dtInsert.NewRow();
                                            dr[0] = dt.Rows[i]["Name"].ToString() + "_Id";
                                            if (dt.Rows[i]["Name"].ToString() == dt.Rows[i]["Alias"].ToString())
                                                dr[1] = dtSource.Rows[limit][dt.Rows[i]["Name"].ToString() + "_Id"].ToString();
                                            else
                                                dr[1] = dtSource.Rows[limit][dt.Rows[i]["Alias"].ToString() + "_Id$" + dt.Rows[i]["Name"].ToString() + "_Id"].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);

                                            dr = dtInsert.NewRow();  //添加二级联动与父类之间的联系字段
                                            // Content is read as comma-separated key=value
                                            // entries: entry 2 names the parent field and entry 1
                                            // gives its alias. For Content "k0=v0,k1=P,k2=Q" the
                                            // field Q reads column "P$Q" and Q_Id reads
                                            // "P_Id$Q_Id". Fewer than three entries, or an entry
                                            // without '=', makes the indexing throw.
                                            dr[0] = dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1];
                                            dr[1] = dtSource.Rows[limit][dt.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1] + "$" + dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1]].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);
                                            dr = dtInsert.NewRow();
                                            dr[0] = dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id";
                                            dr[1] = dtSource.Rows[limit][dt.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1] + "_Id$" + dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id"].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);
                                        }
                                        break;
                                    case "sanlink"://三级联动
                                        dvTemplateInfo.RowFilter = "FieldName='" + dt.Rows[i]["Name"].ToString() + "_Id'";
                                        if (dvTemplateInfo.Count > 0)
                                        {
                                            dr = dtInsert.NewRow();
                                            dr[0] = dt.Rows[i]["Name"].ToString() + "_Id";
                                            if (dt.Rows[i]["Name"].ToString() == dt.Rows[i]["Alias"].ToString())
                                                dr[1] = dtSource.Rows[limit][dt.Rows[i]["Name"].ToString() + "_Id"].ToString();
                                            else
                                                dr[1] = dtSource.Rows[limit][dt.Rows[i]["Alias"].ToString() + "_Id$" + dt.Rows[i]["Name"].ToString() + "_Id"].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);

                                            dr = dtInsert.NewRow();  //添加二级联动与父类之间的联系
                                            dr[0] = dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1];
                                            dr[1] = dtSource.Rows[limit][dt.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1] + "$" + dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1]].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);
                                            dr = dtInsert.NewRow();
                                            dr[0] = dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id";
                                            dr[1] = dtSource.Rows[limit][dt.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1] + "_Id$" + dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id"].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);
                                            dr = dtInsert.NewRow();  //添加三级联动与父类之间的联系
                                            // The third level reads entries 3 and 4 as alias and
                                            // name in the same way, so a three-level field's
                                            // Content needs at least five entries.
                                            dr[0] = dt.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1];
                                            dr[1] = dtSource.Rows[limit][dt.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] + "$" + dt.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1]].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);
                                            dr = dtInsert.NewRow();
                                            dr[0] = dt.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id";
                                            dr[1] = dtSource.Rows[limit][dt.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] + "_Id$" + dt.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id"].ToString();
                                            dr[2] = "Varchar";
                                            dtInsert.Rows.Add(dr);

                                        }

                                        break;
                                }

                            }
                            else//不存在则添加该字段
                            {
                                // Fields the template lacks still get a row filled with a default,
                                // so every model field appears in the insert.
                                switch (dt.Rows[i]["FieldData"].ToString().ToLower())
                                {
                                    case "text":
                                        switch (dt.Rows[i]["Name"].ToString().ToLower())
                                        {
                                            case "insertweb":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                // The page name is built from the model's English
                                                // name: ModelEnName "news" gives "set_news.aspx".
                                                dr[1] = "set_" + modelInfoModel.ModelEnName + ".aspx";
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "userid":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "username":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "";
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "adminid":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                // The admin id comes from the AdminId value of the
                                                // admin cookie; without the cookie, 0 is stored.
                                                if (Request.Cookies["ObriLinAdmin"] != null)
                                                    dr[1] = Request.Cookies["ObriLinAdmin"]["AdminId"];
                                                else
                                                    dr[1] = 0;
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "adminname":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                // TrueName is decrypted with Function.DesDecrypt
                                                // first and only then URL-decoded; without the
                                                // cookie the name is empty.
                                                if (Request.Cookies["ObriLinAdmin"] != null)
                                                    dr[1] = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"]));
                                                else
                                                    dr[1] = "";
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "ip":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                // The address recorded is that of the admin running
                                                // the import, the same for every imported row.
                                                dr[1] = Request.UserHostAddress;
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "click":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "template":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = modelInfoModel.InfoTemplate;
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "expandname":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = modelInfoModel.InfoExpandName;
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "tag":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "";
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            default:
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                // Other text fields take their default from the
                                                // value of Content entry 2, so such a field needs at
                                                // least three key=value entries.
                                                dr[1] = dt.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1];
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                        }


                                        break;
                                    case "date":

                                        dr = dtInsert.NewRow();
                                        dr[0] = dt.Rows[i]["Name"].ToString();
                                        // Each imported row gets the server time at the moment its
                                        // fields are built, formatted with the current culture.
                                        dr[1] = System.DateTime.Now.ToString();
                                        dr[2] = "Date";
                                        dtInsert.Rows.Add(dr);
                                        break;
                                    case "bit":

                                        dr = dtInsert.NewRow();
                                        dr[0] = dt.Rows[i]["Name"].ToString();
                                        dr[1] = "False";
                                        dr[2] = "Boolean";
                                        dtInsert.Rows.Add(dr);
                                        break;
                                    case "system":
                                        switch (dt.Rows[i]["Name"].ToString().ToLower())
                                        {
                                            case "auditing":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                break;
                                            // Read and download permission fields each bring a
                                            // companion user-group field, stored empty.
                                            case "readpower":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);

                                                dr = dtInsert.NewRow();
                                                dr[0] = "ReadUserGroup";
                                                dr[1] = string.Empty;
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "downpower":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);

                                                dr = dtInsert.NewRow();
                                                dr[0] = "DownUserGroup";
                                                dr[1] = string.Empty;
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "consumepoint":
                                            case "fileconsumepoint":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "refraincharge":
                                            case "filerefraincharge":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = string.Empty;
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "pointproportion":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "filepointproportion":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = "0";
                                                dr[2] = "Integer";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "realprice":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = string.Empty;
                                                dr[2] = "VarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                            case "special":
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = string.Empty;
                                                dr[2] = "LongVarChar";
                                                dtInsert.Rows.Add(dr);
                                                dr = dtInsert.NewRow();
                                                dr[0] = dt.Rows[i]["Name"].ToString();
                                                dr[1] = string.Empty;
                                                dr[2] = "LongVarChar";
                                                dtInsert.Rows.Add(dr);
                                                break;
                                        }


                                        break;
                                    case "radio":           //单选框的导入
                                        dr = dtInsert.NewRow();
                                        dr[0] = dt.Rows[i]["Name"].ToString() ?? "";
                                        // The value of Content entry 1 holds text and id separated
                                        // by '|'. "k0=v0,k1=Yes|1" gives the text "Yes" and the
                                        // Name_Id value "1"; a value without '|' makes the second
                                        // index throw.
                                        dr[1] = dt.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1].Split('|')[0];
                                        dr[2] = "VarChar";
                                        dtInsert.Rows.Add(dr);

                                        dr = dtInsert.NewRow();
                                        dr[0] = dt.Rows[i]["Name"].ToString() + "_Id";
                                        dr[1] = dt.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1].Split('|')[1];
                                        dr[2] = "int";
                                        dtInsert.Rows.Add(dr);
                                        break;

                                    default:
                                        dr = dtInsert.NewRow();
                                        dr[0] = dt.Rows[i]["Name"].ToString();
                                        dr[1] = "";
                                        dr[2] = "VarChar";
                                        dtInsert.Rows.Add(dr);
                                        break;
                                }
                            }
                        }
                        // One insert into the target table is made per source row, using the field
                        // rows built for it.
                        bllModel.AddInfoModel(modelExcel.TableName, dtInsert);   //执行导入操作

                        int progressPercent = acount * 100 / limitAll;

                        // Progress is pushed only when the whole-number percent changes, so 1000
                        // rows cause at most 100 updates.
                        if (pi != progressPercent)
                        {
                            pi = progressPercent;
                            bllCreate.setProgress(progressPercent);
                        }
                        limit = limit + 1;
                        acount = acount + 1;
                    }
                    bllCreate.setProgress(100);
                    bllCreate.OtherFinishProgress("<span style=\"margin-right:50px;\">导入完成</span><a href=\"ImportList.aspx\">返回列表</a>");
                    bllCreate.ClearHashTable();
                    // Response.End stops the request here, so the break below is not reached and
                    // no page markup follows the progress output.
                    Response.End();
                    break;
                }
        }


    }
}

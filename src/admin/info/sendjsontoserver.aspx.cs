/*
 * An admin page that, for each record id typed into a text box, builds a JSON object from the
 * columns of the model's table and posts it to every server listed in a second text box. It counts
 * the replies whose "code" is "100". Page_Load reads the query string and loads the site and model
 * settings into page fields, which Button1_Click and the path helpers read on postback. Each value
 * fragment is appended with a trailing comma, and the last comma is cut off before the closing
 * brace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using D.Common;
using D.Model;
using D.BLL;
using System.Data;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text;

public partial class admin_info_sendjsontoserver : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    /// <summary>
    /// Filled in Page_Load from ModelId; it supplies the table name, the upload path and the
    /// endpoint name for the send.
    /// </summary>
    M_InfoModel modelInfoModel = new M_InfoModel();
    /// <summary>
    /// Stays 0 when the query value is missing or not a number, because the parse error is
    /// swallowed.
    /// </summary>
    int ModelId;
    string InfoId=string.Empty;
    B_Field bllField=new B_Field();
    M_Field modelField=new M_Field();
    B_Info bllInfo = new B_Info();
    B_Model bllModel = new B_Model();
    string UrlReferrer = string.Empty;

    B_Site bllSite = new B_Site();
    /// <summary>
    /// Site-wide settings used here are JsonPassword, Domain and UploadFolder.
    /// </summary>
    M_Site modelSite=new M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any settings are loaded.
        bllAdmin.CheckIsLogin();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try { InfoId = Request.QueryString["InfoId"]; }
            catch { }
        }
        // Reloaded on every request, postbacks included, because page fields do not survive
        // between requests and Button1_Click needs this model.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        UrlReferrer = Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        // Setup runs only on the first load, so on postback the ids the user edited in txtInfoId
        // are kept.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            LitModelName.Text = "<a href='InfoList.aspx?ModelId=" + ModelId + "'>" + modelInfoModel.ModelName + "</a>";
            txtInfoId.Text = InfoId;

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Column metadata (COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH) is fetched once and
        // reused for every record.
        DataTable dt = bllModel.GetTableField(modelInfoModel.TableName);
        // Ids are comma separated, e.g. "5,7" gives two records. Each piece goes through
        // int.Parse.
        string[] InfoIds = txtInfoId.Text.Trim().Split(',');
        // Counts successes across all records and all servers, so 2 records sent to 3 servers can
        // reach 6.
        int sendSuccess = 0;
        for (int j = 0; j < InfoIds.Length; j++)
        {
            DataRow drInfo = bllInfo.GetInfo(modelInfoModel.TableName, "id", int.Parse(InfoIds[j]));
            StringBuilder sb = new StringBuilder();
            // The JSON is written by hand, and the password is first passed through
            // Function.Encrypt with mode 1.
            sb.Append("{\"jsonpassword\":\"" + Function.Encrypt(modelSite.JsonPassword,1) + "\",");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string filedName = dt.Rows[i]["COLUMN_NAME"].ToString();
                //去除缩略图
                bool IderrorsToTest = true;
                // A column such as "photo_small" is skipped when a field named by the text before
                // its first underscore ("photo") is defined, because the "pic" case writes the
                // _small key itself.
                if (filedName.IndexOf("_small") != -1)
                {
                    DataRow dr = bllField.GetOneField(modelInfoModel.TableName, filedName.Split('_')[0]);
                    if (dr != null) IderrorsToTest = false;
                    
                }


                if (IderrorsToTest)
                {
                    string DataType = dt.Rows[i]["DATA_TYPE"].ToString().ToLower(); string CHARACTER_MAXIMUM_LENGTH = dt.Rows[i]["CHARACTER_MAXIMUM_LENGTH"].ToString();
                    string fieldvalue =drInfo[filedName ].ToString();
                    sb.Append("\"" + filedName.ToLower() + "\":");

                    // The field definition's FieldData picks the encoding. Columns without a
                    // definition fall back to their SQL data type.
                    DataRow drField = bllField.GetOneField(modelInfoModel.TableName, filedName);
                    if (drField != null)
                    {
                        switch (drField["FieldData"].ToString().ToLower())
                        {
                            // Writes the prefixed path of the image and of its companion column
                            // name_small.
                            case "pic":
                                sb.Append("\"" + GetPicPath(fieldvalue) + "\",");
                                sb.Append("\"" + filedName.ToLower() + "_small\":");
                                sb.Append("\"" + GetPicPath(drInfo[filedName + "_small"].ToString()) + "\",");
                                break;
                            case "piccut":
                                sb.Append("\"" + GetPicPath(fieldvalue) + "\",");
                                break;
                            case "image":
                                string imagefile = string.Empty;
                                string[] img = fieldvalue.Split(',');
                                for (int g = 0; g < img.Length; g++)
                                {
                                    if (img[g].Split('|').Length < 2) continue;
                                    if (img[g].Split('|')[1].StartsWith("http://") || img[g].Split('|')[1].StartsWith("https://"))
                                    {
                                        imagefile += img[g] + ",";
                                    }
                                    else
                                    {
                                        // Example: "a|b.jpg|c" becomes "a|" + Domain +
                                        // UploadFolder + "/" + UploadPath + "/b.jpg|c".
                                        imagefile +=img[g].Split('|')[0]+ "|"+modelSite.Domain + modelSite.UploadFolder + "/" + modelInfoModel.UploadPath + "/" + img[g].Split('|')[1] +"|"+img[g].Split('|')[2] + ",";
                                    }
                                    
                                }
                                if (imagefile.EndsWith(",")) imagefile = imagefile.Substring(0, imagefile.Length - 1);
                                // The image list is URL-encoded only, not Base64-encoded.
                                sb.Append("\"" + Function.UrlEncode(imagefile) + "\",");
                                break;
                            case "file":
                                // A file path is prefixed, URL-encoded, then Base64-encoded.
                                sb.Append("\"" + Function.EncodeBase64(Function.UrlEncode(GetPicPath(fieldvalue))) + "\",");
                                break;
                            case "soft":
                                string softfile = string.Empty;
                                string[] soft = fieldvalue.Split(',');
                                for (int h = 0; h < soft.Length; h++)
                                {
                                    if (soft[h].Split('|').Length < 2) continue;
                                    if (soft[h].Split('|')[1].StartsWith("http://") || soft[h].Split('|')[1].StartsWith("https://"))
                                    {
                                        softfile += soft[h] + ",";
                                    }
                                    else
                                    {
                                        // Same as the image case, but only the first two parts are
                                        // kept.
                                        softfile += soft[h].Split('|')[0] + "|" + modelSite.Domain + modelSite.UploadFolder + "/" + modelInfoModel.UploadPath + "/" + soft[h].Split('|')[1] + ",";
                                    }

                                }
                                if (softfile.EndsWith(",")) softfile = softfile.Substring(0, softfile.Length - 1);
                                sb.Append("\"" + Function.UrlEncode(softfile) + "\",");
                                break;
                            default:
                                sb.Append(GetValue(DataType, fieldvalue, CHARACTER_MAXIMUM_LENGTH.ToString()));
                                break;
                        }
                    }
                    else sb.Append(GetValue(DataType, fieldvalue, CHARACTER_MAXIMUM_LENGTH.ToString()));
                }
            }
            // Drops the last comma. If no column was written, that is the comma after
            // jsonpassword.
            sb.Remove(sb.Length - 1, 1);
            sb.Append("}");

            string URL = txturl.Text.Trim();
            // Each line of the URL box is one server. Line breaks become "$" and the text is split
            // on it, so a "$" inside a URL also splits it.
            URL = Regex.Replace(URL, "\r\n", "$", RegexOptions.IgnoreCase);
            string strMsg = string.Empty;
            foreach (string f in URL.Split('$'))
            {
                strMsg = Function.PostJSON(f + "/common/json/" + modelInfoModel.ModelEnName + "_" + modelInfoModel.ModelId + ".ashx", sb.ToString());
                // A reply that is not a JSON object, or has no "code", is not counted.
                try
                {
                    JObject jresult = (JObject)JsonConvert.DeserializeObject(strMsg);
                    if (jresult["code"].ToString() == "100") sendSuccess++;
                }
                catch { }
            }
        }
        Function.AdminMsg(1, "<li>成功发送【" + sendSuccess + "】条数据</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }

    /// <summary>
    /// Returns a quoted value followed by a comma for int, nvarchar, datetime, bit and ntext. Any
    /// other type returns an empty string.
    /// </summary>
    private string GetValue(string datatype, string fieldvalue,string maximum)
    {
        string str = string.Empty;
        switch (datatype.ToLower())
        {
            case "int":
                // An empty int is sent as "0". All numbers are sent as quoted strings.
                if (fieldvalue.Length == 0) str = "\"0\",";
                else str = "\"" + fieldvalue + "\",";
                break;
            case "nvarchar":
                // A length of -1 marks nvarchar(max), which is handled like ntext: HTML-decoded,
                // placeholder replaced, then URL- and Base64-encoded.
                if (maximum == "-1")
                {
                    str = "\"" + Function.EncodeBase64(Function.UrlEncode( GetModelPicPath((Function.HtmlDecode(fieldvalue)))  )) +"\",";
                }
                else str = "\"" + Function.EncodeBase64(Function.UrlEncode(fieldvalue)) + "\",";
                break;
            case "datetime": str = "\"" + fieldvalue + "\",";
                break;
            case "bit": str = "\"" + fieldvalue + "\",";
                break;
            case "ntext":
                str = "\"" + Function.EncodeBase64(Function.UrlEncode(GetModelPicPath(Function.HtmlDecode(fieldvalue)))) + "\",";
                break;
        }
        return str;
    }
    private string GetModelPicPath(string content)
    {
        // Replaces every {@ModelPicPath} in the content with Domain/UploadFolder/UploadPath.
        string UploadPath = modelSite.Domain + "/" + modelSite.UploadFolder + "/" + modelInfoModel.UploadPath;
        return content.Replace("{@ModelPicPath}", UploadPath);
    }

    private string GetPicPath(string fieldvalue)
    {
        // Always prefixes the value. "a.jpg" becomes Domain/UploadFolder/UploadPath/a.jpg, and an
        // empty value gives a path ending in "/".
        string UploadPath= modelSite.Domain + "/" + modelSite.UploadFolder + "/" + modelInfoModel.UploadPath;
        return UploadPath + "/" + fieldvalue;   
    }

}

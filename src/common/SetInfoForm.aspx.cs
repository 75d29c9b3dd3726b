/*
 * Processes a posted entry for a configurable form and stores it as a new record. Page_Load reads
 * FormId from the query string, loads the form definition and the field list for its table, and
 * calls GetIsOk. GetIsOk runs the captcha, submit-once, time-window, user-group, required-field
 * and regex checks. Page_Load then converts each field definition, using the posted value or a
 * default taken from the field's Content settings, into rows of a name/value/type table, and
 * inserts that table with AddInfoModel. Finally it credits points to a logged-in user and builds
 * the reply from the form's Skip settings, filling placeholders from the stored row.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using System.Web.Profile;
using D.BLL;
using D.Common;
using D.Model;
using System.Web;

public partial class common_SetInfoForm : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// ASP.NET creates a new page object for each request, so these helper and model instances live
    /// for one request only. modelForm is replaced in Page_Load and then read by GetIsOk.
    /// </summary>
    B_Form bllForm = new B_Form();
    M_Form modelForm = new M_Form();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    B_FieldStyle bllFieldStyle = new B_FieldStyle();
    B_FilterWord bllFilterWord = new B_FilterWord();
    B_InsideLink bllInsideLink = new B_InsideLink();
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Model bllModel = new B_Model();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Regex bllRegex = new B_Regex();
    M_Regex modelRegex = new M_Regex();
    M_Dictionary modelDictionary = new M_Dictionary();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Info bllInfo = new B_Info();
    B_UpLoadPic bllUploadPic = new B_UpLoadPic();
    /// <summary>
    /// Stays 0 when the FormId query parameter is missing or int.Parse throws. It also builds the
    /// submit-once cookie name "ObriLinForm_" + FormId.
    /// </summary>
    int FormId;
    /// <summary>
    /// Key of the newly inserted record, as returned by AddInfoModel. It is used to reload that row
    /// and to fill {Id} in the skip URL.
    /// </summary>
    int Id;
    /// <summary>
    /// Field definitions for the form's table, shared by Page_Load and GetIsOk. Page_Load must load
    /// it before calling GetIsOk, because GetIsOk iterates it.
    /// </summary>
    DataTable dtField;
    #region
    /// <summary>
    /// Casts Context.Profile to DefaultProfile. The cast throws InvalidCastException if the
    /// configured profile is of another type.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// HttpApplication类型的属性Context关于该http请求ASP.NET应用程序实例的高级访问
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
        {
            try
            {
                // A non-numeric or out-of-range value throws here and is swallowed, leaving FormId
                // at 0.
                FormId = int.Parse(Request.QueryString["FormId"]);
            }
            catch { }
        }

        // A null result triggers the "form does not exist" message through UserMsg.
        modelForm = bllForm.GetModel(FormId);
        if (modelForm == null) D.Common.Function.UserMsg(0, "<li>表单不存在或已被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Posted once per request. It is only passed on to the picture upload of pic fields with
        // upload mode 2.
        string FilePicPath = Request.Form["FilePicPath"];
        // Each returned row describes one field. The code reads its Name, Alias, Content,
        // FieldData, IsFilterWord, IsInsideLink, IsNotNull, RegexId and FieldId columns.
        dtField = bllField.GetList(modelForm.TableName);
        // All validation runs before any value is converted or stored. GetIsOk also sets the
        // submit-once cookie at its end, before the insert below.
        GetIsOk();
        // Table handed to AddInfoModel, with one row per stored column. FieldData holds a type
        // tag: VarChar, LongVarChar, Integer, Decimal, Boolean or Date, or, for querystring
        // fields, whatever tag Content names.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow dr = null;
        // With no field definitions, dt stays empty and AddInfoModel is still called with it.
        if (dtField.Rows.Count > 0)
        {
            string FieldName = string.Empty;
            string FieldContent = string.Empty;
            for (int i = 0; i < dtField.Rows.Count; i++)
            {
                // Content holds the field's settings as comma-separated key=value pairs, read by
                // position. For Content "a=1,b=2,c=3", Split(',')[2].Split('=')[1] gives "3". Too
                // few pairs makes the indexing throw.
                FieldName = dtField.Rows[i]["Name"].ToString();
                FieldContent = dtField.Rows[i]["Content"].ToString();
                // bool.Parse accepts only "True" or "False" (case-insensitive, surrounding spaces
                // allowed). Any other stored value throws here, outside any try block.
                bool IsFilterWord = bool.Parse(dtField.Rows[i]["IsFilterWord"].ToString());
                bool IsInsideLink = bool.Parse(dtField.Rows[i]["IsInsideLink"].ToString());
                string FieldValue = string.Empty;
                // Each branch adds one or more rows to dt. Some types also add companion rows
                // named FieldName + "_Id" or FieldName + "_Click".
                switch (dtField.Rows[i]["FieldData"].ToString().ToLower())
                {
                    case "text":
                        // Posted form inputs are named B_FieldStyle.Prefix + field name; every
                        // type below reads its value under that key.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                // Word filtering and inside links run on the raw text, then the
                                // result is encoded. If either step throws, FieldValue stays
                                // empty.
                                FieldValue = D.Common.Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + FieldName], IsFilterWord, IsInsideLink));
                            }
                            catch { }
                        }
                        else
                        {
                            // When a text field is left empty, some field names are filled
                            // automatically from the login cookies, the client IP or the IP
                            // location. Any other name takes the default from Content.
                            switch (dtField.Rows[i]["Name"].ToString().ToLower())
                            {
                                case "userid":
                                    // The login check goes through GetLoginModel, but the stored
                                    // id is read directly from the "ObriLinUser" cookie's UserId
                                    // key. Without a login the value is "0".
                                    if (bllUser.GetLoginModel() != null)
                                    {
                                        FieldValue = Request.Cookies["ObriLinUser"]["UserId"];
                                    }
                                    else
                                    {
                                        FieldValue = "0";
                                    }
                                    break;
                                case "username":
                                    // The NickName cookie value is decrypted with DesDecrypt and
                                    // then URL-decoded. Without the cookie a fixed anonymous-user
                                    // label is stored.
                                    if (Request.Cookies["ObriLinUser"] != null)
                                    {
                                        FieldValue = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt(Request.Cookies["ObriLinUser"]["NickName"]));
                                    }
                                    else
                                    {
                                        FieldValue = "匿名用户";
                                    }
                                    break;
                                case "ip":
                                    FieldValue = D.Common.Function.GetIp();
                                    break;
                                case "ipaddress":
                                    // IPLocate returns a space-separated description. This takes
                                    // the first word, and ipnetwork below takes the second.
                                    FieldValue = D.Common.IPLocation.IPLocate(D.Common.Function.GetIp()).Split(' ')[0];
                                    break;
                                case "ipnetwork":
                                    // A location string with no space makes index [1] throw, and
                                    // this call is outside any try block.
                                    FieldValue = D.Common.IPLocation.IPLocate(D.Common.Function.GetIp()).Split(' ')[1];
                                    break;
                                case "adminid":
                                    if (new B_Admin().GetLoginModel() != null)
                                    {
                                        // As with userid, the admin id comes straight from the
                                        // "ObriLinAdmin" cookie once GetLoginModel confirms an
                                        // admin login.
                                        FieldValue = Request.Cookies["ObriLinAdmin"]["AdminId"];
                                    }
                                    else
                                    {
                                        FieldValue = "0";
                                    }
                                    break;
                                case "adminname":
                                    // With no admin cookie, FieldValue stays empty.
                                    if (Request.Cookies["ObriLinAdmin"] != null)
                                    {
                                        FieldValue = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"]));
                                    }
                                    break;
                                default:
                                    // The default value is the third Content pair. For Content
                                    // "a=1,b=2,c=hello" the field stores "hello".
                                    FieldValue = FieldContent.Split(',')[2].Split('=')[1];
                                    break;
                            }
                        }

                        // Text values are always stored as VarChar, whether posted, auto-filled or
                        // defaulted.
                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "VarChar";
                        dt.Rows.Add(dr);
                        break;
                    case "multiple":
                        // The first Content pair selects the editor mode. "0" means plain text;
                        // any other value means rich HTML.
                        if (FieldContent.Split(',')[0].Split('=')[1] == "0")
                        {
                            if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                            {
                                try
                                {
                                    // Plain mode strips HTML with FilterHTML and then HTML-encodes
                                    // what remains, so markup is stored only in encoded form.
                                    FieldValue = D.Common.Function.HtmlEncode(D.Common.Function.FilterHTML(Request.Form[B_FieldStyle.Prefix + FieldName]));
                                }
                                catch { }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                            {
                                try
                                {
                                    // The page-break markup is swapped for the {D:PAGE} token
                                    // before sanitizing, so the token, not the styled div, reaches
                                    // HtmlSanitizer. An empty post leaves FieldValue empty.
                                    FieldValue = new Ganss.Xss.HtmlSanitizer().Sanitize(Request.Form[B_FieldStyle.Prefix + FieldName].Replace("<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", "{D:PAGE}"));
                                }
                                catch { }
                            }
                        }
                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        // Both editor modes store their value as LongVarChar.
                        dr[2] = "LongVarChar";
                        dt.Rows.Add(dr);
                        break;
                    case "radio":
                        // A posted radio value carries an id and a label joined by '☂'. Both
                        // halves are stored: the id under FieldName_Id and the label under
                        // FieldName.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                                // The sixth Content pair decides the type of the _Id row. "1"
                                // stores it as Integer; anything else stores it as VarChar.
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    dr = dt.NewRow();
                                    dr[0] = FieldName + "_Id";
                                    // For the encoded value "5☂Red", the _Id row gets "5" and the
                                    // name row gets "Red". A value without '☂' throws at [1],
                                    // after the _Id row was already added.
                                    dr[1] = FieldValue.Split('☂')[0];
                                    dr[2] = "Integer";
                                    dt.Rows.Add(dr);

                                    dr = dt.NewRow();
                                    dr[0] = FieldName ?? "";
                                    dr[1] = FieldValue.Split('☂')[1];
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                }
                                else
                                {
                                    dr = dt.NewRow();
                                    dr[0] = FieldName + "_Id";
                                    dr[1] = FieldValue.Split('☂')[0];
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);

                                    dr = dt.NewRow();
                                    dr[0] = FieldName ?? "";
                                    dr[1] = FieldValue.Split('☂')[1];
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            // With nothing posted, the default comes from the second Content pair
                            // in the form "key=A|B". The _Id row gets B, the part after '|', and
                            // the name row gets A.
                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = FieldContent.Split(',')[1].Split('=')[1].Split('|')[1];
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = FieldContent.Split(',')[1].Split('=')[1].Split('|')[0];
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                        }
                        break;
                    case "table":
                        // Table fields follow the same id/label pattern as radio, and the third
                        // Content pair picks how the id arrives.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                                // With mode "3", the id is posted in its own input named Prefix +
                                // FieldName + "_Id". The label is the raw posted value, not the
                                // encoded FieldValue.
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] == "3")
                                {
                                    dr = dt.NewRow();
                                    dr[0] = FieldName + "_Id";
                                    dr[1] = Request.Form[B_FieldStyle.Prefix + FieldName + "_Id"];
                                    dr[2] = "Integer";
                                    dt.Rows.Add(dr);

                                    dr = dt.NewRow();
                                    dr[0] = FieldName ?? "";
                                    dr[1] = Request.Form[B_FieldStyle.Prefix + FieldName];
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                }
                                else
                                {
                                    // In any other mode the encoded value is split on '☂'.
                                    // "7☂Shanghai" gives _Id 7 and name "Shanghai".
                                    dr = dt.NewRow();
                                    dr[0] = FieldName + "_Id";
                                    dr[1] = FieldValue.Split('☂')[0];
                                    dr[2] = "Integer";
                                    dt.Rows.Add(dr);

                                    dr = dt.NewRow();
                                    dr[0] = FieldName ?? "";
                                    dr[1] = FieldValue.Split('☂')[1];
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            // The default reverses the radio mapping: the part after '|' goes to
                            // the name row and the part before '|' goes to the Integer _Id row.
                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = FieldContent.Split(',')[1].Split('=')[1].Split('|')[1];
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = FieldContent.Split(',')[1].Split('=')[1].Split('|')[0];
                            dr[2] = "Integer";
                            dt.Rows.Add(dr);
                        }
                        break;
                    case "listbox":
                        // In listbox mode "3" (second Content pair), ids and labels arrive in two
                        // separate inputs. Both are stored as LongVarChar; only the label is
                        // encoded.
                        if (dtField.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1] == "3")
                        {
                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = Request.Form[B_FieldStyle.Prefix + FieldName + "_Id"];
                            dr[2] = "LongVarChar";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                            dr[2] = "LongVarChar";
                            dt.Rows.Add(dr);
                        }
                        else
                        {
                            // In any other mode the posted value is a comma-separated list of
                            // id☂label pairs, built from the selected options.
                            if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                            {
                                try
                                {
                                    FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                                }
                                catch { }
                            }
                            // temp2 collects ids wrapped by '|' on both sides, and temp1 collects
                            // labels separated by commas.
                            string temp1 = string.Empty;
                            string temp2 = "|";
                            if (FieldValue.Length > 0)
                            {
                                // For "1☂A,2☂B", temp2 becomes "|1|2|" and temp1 becomes "A,B". An
                                // item without '☂' throws outside any try block.
                                string[] str = FieldValue.Split(',');
                                for (int s = 0; s < str.Length; s++)
                                {
                                    temp2 += str[s].Split('☂')[0] + "|";
                                    temp1 += str[s].Split('☂')[1] + ",";
                                }
                                // Removes the trailing comma left by the loop. With nothing
                                // selected, temp1 stays empty while temp2 stays "|".
                                if (temp1.EndsWith(",")) temp1 = temp1.Substring(0, temp1.Length - 1);
                            }

                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = temp2;
                            dr[2] = "LongVarChar";
                            dt.Rows.Add(dr);
                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = temp1;
                            dr[2] = "LongVarChar";
                            dt.Rows.Add(dr);
                        }
                        break;
                    case "date":
                        // An empty post falls back to the server's current time.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                            }
                            catch { }
                        }
                        else
                        {
                            // DateTime.ToString() uses the current culture's format, so the stored
                            // text depends on the server culture.
                            FieldValue = System.DateTime.Now.ToString();
                        }

                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        // If the first Content pair's value is "datetime" (case-insensitive), the
                        // row is typed Date; otherwise the date is stored as VarChar text.
                        if (FieldContent.Split(',')[0].Split('=')[1].ToLower() == "datetime") dr[2] = "Date";
                        else dr[2] = "VarChar";
                        dt.Rows.Add(dr);
                        break;
                    case "color":
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                            }
                            catch { }
                        }
                        else
                        {
                            // An unset colour takes the first Content pair's value as its default.
                            FieldValue = FieldContent.Split(',')[0].Split('=')[1];
                        }
                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "VarChar";
                        dt.Rows.Add(dr);
                        break;
                    case "radom":
                        // A posted value wins. Otherwise the first Content pair selects how a
                        // random value is generated.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                            }
                            catch { }
                        }
                        else
                        {
                            // A mode other than 1, 2 or 3 leaves FieldValue empty.
                            switch (dtField.Rows[i]["Content"].ToString().ToLower().Split(',')[0].Split('=')[1])
                            {
                                case "1"://存储随机图片名称
                                    FieldValue = D.Common.Function.GetFileName();
                                    break;
                                case "2"://存储随机字符串
                                    FieldValue = System.Guid.NewGuid().ToString();
                                    break;
                                case "3"://存储数据库得到的随机数据
                                    // The second Content pair holds a range "min~max". For
                                    // "r=10~20", GetRandomFieldRest receives 10 and 20 along with
                                    // the table, the field and "0". A non-numeric bound makes
                                    // int.Parse throw.
                                    FieldValue = bllModel.GetRandomFieldRest(modelForm.TableName, FieldName, "0", int.Parse(dtField.Rows[i]["Content"].ToString().ToLower().Split(',')[1].Split('=')[1].Split('~')[0]), int.Parse(dtField.Rows[i]["Content"].ToString().ToLower().Split(',')[1].Split('=')[1].Split('~')[1]));
                                    break;
                            }
                        }

                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "VarChar";
                        dt.Rows.Add(dr);
                        break;
                    case "pic":
                        // Mode 1 is used when the seventh Content pair is missing or not numeric.
                        int PicType = 1;
                        try
                        {
                            // The seventh Content pair picks the input style: 1 takes a typed
                            // address, 2 takes an uploaded file.
                            PicType = int.Parse(dtField.Rows[i]["Content"].ToString().Split(',')[6].Split('=')[1]);
                        }
                        catch { }
                        switch (PicType)
                        {
                            case 1://直接输入图片地址
                                if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                                {
                                    try
                                    {
                                        FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                                    }
                                    catch { }
                                }
                                break;
                            case 2://上传图片
                                // Only an uploaded file with a non-empty name is handed to
                                // UploadJianJiePic, together with the field's FieldId and
                                // FilePicPath. Its return value is stored as the field value.
                                if (Request.Files[B_FieldStyle.Prefix + FieldName].FileName.Length > 0)
                                    FieldValue = bllUploadPic.UploadJianJiePic(Request.Files[B_FieldStyle.Prefix + FieldName], int.Parse(dtField.Rows[i]["FieldId"].ToString()), FilePicPath);
                                break;
                        }

                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "VarChar";
                        dt.Rows.Add(dr);
                        break;
                    case "bit":
                        // Checkboxes usually post "on" when ticked and nothing when unticked, so a
                        // missing value counts as false.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = Request.Form[B_FieldStyle.Prefix + FieldName];
                            }
                            catch { }
                        }
                        // Only "true" or "on", in any case, become "True". Every other value,
                        // including the empty string, becomes "False".
                        if (FieldValue.ToLower() == "true" || FieldValue.ToLower() == "on")
                            FieldValue = "True";
                        else
                            FieldValue = "False";

                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "Boolean";
                        dt.Rows.Add(dr);
                        break;
                    case "querystring":
                        // Unlike text fields, the value is encoded first and then passed through
                        // GetContent, so filtering and linking see the encoded text.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = GetContent(D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]), IsFilterWord, IsInsideLink);
                            }
                            catch { }
                        }
                        // An empty value or the literal "null" becomes "0" when the column type is
                        // Integer, and an empty string for any other type.
                        if (FieldValue.ToLower() == "null" || FieldValue == "")
                        {
                            if (FieldContent.Split(',')[1].Split('=')[1] == "Integer")
                                FieldValue = "0";
                            else
                                FieldValue = string.Empty;
                        }
                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        // The column type tag is taken directly from the second Content pair, so
                        // this field's stored type is configurable.
                        dr[2] = FieldContent.Split(',')[1].Split('=')[1];
                        dt.Rows.Add(dr);
                        break;
                    case "erlink":
                        // Two linked selections (parent and child) store their numeric ids and
                        // display names in four rows. The child input's name comes from the third
                        // Content pair.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            // An exception at any point keeps the rows added so far and skips the
                            // rest, so dt may hold only part of this field's rows.
                            try
                            {
                                FieldValue = Request.Form[B_FieldStyle.Prefix + FieldName];
                                // A value that fails CheckNumber is replaced by "0" before it is
                                // used as an id.
                                if (!D.Common.Function.CheckNumber(FieldValue)) FieldValue = "0";

                                dr = dt.NewRow();
                                dr[0] = FieldName + "_Id";
                                dr[1] = FieldValue;
                                dr[2] = "Integer";
                                dt.Rows.Add(dr);

                                dr = dt.NewRow();
                                dr[0] = FieldName ?? "";
                                // When the fourth Content pair is "1", names come from columns
                                // (CnName); otherwise they come from dictionary entries (Text). An
                                // unknown id stores an empty name.
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(FieldValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(FieldValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dt.Rows.Add(dr);

                                // FieldName is reassigned to the child field's name, so the next
                                // two rows are keyed to the child, not to the original field.
                                FieldName = FieldContent.Split(',')[2].Split('=')[1];
                                FieldValue = Request.Form[B_FieldStyle.Prefix + FieldName];
                                if (!D.Common.Function.CheckNumber(FieldValue)) FieldValue = "0";

                                dr = dt.NewRow();
                                dr[0] = FieldName + "_Id";
                                dr[1] = FieldValue;
                                dr[2] = "Integer";
                                dt.Rows.Add(dr);

                                modelColumn = bllColumn.GetModel(int.Parse(FieldValue));

                                dr = dt.NewRow();
                                dr[0] = FieldName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(FieldValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(FieldValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dt.Rows.Add(dr);
                            }
                            catch { }
                        }
                        else
                        {
                            // With nothing posted, both levels get an Integer _Id row of "0" and
                            // an empty VarChar name row.
                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);

                            FieldName = FieldContent.Split(',')[2].Split('=')[1];

                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                        }
                        break;
                    // Three linked levels with the same pattern as erlink. The second and third
                    // input names come from the third and fifth Content pairs.
                    case "sanlink":
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = Request.Form[B_FieldStyle.Prefix + FieldName];
                                if (!D.Common.Function.CheckNumber(FieldValue)) FieldValue = "0";

                                dr = dt.NewRow();
                                dr[0] = FieldName + "_Id";
                                dr[1] = FieldValue;
                                dr[2] = "Integer";
                                dt.Rows.Add(dr);

                                dr = dt.NewRow();
                                dr[0] = FieldName ?? "";
                                // The lookup source for all three levels is chosen by the sixth
                                // Content pair: "1" means columns, anything else means dictionary
                                // entries.
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(FieldValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(FieldValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dt.Rows.Add(dr);

                                FieldName = FieldContent.Split(',')[2].Split('=')[1];
                                FieldValue = Request.Form[B_FieldStyle.Prefix + FieldName];
                                if (!D.Common.Function.CheckNumber(FieldValue)) FieldValue = "0";

                                dr = dt.NewRow();
                                dr[0] = FieldName + "_Id";
                                dr[1] = FieldValue;
                                dr[2] = "Integer";
                                dt.Rows.Add(dr);

                                dr = dt.NewRow();
                                dr[0] = FieldName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(FieldValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(FieldValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dt.Rows.Add(dr);

                                // FieldName now points at the third level, whose input name comes
                                // from the fifth Content pair.
                                FieldName = FieldContent.Split(',')[4].Split('=')[1];
                                FieldValue = Request.Form[B_FieldStyle.Prefix + FieldName];
                                if (!D.Common.Function.CheckNumber(FieldValue)) FieldValue = "0";

                                dr = dt.NewRow();
                                dr[0] = FieldName + "_Id";
                                dr[1] = FieldValue;
                                dr[2] = "Integer";
                                dt.Rows.Add(dr);

                                dr = dt.NewRow();
                                dr[0] = FieldName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(FieldValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(FieldValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dt.Rows.Add(dr);
                            }
                            catch { }
                        }
                        else
                        {
                            // With nothing posted, all three levels receive a "0" id and an empty
                            // name.
                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);

                            FieldName = FieldContent.Split(',')[2].Split('=')[1];

                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);

                            FieldName = FieldContent.Split(',')[4].Split('=')[1];

                            dr = dt.NewRow();
                            dr[0] = FieldName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr[0] = FieldName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                        }
                        break;
                    case "file":
                        // The file field stores the posted address as typed text; no upload is
                        // processed here.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]);
                            }
                            catch { }
                        }

                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "VarChar";
                        dt.Rows.Add(dr);

                        // A companion counter row, FieldName + "_Click", always starts at "0" for
                        // a new record.
                        dr = dt.NewRow();
                        dr[0] = FieldName + "_Click";
                        dr[1] = "0";
                        dr[2] = "VarChar";
                        dt.Rows.Add(dr);
                        break;
                    case "int":
                        // A missing value, or a failure while encoding or filtering, stores "0". A
                        // posted value is stored as processed text without a numeric check.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = GetContent(D.Common.Function.Encode(Request.Form[B_FieldStyle.Prefix + FieldName]), IsFilterWord, IsInsideLink);
                            }
                            catch { FieldValue = "0"; }
                        }
                        else FieldValue = "0";
                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "Integer";
                        dt.Rows.Add(dr);
                        break;
                    case "decimal":
                        // A decimal field works like text (filter, then encode) but falls back to
                        // "0" and is typed Decimal.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + FieldName], IsFilterWord, IsInsideLink));
                            }
                            catch { FieldValue = "0"; }
                        }
                        else FieldValue = "0";
                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "Decimal";
                        dt.Rows.Add(dr);
                        break;
                    default:
                        // Unlisted field types are handled as text: the value is filtered and
                        // encoded, and an empty post or a failure stores an empty string.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = D.Common.Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + FieldName], IsFilterWord, IsInsideLink));
                            }
                            catch { FieldValue = ""; }
                        }
                        else FieldValue = "";
                        dr = dt.NewRow();
                        dr[0] = FieldName ?? "";
                        dr[1] = FieldValue;
                        dr[2] = "VarChar";
                        dt.Rows.Add(dr);
                        break;
                }
            }
        }
        // Inserts all collected rows as one record into the form's table and keeps the new
        // record's id.
        Id = bllModel.AddInfoModel(modelForm.TableName, dt);
        // Only logged-in users are credited, with the form's configured Integral amount.
        if (bllUser.IsLogin())
        {
            modelUser = bllUser.GetLoginModel();
            int Integral = modelForm.Integral;
            bllUser.AddIntegral(Integral, 0, modelUser.UserId);
        }
        // The stored row is reloaded so that {D_F_...} placeholders show the values as saved
        // (already encoded or filtered), not as posted.
        DataRow dr1 = bllInfo.GetInfo(modelForm.TableName, "Id", Id);
        // Skip holds three comma-separated parts: a mode digit, a Base64 target-URL template and a
        // Base64 message template. Fewer than three parts makes the indexing throw.
        string[] strArray = modelForm.Skip.Split(',');
        string msg2 = D.Common.Function.DecodeBase64(strArray[2]);
        // {Id} in the URL template is replaced without regard to case. For "item-{Id}" and Id 42
        // the result is "item-42".
        string msg1 = Regex.Replace(D.Common.Function.DecodeBase64(strArray[1]), @"{Id}", Id + "", RegexOptions.IgnoreCase);
        // Each {D_F_name} placeholder names a column of the stored row. A name that is not a
        // column makes the row indexer throw.
        MatchCollection mc2 = Regex.Matches(msg2, @"{D_F_(.*?)}", RegexOptions.IgnoreCase);
        if (mc2.Count > 0)
        {
            foreach (Match match2 in mc2)
            {
                // For the message "Thanks {D_F_Title}" and a stored Title of "Hi", the result is
                // "Thanks Hi". match.Value is used as a regex pattern here, so the braces in the
                // placeholder are part of that pattern.
                msg2 = Regex.Replace(msg2, match2.Value, dr1[match2.Groups[1].Value].ToString(), RegexOptions.IgnoreCase);
            }
        }
        MatchCollection mc1 = Regex.Matches(msg1, @"{D_F_(.*?)}", RegexOptions.IgnoreCase);
        if (mc1.Count > 0)
        {
            foreach (Match match1 in mc1)
            {
                msg1 = Regex.Replace(msg1, match1.Value, dr1[match1.Groups[1].Value].ToString(), RegexOptions.IgnoreCase);
            }
        }
        // Mode 1 shows a message page, 2 shows an alert and returns to the submitting page, 3
        // shows an alert and goes to the URL template, and 4 redirects silently. Any other mode
        // writes no reply from this switch.
        switch (strArray[0])
        {
            case "1":
                // The message page links back to the referring page, the site root and the user
                // centre. Request.UrlReferrer is null when no Referer header was sent.
                D.Common.Function.UserMsg(1, "<li>" + msg2 + "</li><li><a href='" + Request.UrlReferrer.AbsoluteUri + "'>返回提交页面</a> <a href='" + Param.ApplicationRootPath + "/'>首页</a> <a href='" + Param.ApplicationRootPath + "/user/Main.aspx'>用户中心</a></li>");
                break;
            case "2":
                // Alerts the filled message and then sends the browser back to the referring page.
                D.Common.Function.AlertJsSkip(msg2 ?? "", Request.UrlReferrer.AbsoluteUri);
                break;
            case "3":
                // Alerts the filled message and then navigates to the URL built from the Base64
                // URL template.
                D.Common.Function.AlertJsSkip(msg2 ?? "", msg1);
                break;
            case "4":
                // Response.Redirect(string) ends the response after issuing the redirect.
                Response.Redirect(msg1);
                break;
        }
    }
    /// <summary>
    /// Shared text pass used by text, querystring, int, decimal and unlisted field types. Each
    /// switch is taken from the field definition's own IsFilterWord and IsInsideLink columns.
    /// </summary>
    public string GetContent(string str, bool IsFilterWord, bool IsInsideLink)
    {
        // Filtering runs before link insertion, so links are only added to text that has already
        // been filtered.
        if (IsFilterWord)
            str = bllFilterWord.GetFilterContent(str);
        if (IsInsideLink)
            str = bllInsideLink.GetLinkContent(str);
        return str;
    }


    /// <summary>
    /// 检查是否允许添加信息,不允许时输出提示
    /// </summary>
    private void GetIsOk()
    {
        //检测是否需要验证码
        if (modelForm.IsValidate)
        {
            // The captcha must still be in session. The posted code is lower-cased, encrypted with
            // Encrypt(..., 0), and compared with the stored value.
            if (Session["CheckCode"] == null) D.Common.Function.UserMsg(0, "<li>验证码失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            // .Length assumes the VerCode input was posted; a missing input makes Request.Form
            // return null.
            if (Request.Form[B_FieldStyle.Prefix + "VerCode"].Length == 0) D.Common.Function.UserMsg(0, "<li>请输入认证码</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            if (Session["CheckCode"].ToString() != D.Common.Function.Encrypt(Request.Form[B_FieldStyle.Prefix + "VerCode"].ToLower(), 0)) D.Common.Function.UserMsg(0, "<li>验证码错误</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            // The code is removed after a successful check, so each captcha value can be used for
            // only one submission.
            Session.Remove("CheckCode");
        }
        //检测是否允许多次提交信息
        if (modelForm.IsSubmitNum)
        {
            // A cookie named "ObriLinForm_" + FormId marks an earlier submission; it is written by
            // the last statement of this method.
            if (D.Common.Function.ReadCookies("ObriLinForm_" + FormId, FormId.ToString()))
                D.Common.Function.UserMsg(0, "<li>" + modelForm.Name + "设置用户只能够提交一次数据</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
        }
        if (modelForm.IsUnlockTime)
        {
            // The time limit applies only when IsUnlockTime is set. Before StartTime and after
            // EndTime each give their own message.
            if (modelForm.StartTime > System.DateTime.Now)
                D.Common.Function.UserMsg(0, "<li>" + modelForm.Name + "启用了时间限制，目前还不能够提交信息</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
            if (modelForm.EndTime < System.DateTime.Now)
                D.Common.Function.UserMsg(0, "<li>" + modelForm.Name + "启用了时间限制，目前已经过期</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
        }
        // An empty GroupIdStr means every visitor may submit. Otherwise a login is required and
        // the user's group must be in the list.
        if (modelForm.GroupIdStr.Length > 0)
        {
            // Login is checked before GetLoginModel, whose result is used immediately below.
            bllUser.CheckIsLogin();
            modelUser = bllUser.GetLoginModel();
            // Wrapping the list in commas makes the test match whole ids only. For "1,12" and
            // group 2, ",1,12," does not contain ",2,", so group 2 is refused.
            string gid = "," + modelForm.GroupIdStr + ",";
            if (gid.IndexOf("," + modelUser.UserGroupId + ",") == -1)
            {
                D.Common.Function.UserMsg(0, "<li>您所在的用户组无权使用" + modelForm.Name + "功能</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
            }
        }

        if (dtField.Rows.Count > 0)
        {
            for (int i = 0; i < dtField.Rows.Count; i++)
            {

                // The required-field check runs only when IsNotNull reads "true"
                // (case-insensitive).
                if (dtField.Rows[i]["IsNotNull"].ToString().ToLower() == "true")
                {
                    switch (dtField.Rows[i]["FieldData"].ToString().ToLower())
                    {
                        case "text":
                            // A required text field must be posted and non-empty.
                            if (Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == "" || Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == null)
                                D.Common.Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能够为空</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
                            //进行irepeat验证
                            if (dtField.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1].Equals("1"))
                            {
                                // With repeat checking on (fourth Content pair "1"), ExistsField
                                // looks up the posted value in that column of the form's table. A
                                // match is refused as a duplicate.
                                if (bllModel.ExistsField(modelForm.TableName, dtField.Rows[i]["Name"].ToString(), Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()], "0"))
                                    D.Common.Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能重复！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                            }
                            break;
                        case "pic":
                            // Pic mode is parsed as in Page_Load, with 1 as the fallback. Only
                            // upload mode 2 is checked for a file; typed addresses in mode 1 are
                            // not checked here.
                            int PicType = 1;
                            try
                            {
                                PicType = int.Parse(dtField.Rows[i]["Content"].ToString().Split(',')[6].Split('=')[1]);
                            }
                            catch { }
                            if (PicType == 2)
                            {
                                if (Request.Files[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()].FileName.Length == 0)
                                    D.Common.Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能够为空</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
                            }
                            break;
                        default:
                            // Every other required type must have a non-empty posted value under
                            // its prefixed input name.
                            if (Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == "" || Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == null)
                                D.Common.Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能够为空</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
                            break;
                    }

                }
                //进行正则表达式验证
                if (dtField.Rows[i]["RegexId"].ToString() != "0")
                {
                    // Regex validation applies to every field with a RegexId other than "0",
                    // whether it is required or not.
                    modelRegex = bllRegex.GetModel(int.Parse(dtField.Rows[i]["RegexId"].ToString()));
                    // A null pattern becomes "", which matches any input. Regex.IsMatch throws
                    // ArgumentNullException when the field's input was not posted.
                    if (!Regex.IsMatch(Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()], modelRegex.Value ?? ""))
                        D.Common.Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        // The submit-once cookie is written only after every check above has been passed, and
        // before Page_Load performs the insert.
        if (modelForm.IsSubmitNum)
            D.Common.Function.SaveCookies("ObriLinForm_" + FormId, FormId.ToString());
    }
}

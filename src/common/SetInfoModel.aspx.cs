/*
 * Saves one posted form as a new record in a table described by a content model, chosen by the
 * ModelId query value. Page_Load loads the model and its field definitions into dtField, then
 * calls GetIsOk to check required, duplicate and pattern rules against the posted form. It then
 * walks the fields again and turns each one into one or more rows of column name, value and type
 * tag. Each field's FieldData picks how its value is read, defaulted and typed, and its
 * comma-separated Content settings pick options and defaults. The finished table goes to
 * B_Model.AddInfoModel, and the returned id is passed to ContributeHortation before the browser is
 * sent back to the referring page.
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
using D.Model;
using D.Common;
using System.Web.SessionState;

public partial class common_SetInfoModel : System.Web.UI.Page,IRequiresSessionState
{
    /// <summary>
    /// Business objects shared by Page_Load and GetIsOk; Web Forms builds a new page instance for
    /// each request, so these are created again for every post.
    /// </summary>
    B_InfoModel bllInfoModel = new B_InfoModel();
    /// <summary>
    /// Overwritten in Page_Load by the model loaded for ModelId; its TableName names both the field
    /// definitions to read and the table the insert targets, and its ModelEnName feeds the
    /// insertweb system field.
    /// </summary>
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    B_FieldStyle bllFieldStyle = new B_FieldStyle();
    B_FilterWord bllFilterWord = new B_FilterWord();
    B_InsideLink bllInsideLink = new B_InsideLink();
    B_Column bllColumn = new B_Column();
    /// <summary>
    /// Reassigned by every column lookup in the erlink and sanlink branches; only CnName is read,
    /// right after each lookup.
    /// </summary>
    M_Column modelColumn = new M_Column();
    B_Model bllModel = new B_Model();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Regex bllRegex = new B_Regex();
    /// <summary>
    /// Set by GetIsOk for each field whose RegexId is not "0"; its Value is the pattern the posted
    /// text must match.
    /// </summary>
    M_Regex modelRegex = new M_Regex();
    /// <summary>
    /// Reassigned by each dictionary lookup in the erlink and sanlink branches when their Content
    /// option does not select columns; only Text is read.
    /// </summary>
    M_Dictionary modelDictionary = new M_Dictionary();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Info bllInfo = new B_Info();
    B_UpLoadPic bllUploadPic = new B_UpLoadPic();
    /// <summary>
    /// Stays 0 when the ModelId query value is missing or not an integer, because the parse failure
    /// is swallowed, so GetModel is then asked for id 0.
    /// </summary>
    private int ModelId; //模型id
    /// <summary>
    /// Receives the id that AddInfoModel returns for the new record and is passed on to
    /// ContributeHortation.
    /// </summary>
    private int Id;  //需要修改的记录ＩＤ
    /// <summary>
    /// Field definitions of the model's table, one row per field; filled in Page_Load before
    /// GetIsOk runs, because GetIsOk reads this field directly and would otherwise find it unset.
    /// </summary>
    private DataTable dtField;  //模型
    /// <summary>
    /// Does the whole save in one pass on load: resolve the model, validate, build the row table
    /// field by field, insert, then alert and redirect. Each case below appends its rows to dtTable
    /// in field order. When reading or transforming a posted value throws, most branches leave
    /// strValue as string.Empty because their catch blocks are empty, while int, decimal and image
    /// set their own fallback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // int.Parse throws on text such as "12a" or on numbers beyond the Int32 range; the
                // empty catch keeps ModelId at 0 in those cases.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }

        modelInfoModel = bllInfoModel.GetModel(ModelId);
        // A missing model is reported through Function.UserMsg, with a link back to the previous
        // page.
        if (modelInfoModel == null)
        {
            Function.UserMsg(0, "<li>模型不存在或已被删除</li>" +
                                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // Read once here; only the thumbnail mode of the pic type uses it, passing it to
        // UploadJianJiePic.
        string strFilePicPath = Request.Form["FilePicPath"];
        #region 
        // Each field row supplies Name, Content, FieldData, IsFilterWord, IsInsideLink and FieldId
        // here, and IsNotNull, Alias and RegexId in GetIsOk. GetIsOk runs right after this load,
        // so every check happens before any row is built or inserted.
        dtField = bllField.GetList(modelInfoModel.TableName);
        //判断非空数据项
        GetIsOk();
        //母体个数决定数据库语句的个数
        DataTable dtTable = new DataTable();
        // Each output row describes one column to write: FieldName is the column name, FieldValue
        // the value as text, and FieldData a type tag such as VarChar, LongVarChar, Integer, Date,
        // Boolean or Decimal that AddInfoModel receives with it.
        dtTable.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dtTable.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dtTable.Columns.Add(new DataColumn("FieldData", typeof(string)));
        

        DataRow dr = null; ;
        // With no field definitions the row table stays empty and is still handed to AddInfoModel.
        if (dtField.Rows.Count > 0)
        {
            String strName = string.Empty;
            String strContent = string.Empty;
            for (int i = 0; i < dtField.Rows.Count; i++)
            {
                // Content holds the field's settings as comma-separated key=value pairs; the
                // branches below pick a pair by position and take the text after its first '='.
                // With Content "a=0,b=x|1,c=def", Split(',')[2] gives "c=def" and Split('=')[1]
                // gives "def"; a pair such as "c=d=e" yields only "d".
                strName = dtField.Rows[i]["Name"].ToString();
                strContent = dtField.Rows[i]["Content"].ToString();
                // Boolean.Parse accepts only "True" or "False" in any letter case, with
                // surrounding white space, and throws on anything else, including an empty cell;
                // these two calls sit outside any try.
                Boolean IsFilterWord = Boolean.Parse(dtField.Rows[i]["IsFilterWord"].ToString());
                Boolean IsInsideLink = Boolean.Parse(dtField.Rows[i]["IsInsideLink"].ToString());

                string strValue = string.Empty;
                // The lowercased FieldData picks the branch; a type not listed here falls to
                // default, which stores filtered, linked and encoded text as VarChar.
                switch (dtField.Rows[i]["FieldData"].ToString().ToLower())
                {
                    case "text":
                        #region  单行文本
                        // Posted form keys are B_FieldStyle.Prefix followed by the field name, in
                        // this branch and every other; an empty or missing key counts as nothing
                        // posted.
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                // Word filtering and inside links run on the raw posted text
                                // before Function.Encode; if any step throws, strValue stays
                                // empty.
                                strValue = Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + strName], IsFilterWord, IsInsideLink));
                            }
                            catch
                            {
                            }
                        }
                        else//匹配数据库中系统字段（需要自动填充的字段）
                        {
                            // An empty post for these names is filled with a system value instead,
                            // matched on the lowercased field name, so "UserName" and "username"
                            // behave alike.
                            string fieldName = dtField.Rows[i]["Name"].ToString().ToLower();
                            if (fieldName == "userid")
                            {
                                // Login is checked through GetLoginModel, but the id itself is
                                // then read from the UserId value of the user cookie.
                                if (bllUser.GetLoginModel() == null)
                                {
                                    strValue = "0";
                                }
                                else
                                {
                                    strValue = Request.Cookies["ObriLinUser"]["UserId"];
                                }
                            }
                            else if (fieldName == "username")
                            {
                                // Unlike userid, username and nickname check only that the user
                                // cookie exists; the stored value is decrypted with DesDecrypt and
                                // then URL-decoded, and a missing cookie stores the fixed
                                // anonymous text.
                                if (Request.Cookies["ObriLinUser"] == null)
                                {
                                    strValue = "匿名用户";
                                }
                                else
                                {
                                    strValue = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["UserName"]));
                                }
                            }
                            else if (fieldName == "nickname")
                            {
                                if (Request.Cookies["ObriLinUser"] == null)
                                {
                                    strValue = "匿名用户";
                                }
                                else
                                {
                                    strValue = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["NickName"]));
                                }
                            }
                            else if (fieldName == "ip")
                            {
                                strValue = Function.GetIp();
                            }
                            else if (fieldName == "ipaddress")
                            {
                                // IPLocate's result is split on spaces: the first part goes to
                                // ipaddress and the second to ipnetwork, so a result without a
                                // space makes [1] throw for ipnetwork, and the catch leaves that
                                // row out.
                                strValue = IPLocation.IPLocate(Function.GetIp()).Split(' ')[0];
                            }
                            else if (fieldName == "ipnetwork")
                            {
                                strValue = IPLocation.IPLocate(Function.GetIp()).Split(' ')[1];
                            }
                            else if (fieldName == "adminid")
                            {
                                // Same pattern as userid, using the admin login check and the
                                // AdminId value of the admin cookie.
                                if (new B_Admin().GetLoginModel() == null)
                                {
                                    strValue = "0";
                                }
                                else
                                {
                                    strValue = Request.Cookies["ObriLinAdmin"]["AdminId"];
                                }
                            }
                            else if (fieldName == "adminname")
                            {
                                // Without the admin cookie strValue stays empty rather than taking
                                // a fallback text.
                                if (Request.Cookies["ObriLinAdmin"] != null)
                                {
                                    strValue = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"]));
                                }
                            }
                            else if (fieldName == "insertweb")
                            {
                                // For a model whose ModelEnName is "news" this stores
                                // "set_news.aspx".
                                strValue = "set_"+modelInfoModel.ModelEnName+".aspx";
                            }
                            else
                            {
                                // Any other empty text field takes its default from the value of
                                // the third Content pair, so Content "a=50,b=0,c=hello" stores
                                // "hello".
                                strValue = strContent.Split(',')[2].Split('=')[1];
                            }
                        }
                        // Every text field adds exactly one VarChar row, whether strValue came
                        // from the form, a system value or the Content default.
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        break;
                        #endregion
                    case "multiple":
                        #region 多行文本
                        // The first Content pair's value "0" picks plain-text mode; any other
                        // value keeps the posted HTML and goes through the rich-text path.
                        if (strContent.Split(',')[0].Split('=')[1] == "0")
                        {
                            if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                            {
                                try
                                {
                                    // FilterHTML runs on the raw post and its result is then
                                    // HTML-encoded before storage; an exception leaves strValue
                                    // empty.
                                    strValue = Function.HtmlEncode(Function.FilterHTML(Request.Form[B_FieldStyle.Prefix + strName]));
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                            {
                                try
                                {
                                    // Rich-text mode: page-break markup is turned into the literal
                                    // token {D:PAGE} before the HtmlSanitizer pass, so these
                                    // patterns match the markup exactly as posted.
                                    strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                    // The lazy group stops at the nearest closing div, so each
                                    // break is replaced on its own, and "(?:.|\n)" lets a match
                                    // span line breaks; IgnoreCase lets tag and attribute case
                                    // vary.
                                    strValue = System.Text.RegularExpressions.Regex.Replace(strValue, @"<div style=""page-break-after:((?:.|\n)*?)</div>", "{D:PAGE}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                    strValue = System.Text.RegularExpressions.Regex.Replace(strValue, @"<hr style=""page-break-after:((?:.|\\n)*?)/>", "{D:PAGE}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                    // A bare text marker is replaced by the same token, so all
                                    // three forms end up identical in storage.
                                    strValue = System.Text.RegularExpressions.Regex.Replace(strValue, @"_baidu_page_break_tag_", "{D:PAGE}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                    // Ganss.Xss HtmlSanitizer runs last, so the stored HTML is its
                                    // output with the page tokens kept as plain text; if it
                                    // throws, strValue stays empty.
                                    strValue = new Ganss.Xss.HtmlSanitizer().Sanitize(strValue);
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Multi-line text is typed LongVarChar in both modes, and an empty post
                        // stores an empty string.
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "LongVarChar";
                        dtTable.Rows.Add(dr);
                        break;
                        #endregion
                    case "radio":
                        #region
                        // The posted value holds two parts joined by '☂': the part before goes to
                        // Name_Id and the part after to Name, so "3☂Red" gives Name_Id "3" and
                        // Name "Red".
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                // The sixth Content pair's value "1" types Name_Id as Integer; any
                                // other value stores both rows as VarChar.
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    dr = dtTable.NewRow();
                                    dr[0] = strName + "_Id";
                                    dr[1] = strValue.Split('☂')[0];
                                    dr[2] = "Integer";
                                    dtTable.Rows.Add(dr);

                                    //赋值兼容 不影响程序
                                    dr = dtTable.NewRow();
                                    dr[0] = strName ?? "";
                                    // A value with no '☂' makes [1] throw here; the catch then
                                    // leaves only the Name_Id row already added for this field.
                                    dr[1] = strValue.Split('☂')[1];
                                    dr[2] = "VarChar";
                                    dtTable.Rows.Add(dr);
                                }
                                else
                                {
                                    dr = dtTable.NewRow();
                                    dr[0] = strName + "_Id";
                                    dr[1] = strValue.Split('☂')[0];
                                    dr[2] = "VarChar";
                                    dtTable.Rows.Add(dr);

                                    //赋值兼容 不影响程序
                                    dr = dtTable.NewRow();
                                    dr[0] = strName ?? "";
                                    dr[1] = strValue.Split('☂')[1];
                                    dr[2] = "VarChar";
                                    dtTable.Rows.Add(dr);
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // With nothing posted, defaults come from the second Content pair
                            // split on '|', in the opposite order: [0] goes to Name and [1] to
                            // Name_Id, so "b=Red|3" gives Name "Red" and Name_Id "3".
                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = strContent.Split(',')[1].Split('=')[1].Split('|')[0];
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);

                            //赋值兼容 不影响程序
                            dr = dtTable.NewRow();
                            dr[0] = strName +"_Id";
                            dr[1] = strContent.Split(',')[1].Split('=')[1].Split('|')[1];
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);
                        }
                        break;
                    #endregion
                    case "table":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]);
                                // The third Content pair's value "3" reads the id from a separate
                                // posted field with an "_Id" suffix and stores the raw post, not
                                // the encoded strValue, as Name.
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] == "3")
                                {
                                    dr = dtTable.NewRow();
                                    dr[0] = strName + "_Id";
                                    dr[1] = Request.Form[B_FieldStyle.Prefix + strName + "_Id"];
                                    dr[2] = "Integer";
                                    dtTable.Rows.Add(dr);

                                    dr = dtTable.NewRow();
                                    dr[0] = strName ?? "";
                                    dr[1] = Request.Form[B_FieldStyle.Prefix + strName];
                                    dr[2] = "VarChar";
                                    dtTable.Rows.Add(dr);
                                    // continue moves straight to the next field; nothing follows
                                    // the switch inside the loop, so it acts like break.
                                    continue;
                                }
                                else
                                {
                                    //之前版本的下拉菜单数据不会在显示菜单的时候对内容进行绑定的所以保存在数据库单字段中的数据形式为text☂value
                                    dr = dtTable.NewRow();
                                    dr[0] = strName + "_Id";
                                    // Otherwise the encoded post is split on '☂' as for radio,
                                    // with Name_Id typed Integer; a value without '☂' leaves only
                                    // the Name_Id row.
                                    dr[1] = strValue.Split('☂')[0];
                                    dr[2] = "Integer";
                                    dtTable.Rows.Add(dr);
                                    //赋值兼容 不影响程序
                                    dr = dtTable.NewRow();
                                    dr[0] = strName ?? "";
                                    dr[1] = strValue.Split('☂')[1];
                                    dr[2] = "VarChar";
                                    dtTable.Rows.Add(dr);

                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // With nothing posted, this uses the same '|' default as radio, but
                            // Name_Id is typed Integer here.
                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = strContent.Split(',')[1].Split('=')[1].Split('|')[0];
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = strContent.Split(',')[1].Split('=')[1].Split('|')[1];
                            dr[2] = "Integer";
                            dtTable.Rows.Add(dr);
                        }
                        break;
                    #endregion
                    case "listbox":
                        #region
                        // The second Content pair's value "3" stores the posted id list and the
                        // posted text unchanged, each as LongVarChar, with no empty check, so a
                        // missing key stores a null value.
                        if (dtField.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1] == "3")
                        {
                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = Request.Form[B_FieldStyle.Prefix + strName + "_Id"];
                            dr[2] = "LongVarChar";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = Request.Form[B_FieldStyle.Prefix + strName];
                            dr[2] = "LongVarChar";
                            dtTable.Rows.Add(dr);

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                            {
                                try
                                {
                                    strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                }
                                catch
                                {
                                }
                            }
                            // Otherwise the post is a comma list of items joined by '☂'. Text
                            // gathers the parts before '☂' with commas at both ends, and Ids
                            // gathers the parts after, with the trailing comma cut: "A☂1,B☂2"
                            // gives Text ",A,B," and Ids "1,2".
                            string Ids = string.Empty;
                            string Text = ",";
                            // With nothing posted, Text stays "," and Ids stays empty. An item
                            // without '☂' makes [1] throw, and no catch surrounds this loop.
                            if (strValue.Length > 0)
                            {
                                string[] ss = strValue.Split(',');
                                for (int n = 0; n < ss.Length; n++)
                                {
                                    Text = Text + ss[n].Split('☂')[0] + ",";
                                    Ids = Ids + ss[n].Split('☂')[1] + ",";
                                }
                                if (Ids.EndsWith(",")) Ids = Ids.Substring(0, Ids.Length - 1);
                            }

                            // Text goes to Name_Id and Ids to Name, both typed LongVarChar.
                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = Text;
                            dr[2] = "LongVarChar";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = Ids;
                            dr[2] = "LongVarChar";
                            dtTable.Rows.Add(dr);
                        }
                        break;
                    #endregion
                    case "date":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // An empty post stores the server's current time, formatted by
                            // DateTime.ToString in the current culture.
                            strValue = DateTime.Now.ToString();
                        }
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        // The first Content pair's value "datetime", in any letter case, types the
                        // row as Date; any other value stores it as VarChar text.
                        if (strContent.Split(',')[0].Split('=')[1].ToLower() == "datetime")
                            dr[2] = "Date";
                        else
                            dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "color":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // An empty post falls back to the value of the first Content pair.
                            strValue = strContent.Split(',')[0].Split('=')[1];
                        }
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "radom":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // The lowercased first Content pair's value picks the generator: "1"
                            // uses Function.GetFileName, "2" a new GUID string, and "3"
                            // GetRandomFieldRest on this table and column; any other value leaves
                            // strValue empty.
                            switch (dtField.Rows[i]["Content"].ToString().ToLower().Split(',')[0].Split('=')[1])
                            {
                                case "1":
                                    strValue = Function.GetFileName();
                                    break;
                                case "2":
                                    strValue = Guid.NewGuid().ToString();
                                    break;
                                case "3":
                                    // The second Content pair holds the range as "min~max", so
                                    // "r=100~999" passes 100 and 999; int.Parse here sits outside
                                    // any try and throws if either bound is not a number.
                                    strValue = bllModel.GetRandomFieldRest(modelInfoModel.TableName, strName, "0",
                                        int.Parse(dtField.Rows[i]["Content"].ToString().ToLower().Split(',')[1].Split('=')[1].Split('~')[0]),
                                        int.Parse(dtField.Rows[i]["Content"].ToString().ToLower().Split(',')[1].Split('=')[1].Split('~')[1]));
                                    break;

                            }
                        }
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "pic":
                        #region
                        // The mode comes from the seventh Content pair and stays 1 when that pair
                        // is missing or not an integer; modes other than 1 and 2 store an empty
                        // value.
                        int inttype = 1;
                        try
                        {
                            inttype = int.Parse(dtField.Rows[i]["Content"].ToString().Split(',')[6].Split('=')[1]);
                        }
                        catch { }
                        switch(inttype)
                        {
                            case 1: //普通模式
                                // Mode 1 stores the encoded posted text, which is the path held in
                                // the picture box rather than an uploaded file.
                                if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                                {
                                    try
                                    {
                                        strValue = Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]);   //图片上传只能上传到图片框当中的LocalPath里面
                                    }
                                    catch
                                    {
                                    }
                                }
                                break;
                            case 2: //支持缩略图
                                // Mode 2 uploads the posted file with this field's FieldId and the
                                // FilePicPath form value and stores UploadJianJiePic's result; an
                                // empty file name leaves strValue empty.
                                if (Request.Files[B_FieldStyle.Prefix + strName].FileName.Length > 0)
                                    strValue = bllUploadPic.UploadJianJiePic(Request.Files[B_FieldStyle.Prefix + strName],
                                    int.Parse(dtField.Rows[i]["FieldId"].ToString()), strFilePicPath);
                                break;
                        }
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "image":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                // Unlike text, encoding comes first and GetContent then runs on
                                // the encoded text; an exception resets strValue to empty.
                                strValue = GetContent(Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]), IsFilterWord, IsInsideLink);
                            }
                            catch
                            {
                                strValue = string.Empty;
                            }
                        }
                        else
                            strValue = "";
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "bit":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]);
                            }
                            catch
                            {
                            }
                        }
                        // Only "true" or "on", in any letter case, count as checked; browsers post
                        // "on" for a checked box without a value attribute, and an unchecked box
                        // posts nothing, so it stores "False".
                        if (strValue.ToLower() == "true" || strValue.ToLower() == "on")
                            strValue = "True";
                        else
                            strValue = "False";
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "Boolean";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "querystring":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + strName], IsFilterWord, IsInsideLink));
                            }
                            catch
                            {
                            }
                        }
                        // An empty value or the text "null" in any case falls back by the second
                        // Content pair's value: "Integer" gives "0", anything else an empty
                        // string.
                        if (strValue.ToLower() == "null" || strValue == "")
                        {
                            if (strContent.Split(',')[1].Split('=')[1] == "Integer")
                                strValue = "0";
                            else
                                strValue = string.Empty;
                        }
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        // That same pair value becomes the row's type tag, so Content
                        // "a=x,t=Integer" stores the value typed Integer.
                        dr[2] = strContent.Split(',')[1].Split('=')[1];
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "erlink":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                // The post is the first-level id, stored as "0" when CheckNumber
                                // rejects it. The fourth Content pair picks its display name: "1"
                                // looks up a column and stores CnName, otherwise a dictionary
                                // entry's Text, and an unknown id stores an empty name.
                                strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                if (!Function.CheckNumber(strValue))
                                    strValue = "0";
                                dr = dtTable.NewRow();
                                dr[0] = strName + "_Id";
                                dr[1] = strValue;
                                dr[2] = "Integer";
                                dtTable.Rows.Add(dr);
                                dr = dtTable.NewRow();
                                dr[0] = strName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(strValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                } 
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(strValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dtTable.Rows.Add(dr);

                                // strName switches to the second-level field named by the third
                                // Content pair's value, so the next two rows use that name and its
                                // own posted value; the loop resets strName for the next field.
                                strName = strContent.Split(',')[2].Split('=')[1];
                                strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                if (!Function.CheckNumber(strValue))
                                    strValue = "0";
                                dr = dtTable.NewRow();
                                dr[0] = strName + "_Id";
                                dr[1] = strValue;
                                dr[2] = "Integer";
                                dtTable.Rows.Add(dr);

                                modelColumn = bllColumn.GetModel(int.Parse(strValue));
                                dr = dtTable.NewRow();
                                dr[0] = strName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(strValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(strValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dtTable.Rows.Add(dr);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // With nothing posted for the first level, both levels get id 0 and an
                            // empty name; the second level's name still comes from the third
                            // Content pair.
                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);

                            strName = strContent.Split(',')[2].Split('=')[1];
                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);
                        }
                        break;
                    #endregion
                    case "sanlink":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                // Three levels follow the erlink pattern: this field, then the
                                // fields named by the third and fifth Content pairs, with the
                                // sixth pair's value "1" choosing column names and any other value
                                // dictionary names for all three.
                                strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                if (!Function.CheckNumber(strValue))
                                    strValue = "0";
                                dr = dtTable.NewRow();
                                dr[0] = strName + "_Id";
                                dr[1] = strValue;
                                dr[2] = "Integer";
                                dtTable.Rows.Add(dr);
                                dr = dtTable.NewRow();
                                dr[0] = strName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(strValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(strValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dtTable.Rows.Add(dr);

                                strName = strContent.Split(',')[2].Split('=')[1];
                                strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                if (!Function.CheckNumber(strValue))
                                    strValue = "0";
                                dr = dtTable.NewRow();
                                dr[0] = strName + "_Id";
                                dr[1] = strValue;
                                dr[2] = "Integer";
                                dtTable.Rows.Add(dr);
                                dr = dtTable.NewRow();
                                dr[0] = strName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(strValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(strValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dtTable.Rows.Add(dr);

                                // Third level: strName switches again, now to the field named by
                                // the fifth Content pair, and reads that field's own post.
                                strName = strContent.Split(',')[4].Split('=')[1];
                                strValue = Request.Form[B_FieldStyle.Prefix + strName];
                                if (!Function.CheckNumber(strValue))
                                    strValue = "0";
                                dr = dtTable.NewRow();
                                dr[0] = strName + "_Id";
                                dr[1] = strValue;
                                dr[2] = "Integer";
                                dtTable.Rows.Add(dr);
                                dr = dtTable.NewRow();
                                dr[0] = strName ?? "";
                                if (dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    modelColumn = bllColumn.GetModel(int.Parse(strValue));
                                    if (modelColumn == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelColumn.CnName;
                                }
                                else
                                {
                                    modelDictionary = bllDictionary.GetModel(int.Parse(strValue));
                                    if (modelDictionary == null)
                                        dr[1] = string.Empty;
                                    else
                                        dr[1] = modelDictionary.Text;
                                }
                                dr[2] = "VarChar";
                                dtTable.Rows.Add(dr);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // With nothing posted for the first level, all three levels get id 0
                            // and an empty name, six rows in all.
                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);

                            strName = strContent.Split(',')[2].Split('=')[1];
                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);

                            strName = strContent.Split(',')[4].Split('=')[1];
                            dr = dtTable.NewRow();
                            dr[0] = strName + "_Id";
                            dr[1] = "0";
                            dr[2] = "Integer";
                            dtTable.Rows.Add(dr);

                            dr = dtTable.NewRow();
                            dr[0] = strName ?? "";
                            dr[1] = string.Empty;
                            dr[2] = "VarChar";
                            dtTable.Rows.Add(dr);
                        }
                        break;
                    #endregion
                    case "file":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                strValue = Function.Encode(Request.Form[B_FieldStyle.Prefix + strName]);
                            }
                            catch
                            {
                            }
                        }
                        else
                            strValue = string.Empty;
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        // Each file field also gets a Name_Click row, set to "0" for the new
                        // record and typed VarChar.
                        dr = dtTable.NewRow();
                        dr[0] = strName + "_Click";
                        dr[1] = "0";
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "int":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                // The value is filtered, linked and encoded but never parsed as a
                                // number; an empty post or an exception stores "0".
                                strValue = Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + strName], IsFilterWord, IsInsideLink));
                            }
                            catch
                            {
                                strValue = "0";
                            }
                        }
                        else
                            strValue = "0";
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "Integer";
                        dtTable.Rows.Add(dr);
                        break;
                    #endregion
                    case "decimal":
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                // Same handling as int, with the row typed Decimal.
                                strValue = Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + strName], IsFilterWord, IsInsideLink));
                            }
                            catch
                            {
                                strValue = "0";
                            }
                        }
                        else
                            strValue = "0";
                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "Decimal";
                        dtTable.Rows.Add(dr);
                        break;
                        #endregion
                    default:
                        #region
                        if (!string.IsNullOrEmpty(Request.Form[B_FieldStyle.Prefix + strName]))
                        {
                            try
                            {
                                // Any unlisted type is filtered, linked and encoded like text,
                                // with an empty post or an exception storing an empty string.
                                strValue = Function.Encode(GetContent(Request.Form[B_FieldStyle.Prefix + strName], IsFilterWord, IsInsideLink));
                            }
                            catch
                            {
                                strValue = "";
                            }
                        }
                        else
                            strValue = "";

                        dr = dtTable.NewRow();
                        dr[0] = strName ?? "";
                        dr[1] = strValue;
                        dr[2] = "VarChar";
                        dtTable.Rows.Add(dr);

                        break;
                        #endregion
                }
            }
        }
        #endregion

        // The whole row table is inserted into the model's table in one call; the id it returns is
        // kept in Id.
        Id = bllModel.AddInfoModel(modelInfoModel.TableName, dtTable);
        //操作表的名称   操作的类型  操作表记录的Id(获取最后一个添加的InfoId  1：添加   2：修改   3：删除  ,操作表记录的ID)
        bllInfoModel.ContributeHortation(modelInfoModel.TableName, 0, Id);
        // Shows a success alert and sends the browser back to the referring page's full URL.
        Function.AlertJsSkip("成功添加信息", Request.UrlReferrer.AbsoluteUri);
    }

    /// <summary>
    /// 内容判断是否进行 内容过滤 和 内链添加
    /// </summary>
    /// <param name="str"></param>
    /// <param name="IsFilterWord"></param>
    /// <param name="IsInsideLink"></param>
    /// <returns></returns>
    public string GetContent(string str, Boolean IsFilterWord, Boolean IsInsideLink)
    {
        // Word filtering runs before inside links, so links are added to already filtered text;
        // with both flags false the input comes back unchanged.
        if (IsFilterWord)
            str = bllFilterWord.GetFilterContent(str);
        if (IsInsideLink)
            str = bllInsideLink.GetLinkContent(str);
        return str;
    }
    /// <summary>
    /// 判断字段的合法性取出非空字段
    /// </summary>
    private void GetIsOk()
    {
        // Checks fields in definition order and reports each failure through Function.UserMsg;
        // required checks apply only where IsNotNull reads "true", while the pattern check applies
        // to every field with a RegexId.
        if (dtField.Rows.Count > 0)
        {
            for (int i = 0; i < dtField.Rows.Count; i++)
            {
                if (dtField.Rows[i]["IsNotNull"].ToString().ToLower() == "true")
                {
                    switch (dtField.Rows[i]["FieldData"].ToString().ToLower())
                    {
                        // Required text must be posted non-empty; when the fourth Content pair's
                        // value is "1", ExistsField also looks for the posted value among existing
                        // rows of the table.
                        case "text":        //判断是否存在数据
                            if (Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == ""
                                || Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == null)
                                Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能够为空</li>" +
                                             "<li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
                            if (dtField.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1].Equals("1"))   //判断数据库重复
                            {
                                if (bllModel.ExistsField(modelInfoModel.TableName, dtField.Rows[i]["Name"].ToString(),
                                Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()], "0"))
                                {
                                    Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能重复！</li>" +
                                                        "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                                }
                            }
                            break;
                        case "pic":
                            // Uses the same mode parse as Page_Load; only mode 2 is checked, by
                            // the uploaded file's name, so a required mode 1 picture passes this
                            // switch without any check.
                            int inttype = 1;
                            try
                            {
                                inttype = int.Parse(dtField.Rows[i]["Content"].ToString().Split(',')[6].Split('=')[1]);
                            }
                            catch { }
                            switch (inttype)
                            {
                                case 2:
                                    if(Request.Files[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()].FileName.Length == 0)
                                        Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能够为空</li>" +
                                                 "<li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
                                    break;
                            }
                            break;
                        default:
                            // Every other required type fails when its form key is missing or
                            // empty.
                            if (Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == ""
                                || Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()] == null)
                                Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "不能够为空</li>" +
                                             "<li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
                            break;
                    }
                }

                // Runs for required and optional fields alike. A null pattern Value becomes "",
                // which matches any input, and Regex.IsMatch throws ArgumentNullException when the
                // form key is absent.
                if (dtField.Rows[i]["RegexId"].ToString() != "0")
                {
                    // int.Parse throws here if RegexId holds text that is not a number.
                    modelRegex = bllRegex.GetModel(int.Parse(dtField.Rows[i]["RegexId"].ToString()));
                    if (!System.Text.RegularExpressions.Regex.IsMatch(Request.Form[B_FieldStyle.Prefix + dtField.Rows[i]["Name"].ToString()], modelRegex.Value ?? ""))
                        Function.UserMsg(0, "<li>" + dtField.Rows[i]["Alias"].ToString() + "输入错误</li>" +
                                        "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
    }
}

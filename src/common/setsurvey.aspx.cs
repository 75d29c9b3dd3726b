/*
 * Records one submission of a survey form. Page_Load loads the survey named by the Id query value
 * and calls GetIsOk for the captcha, status, time-window and vote-limit checks. It then turns each
 * survey item's posted answer into rows of a table that lists column name, value and SQL type.
 * Submitter, IP and time rows are added last. The table is inserted into the survey's own
 * "D_Survey_U_" + EnName table, a vote log is written, and the visitor gets the response chosen by
 * the survey's Skip mode. GetIsOk depends on modelSurvey and Prefix being set by Page_Load first.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using D.Common;
using D.Model;
using D.BLL;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL.Survey;
using D.Model.Survey;

public partial class common_setsurvey : System.Web.UI.Page
{
    private B_Survey bllSurvey = new B_Survey();
    private M_Survey modelSurvey = new M_Survey();
    private B_Survey_Item bllSurveyItem = new B_Survey_Item();
    private M_Survey_Item modelSurveyItem = new M_Survey_Item();
    private B_Survey_ItemTitle bllSurveyItemTitle = new B_Survey_ItemTitle();
    private M_Survey_ItemTitle modelSurveyItemIitle = new M_Survey_ItemTitle();
    private B_Model bllModel = new B_Model();
    /// <summary>
    /// Form-field prefix. Every answer is read as Request.Form[Prefix + "Survey_" + itemId].
    /// </summary>
    private string Prefix = string.Empty;
    private B_VoteLimit bllVoteLimit = new B_VoteLimit();
    /// <summary>
    /// Holds the survey id from the query string until the insert, then holds the value returned by
    /// AddInfoModel.
    /// </summary>
    private int Id = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        // Must be set before GetIsOk, which reads the posted Prefix + "VerCode" field.
        Prefix = bllSurvey.Prefix;
        modelSurvey = bllSurvey.GetModel(Id);
        if (modelSurvey != null)
        {
            // The checks run before any row is built or inserted.
            GetIsOk();
            string FieldName = string.Empty;
            string FieldValue = string.Empty;
            // Each row describes one target column: FieldName is the column, FieldValue is its
            // value as text, and FieldData is the SQL type name used for it.
            DataTable dtAdd = new DataTable();
            dtAdd.Columns.Add(new DataColumn("FieldName", typeof(string)));
            dtAdd.Columns.Add(new DataColumn("FieldValue", typeof(string)));
            dtAdd.Columns.Add(new DataColumn("FieldData", typeof(string)));

            DataRow InRow = null;
            DataTable dt = bllSurveyItem.GetList(Id);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // For example, item Id 12 maps to column "Survey_12" and to the posted field
                // Prefix + "Survey_12".
                FieldName = "Survey_" + dt.Rows[i]["Id"].ToString();
                switch (dt.Rows[i]["Class"].ToString().ToLower())
                {
                    // Free-text items add no columns in this loop.
                    case "input":
                        continue;
                    // A radio item yields three rows: "_Id" (int) holds the chosen option id, the
                    // base column holds that option's title, and "_Other" holds the free-text
                    // extra answer.
                    case "radio":
                        if (!string.IsNullOrEmpty(Request.Form[Prefix + FieldName]))
                        {
                            try
                            {
                                // For example, posting "7" for item 12 gives Survey_12_Id = 7 and
                                // Survey_12 = the title of option 7, or empty if no such option
                                // exists. Survey_12_Other gets the posted "_other" field only when
                                // the item's Other column is "1".
                                FieldValue = Request.Form[Prefix + FieldName];
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Id";
                                InRow[1] = FieldValue;
                                InRow[2] = "int";
                                dtAdd.Rows.Add(InRow);
                                // A non-numeric posted value makes int.Parse throw here, and
                                // control moves to the catch.
                                modelSurveyItemIitle = bllSurveyItemTitle.GetModel(int.Parse(FieldValue));
                                //选项
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName;
                                if (modelSurveyItemIitle != null)
                                {
                                    InRow[1] = modelSurveyItemIitle.Title;
                                }
                                else
                                {
                                    InRow[1] = string.Empty;
                                }
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);
                                //选项他项
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Other";
                                if (dt.Rows[i]["Other"].ToString() == "1")
                                {
                                    InRow[1] = Request.Form[Prefix + FieldName + "_other"];
                                }
                                else
                                {
                                    InRow[1] = string.Empty;
                                }
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);
                            }
                            catch
                            {
                                // On failure, the catch adds the same three column names with -1
                                // and empty values.
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Id";
                                InRow[1] = "-1";
                                InRow[2] = "int";
                                dtAdd.Rows.Add(InRow);

                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName;
                                InRow[1] = string.Empty;
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);

                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Other";
                                InRow[1] = string.Empty;
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);
                            }
                        }
                        else
                        {
                            // An unanswered radio item still adds all three columns, with -1 as
                            // the id and empty texts.
                            InRow = dtAdd.NewRow();
                            InRow[0] = FieldName + "_Id";
                            InRow[1] = "-1";
                            InRow[2] = "int";
                            dtAdd.Rows.Add(InRow);

                            InRow = dtAdd.NewRow();
                            InRow[0] = FieldName;
                            InRow[1] = string.Empty;
                            InRow[2] = "nvarchar";
                            dtAdd.Rows.Add(InRow);

                            InRow = dtAdd.NewRow();
                            InRow[0] = FieldName + "_Other";
                            InRow[1] = string.Empty;
                            InRow[2] = "nvarchar";
                            dtAdd.Rows.Add(InRow);
                        }
                        continue;
                    // A list box posts its selected option ids as one comma-separated string.
                    case "listbox":
                        if (!string.IsNullOrEmpty(Request.Form[Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = Request.Form[Prefix + FieldName];

                                //选项ID
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Id";
                                // For example, "3,5" is stored as "|3|5|", so every id is
                                // delimited on both sides. The column is typed nvarchar rather
                                // than int.
                                InRow[1] = "|" + FieldValue.Replace(",", "|") + "|";
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);

                                //选项
                                string BigStr = string.Empty;
                                // Titles are joined with commas, and ids with no matching option
                                // are skipped. For example, "3,5" where option 5 does not exist
                                // gives "Title3", with the trailing comma removed below.
                                if (FieldValue.Length > 0)
                                {
                                    string[] strarr= FieldValue.Split(',');
                                    for (int g = 0; g < strarr.Length; g++)
                                    {
                                        // A non-numeric id throws here, and control moves to the
                                        // catch below.
                                        modelSurveyItemIitle = bllSurveyItemTitle.GetModel(int.Parse(strarr[g]));
                                        if (modelSurveyItemIitle != null)
                                        {
                                            BigStr += modelSurveyItemIitle.Title + ",";
                                        }
                                    }
                                }
                                if (BigStr.EndsWith(","))
                                {
                                    BigStr = BigStr.Substring(0, BigStr.Length - 1);
                                }
                              
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName;
                                InRow[1] = BigStr;
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);

                                //选项他项
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Other";
                                if (dt.Rows[i]["Other"].ToString() == "1")
                                {
                                    InRow[1] = Request.Form[Prefix + FieldName + "_other"];
                                }
                                else
                                {
                                    InRow[1] = string.Empty;
                                }
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);
                            }
                            catch
                            {
                                // List box fallbacks use an empty id string rather than -1,
                                // because this column is nvarchar.
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Id";
                                InRow[1] = string.Empty;
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);

                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName;
                                InRow[1] = string.Empty;
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);

                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Other";
                                InRow[1] = string.Empty;
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);
                            }
                        }
                        else
                        {
                            // An unanswered list box still adds all three columns with empty
                            // values.
                            InRow = dtAdd.NewRow();
                            InRow[0] = FieldName + "_Id";
                            InRow[1] = string.Empty;
                            InRow[2] = "nvarchar";
                            dtAdd.Rows.Add(InRow);

                            InRow = dtAdd.NewRow();
                            InRow[0] = FieldName;
                            InRow[1] = string.Empty;
                            InRow[2] = "nvarchar";
                            dtAdd.Rows.Add(InRow);

                            InRow = dtAdd.NewRow();
                            InRow[0] = FieldName + "_Other";
                            InRow[1] = string.Empty;
                            InRow[2] = "nvarchar";
                            dtAdd.Rows.Add(InRow);

                        }
                        continue;
                    // A bit item yields an "_Id" row holding the posted value typed as bit, plus
                    // the base column holding a display text taken from BitText split on '|'.
                    case "bit":
                        if (!string.IsNullOrEmpty(Request.Form[Prefix + FieldName]))
                        {
                            try
                            {
                                FieldValue = Request.Form[Prefix + FieldName];
                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName + "_Id";
                                InRow[1] = FieldValue;
                                InRow[2] = "bit";
                                dtAdd.Rows.Add(InRow);

                                InRow = dtAdd.NewRow();
                                InRow[0] = FieldName;
                                // For example, with BitText "Yes|No", posting "true" in any letter
                                // case stores "Yes" and any other value stores "No". If BitText
                                // has no '|', a non-true value makes index 1 throw, and the catch
                                // moves on to the next item.
                                if (FieldValue.ToLower() == "true")
                                {
                                    InRow[1] = dt.Rows[i]["BitText"].ToString().Split('|')[0];
                                }
                                else
                                {
                                    InRow[1] = dt.Rows[i]["BitText"].ToString().Split('|')[1];
                                }
                                InRow[2] = "nvarchar";
                                dtAdd.Rows.Add(InRow);
                            }
                            catch
                            {
                                continue;
                            }
                        }
                        // Unlike radio and list box items, an unanswered bit item adds no rows.
                        continue;
                    default:
                        // Item classes not handled above contribute no columns.
                        continue;
                }
            }
            //提交人
            int UserId = 0;
            // UserId stays 0 without the user cookie. If the cookie is present but its UserId is
            // not an integer, the parse below throws outside any try.
            InRow = dtAdd.NewRow();
            InRow[0] = "UserId";
            if (Request.Cookies["ObriLinUser"] != null)
            {
                UserId = int.Parse(Request.Cookies["ObriLinUser"]["UserId"]);
            }
            InRow[1] = UserId;
            InRow[2] = "int";
            dtAdd.Rows.Add(InRow);

            InRow = dtAdd.NewRow();
            InRow[0] = "UserName";
            if (Request.Cookies["ObriLinUser"] != null)
            {
                // The cookie's NickName is decrypted first and then URL-decoded.
                InRow[1] = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["NickName"]));
            }
            else
            {
                InRow[1] = "";
            }
            InRow[2] = "nvarchar";
            dtAdd.Rows.Add(InRow);

            InRow = dtAdd.NewRow();
            InRow[0] = "Ip";
            InRow[1] = Function.GetIp();
            InRow[2] = "nvarchar";
            dtAdd.Rows.Add(InRow);

            InRow = dtAdd.NewRow();
            InRow[0] = "AddTime";
            // AddTime and UpdateTime are both the current server time, written in the current
            // culture's default format.
            InRow[1] = DateTime.Now.ToString();
            InRow[2] = "datetime";
            dtAdd.Rows.Add(InRow);

            InRow = dtAdd.NewRow();
            InRow[0] = "UpdateTime";
            InRow[1] = DateTime.Now.ToString();
            InRow[2] = "datetime";
            dtAdd.Rows.Add(InRow);

            //执行添加
            Id = bllModel.AddInfoModel("D_Survey_U_" + modelSurvey.EnName, dtAdd);
            // The log is given modelSurvey.Id because Id now holds the insert result, not the
            // survey id.
            bllVoteLimit.AddVoteLog(UserId, "D_Survey_U_" + modelSurvey.EnName, modelSurvey.Id, modelSurvey.EnName, Function.GetIp());
            //投票成功
            string SkipLang = modelSurvey.SkipLang;
            // "{Id}" is replaced in any letter case by the insert result. For example,
            // "/done.aspx?rid={id}" with result 42 becomes "/done.aspx?rid=42".
            string SkipUrl = Regex.Replace(modelSurvey.SkipUrl, "{Id}", Id.ToString(), RegexOptions.IgnoreCase);
            // Mode 1 shows a message page with links, 2 alerts and then goes back to the referrer,
            // 3 alerts and then goes to SkipUrl, and 4 redirects to SkipUrl without a message. Any
            // other value writes nothing here.
            switch (modelSurvey.Skip)
            {
                case 1:
                    // Without a referrer, the back link points to the application root followed by
                    // "/".
                    Function.UserMsg(1, "<li>" + SkipLang + "</li><li><a href='" + HttpUtility.HtmlAttributeEncode(Request.UrlReferrer != null ? Request.UrlReferrer.AbsoluteUri : Param.ApplicationRootPath + "/") + "'>返回提交页面</a> <a href='" + Param.ApplicationRootPath + "'>首页</a> <a href='" + Param.ApplicationRootPath + "/user/Main.aspx'>用户中心</a></li>");
                    break;
                case 2:
                    Function.AlertJsSkip(SkipLang, Request.UrlReferrer != null ? Request.UrlReferrer.AbsoluteUri : Param.ApplicationRootPath + "/");
                    break;
                case 3:
                    Function.AlertJsSkip(SkipLang, SkipUrl);
                    break;
                case 4:
                    Response.Redirect(SkipUrl);
                    break;
            }
        }
        else
        {
            // Reached when no survey matches Id, including Id 0 from a missing or invalid query
            // value.
            Function.UserMsg(0, "<li>参数错误</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        }
    }
    /// <summary>
    /// Checks in order: captcha when IsValidate is set, survey status, the start and end time
    /// window, and then the vote limit. Each failing check calls Function.UserMsg with code 0. Only
    /// the vote-limit refusal returns explicitly.
    /// </summary>
    private void GetIsOk()
    {
        if (modelSurvey.IsValidate)
        {
            // Session["CheckCode"] holds the expected code in encrypted form.
            if (Session["CheckCode"] == null)
            {
                Function.UserMsg(0, "<li>验证码失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            }
            //验证是否为空
            if (Request.Form[B_FieldStyle.Prefix + "VerCode"].Length == 0)
            {
                Function.UserMsg(0, "<li>请输入认证码</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            }
            //判断是否一致
            if (Session["CheckCode"].ToString() != Function.Encrypt(Request.Form[Prefix + "VerCode"].ToLower(), 0))
            {
                // The posted code is lower-cased before Function.Encrypt(..., 0), so CheckCode
                // must hold the encrypted lower-case form for the two to match.
                Function.UserMsg(0, "<li>验证码错误</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            }
        }
        if (!modelSurvey.IsStatus)
        {
            Function.UserMsg(0, "<li>该调查已经停止！</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        }
        // When the time limit is on, submissions are refused before StartTime and after EndTime,
        // both compared with the server's local time.
        if (modelSurvey.IsUnlockTime)
        {
            if (modelSurvey.StartTime > DateTime.Now)
            {
                Function.UserMsg(0, "<li>" + modelSurvey.Name + "启用了时间限制，目前还不能够提交信息</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
            }
            if (modelSurvey.EndTime < DateTime.Now)
            {
                Function.UserMsg(0, "<li>" + modelSurvey.Name + "启用了时间限制，目前已经过期</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
            }
        }
        //权限检测 投票限制检测
        if (modelSurvey.VoteLimitId != 0)
        {
            // GetVotePower returns "cbj" (compared in any letter case) when voting is allowed. Any
            // other string is shown as the reason for refusal.
            string VoteLimitMsg = bllVoteLimit.GetVotePower(modelSurvey.VoteLimitId);
            if (VoteLimitMsg.ToLower() != "cbj")
            {
                Function.UserMsg(0, "<li>" + VoteLimitMsg + "</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
                return;
            }
            else
            {
                //判断是否已经投票过
                if (bllVoteLimit.GetUserIsVote("D_Survey_U_" + modelSurvey.EnName, Id, modelSurvey.EnName, modelSurvey.VoteLimitId))
                {
                    // GetUserIsVote above receives Id while it still holds the survey id, because
                    // GetIsOk runs before the insert reuses Id.
                    Function.UserMsg(0, "<li>您已经提交过调查</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
                }
            }
        }
    }
}

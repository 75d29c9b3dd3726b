/*
 * Renders a row of grouped vote ("dig") widgets for one record of a content model. Page_Load reads
 * ModelId, Id and fieldName from the query string, then finds the model's table and the record.
 * From that table's dig fields it takes those whose settings place them in the group named by
 * fieldName. A first pass totals the group's counts. A second pass fills each field's HTML
 * template with its count, a SetGroupDig call and its share of the total, and writes the cells
 * into Literal1 as one table row.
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
using AjaxPro;
using D.Common;

public partial class common_DigGroup : System.Web.UI.Page
{
    /// <summary>
    /// Query-string values: each stays 0 or empty when its parameter is missing, and the int fields
    /// also stay 0 when the value doesn't parse.
    /// </summary>
    protected int ModelId;
    protected int Id;
    protected string fieldName = string.Empty;

    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.Model.M_Field modelField = new D.Model.M_Field();

    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    /// <summary>
    /// Record selected by Id from the model's table; its columns named after the dig fields hold
    /// the current counts.
    /// </summary>
    DataRow drInfo;

    D.BLL.B_VoteLimit bllVoteLimit = new D.BLL.B_VoteLimit();
    D.Model.M_VoteLimit modelVoteLimit = new D.Model.M_VoteLimit();

    protected void Page_Load(object sender, EventArgs e)
    {
        //获得参数
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // A failed parse is swallowed, leaving ModelId at 0, so the model lookup below
                // runs with 0.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { } 
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["fieldName"]))
        {
            try
            {
                fieldName = Request.QueryString["fieldName"];
            }
            catch { }
        }

        // Stops browsers and proxies from storing the page, so each load shows current counts and
        // vote state.
        Response.Cache.SetNoStore();

        // Nothing is rendered unless both the model and the record exist, but the Ajax
        // registration at the end still runs.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel != null)
        {
            string tableName = modelInfoModel.TableName;
            drInfo = bllInfo.GetInfo(tableName, "Id", Id);
            string tempHtml = string.Empty;
            if (drInfo != null)
            {
                DataTable dtField = bllField.GetUseDig(tableName);
                if (dtField.Rows.Count > 0)
                {
                    #region 取一条记录，并由此通过计算获取百分比
                    int National = 0;
                    StringBuilder sbTableHead = new StringBuilder();
                    sbTableHead.AppendLine("<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" align=\"center\">");
                    sbTableHead.AppendLine("<tr>");
                    decimal allNum = 0;
                    for (int i = 0; i < dtField.Rows.Count; i++)
                    {
                        // Content holds comma-separated key=value pairs read by position: part 5
                        // is the group flag and part 6 the group name. Part 0 is parsed as an int,
                        // parts 1 and 2 are URL-encoded templates, part 3 goes to SetGroupDig and
                        // part 4 decides whether counts are shown. Fewer than seven parts, or a
                        // part without '=', throws.
                        string isUseGroup = dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1];
                        if (isUseGroup == "1")
                        {
                            string GroupName = dtField.Rows[i]["Content"].ToString().Split(',')[6].Split('=')[1];
                            // Group names match fieldName case-insensitively.
                            if (GroupName.ToLower() == fieldName.ToLower())
                            {
                                // The total must be complete before any cell is built, because
                                // each percentage divides by it; for example, counts 30 and 10
                                // give an allNum of 40.
                                allNum = allNum + decimal.Parse(drInfo[dtField.Rows[i]["Name"].ToString()].ToString());
                            }
                        }
                    }

                    for (int i = 0; i < dtField.Rows.Count; i++)
                    {
                        string isUseGroup = dtField.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1];
                        if (isUseGroup == "1")
                        {
                            string GroupName = dtField.Rows[i]["Content"].ToString().Split(',')[6].Split('=')[1];
                            if (GroupName.ToLower() == fieldName.ToLower())
                            {
                                // Parsed from part 0 and passed to the vote check; a non-numeric
                                // value throws here.
                                National = int.Parse(dtField.Rows[i]["Content"].ToString().Split(',')[0].Split('=')[1]);
                                //查询表里是否已经评论。有就不要显示
                                if (!bllVoteLimit.GetUserIsVote(tableName, Id, fieldName, National))
                                {
                                    tempHtml = Function.UrlDecode(dtField.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1]);
                                    //替换{DigNum}
                                    string DigHtml = string.Empty;
                                    // When part 4 is anything other than "1", the span shows 0
                                    // instead of the stored count.
                                    if (dtField.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] != "1")
                                    {
                                        // The span id combines model id, record id and field name,
                                        // which ties the element to this one field of this record.
                                        DigHtml = "<span id=\"ObriLin_DigGroup_" + modelInfoModel.ModelId + "_" + Id + "_" + dtField.Rows[i]["Name"].ToString() + "\">0</span>";
                                        // The replacement is case-insensitive and affects every
                                        // {DigNum} in the template.
                                        tempHtml = System.Text.RegularExpressions.Regex.Replace(tempHtml, "{DigNum}", DigHtml, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                    }
                                    else
                                    {
                                        DigHtml = "<span id=\"ObriLin_DigGroup_" + modelInfoModel.ModelId + "_" + Id + "_" + dtField.Rows[i]["Name"].ToString() + "\">" + drInfo[dtField.Rows[i]["Name"].ToString()].ToString() + "</span>";
                                        tempHtml = System.Text.RegularExpressions.Regex.Replace(tempHtml, "{DigNum}", DigHtml, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                    }
                                    //替换{SetDig}
                                    string DigString = "SetGroupDig('" + modelInfoModel.ModelId + "','" + Id + "','" + dtField.Rows[i]["Name"].ToString() + "','" + fieldName + "','" + dtField.Rows[i]["Content"].ToString().Split(',')[3].Split('=')[1] + "','" + D.Common.Param.ApplicationRootPath + "')";
                                    // Each {SetDig} becomes a SetGroupDig call with model id,
                                    // record id, field name, group name, the part 3 value and the
                                    // application root path, quoted as JavaScript string
                                    // arguments.
                                    tempHtml = System.Text.RegularExpressions.Regex.Replace(tempHtml, "{SetDig}", DigString, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                }
                                else
                                {
                                    //已经评论过，直接显示
                                    tempHtml = Function.UrlDecode(dtField.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1]);   //读已经评论完的模板
                                    // The already-voted branch shows the stored count as plain
                                    // text, with no span and no SetGroupDig call.
                                    tempHtml = System.Text.RegularExpressions.Regex.Replace(tempHtml, "{DigNum}", drInfo[dtField.Rows[i]["Name"].ToString()].ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);    //替换{DigNum}
                                }
                                //替换百分比{Pre}
                                if (allNum == 0)
                                {
                                    // An empty or all-zero group shows 0 instead of dividing by
                                    // zero.
                                    tempHtml = System.Text.RegularExpressions.Regex.Replace(tempHtml, "{Pre}", "0", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                }
                                else
                                {
                                    // The percentage is count*100/allNum rounded to a whole number
                                    // by Decimal.Round, which rounds halves to even: 30 of 40
                                    // gives 75, and 1 of 8 gives 12.5, which becomes 12.
                                    tempHtml = System.Text.RegularExpressions.Regex.Replace(tempHtml, "{Pre}", Decimal.Round(decimal.Parse(drInfo[dtField.Rows[i]["Name"].ToString()].ToString()) * 100 / allNum).ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                }

                                // Each matching field adds one cell, so group members appear side
                                // by side in the order of dtField's rows.
                                sbTableHead.AppendLine("<td>" + tempHtml + "</td>");
                            }
                        }
                    }
                    #endregion

                    sbTableHead.AppendLine("</tr>");
                    sbTableHead.Append("</table>");
                    Literal1.Text = sbTableHead.ToString();
                }
            }
        }
        //注册Ajax
        Utility.RegisterTypeForAjax(typeof(D.BLL.B_Dig));
    }

}

/*
 * Scores a submitted exam paper and saves it as a result record for the logged-in user. On first
 * load, Page_Load reads the paper id from the query string and calls GetIsOk. It then walks the
 * paper's item rows, reading each question's answer from the posted form, and builds two strings:
 * a question layout and an answer list. The answer list goes through the exam paper scoring calls,
 * is stored with the user and paper details, and a message links back using GetReturnUrl.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Text.RegularExpressions;
using D.Exam.BLL;
using D.Exam.Model;
using D.Common;
using D.BLL;
using D.Model;


public partial class common_examform : System.Web.UI.Page
{
    /// <summary>
    /// Stays 0 when the ItemId query value is missing or not an integer, because the parse error is
    /// swallowed.
    /// </summary>
    int ItemId;
    B_PaperItem bllPaperItem = new B_PaperItem();

    B_Result bllResult = new B_Result();
    M_Result modelResult = new M_Result();

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    B_ExamPaper bllExamPaper = new B_ExamPaper();
    M_ExamPaper modelExamPaper = new M_ExamPaper();

    B_Theme bllTheme = new B_Theme();
    M_Theme modelTheme = new M_Theme();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
            {
                try
                {
                    ItemId = int.Parse(Request.QueryString["ItemId"]);
                }
                catch { }
            }
            // Only shows a login prompt when the user is not logged in. Nothing here returns
            // early, so the code below still runs.
            GetIsOk();

            //以下是生成存入数据库的字符串

            modelUser = bllUser.GetLoginModel();

            modelExamPaper = bllExamPaper.GetModel(ItemId);
            modelResult.UserId = modelUser.UserId;
            modelResult.UserName = modelUser.UserName;
            modelResult.ItemId = ItemId;
            modelResult.ItemName = modelExamPaper.Name;

            string postback = string.Empty;
            string id = string.Empty;
            DataTable dt = bllPaperItem.GetExamPaperItemList(ItemId);
            StringBuilder ResultValue = new StringBuilder();//结果表
            StringBuilder Theme = new StringBuilder();//题型
            // Each row adds "id=q1,q2;" to Theme and "id@q1=answer&q2=answer;" to ResultValue. For
            // example, row 7 with HandTheme "3,4", type 1 and answers A and B gives "7=3,4" and
            // "7@3=A&4=B".
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                id = dt.Rows[i]["Id"].ToString();
                string[] subject = dt.Rows[i]["HandTheme"].ToString().Split(',');
                Theme.Append(id + "=");
                ResultValue.Append(id + "@");
                // Throws if ThemeType is not an integer. Any type other than 1 to 5 adds no
                // questions, so that row's segments end in "=" and "@".
                switch (int.Parse(dt.Rows[i]["ThemeType"].ToString()))
                {
                    //单选,多选,判断,排序
                    case 1:
                    case 2:
                    case 3:
                    case 5:
                        for (int j = 0; j < subject.Length; j++)
                        {
                            // A form field name is the prefix, then the row id, an underscore and
                            // the question id, such as prefix + "7_3".
                            postback = B_Garvanex.Prefix + id + "_" + subject[j];
                            Theme.Append(subject[j] + ",");
                            ResultValue.Append(subject[j] + "=" + Request.Form[postback] + "&");
                        }
                        break;
                    //填空
                    case 4:
                        for (int j = 0; j < subject.Length; j++)
                        {
                            postback = B_Garvanex.Prefix + id + "_" + subject[j];
                            Theme.Append(subject[j] + ",");
                            modelTheme = bllTheme.GetModel(int.Parse(subject[j]));
                            // Each {input_X} placeholder in the decoded question text is one
                            // blank. Its answer comes from the form field with "_X" added to the
                            // question's field name.
                            MatchCollection matchs = Regex.Matches(Function.HtmlDecode(modelTheme.Question), "{input_(.*?)}", RegexOptions.IgnoreCase);
                            // A fill-in question with no placeholders adds nothing to ResultValue,
                            // although its id is still listed in Theme.
                            if (matchs.Count > 0)
                            {
                                ResultValue.Append(subject[j] + "=");
                                foreach (Match match in matchs)
                                {
                                    ResultValue.Append(Request.Form[postback + "_" + match.Groups[1].Value] + ",");
                                }
                                // Removes the trailing comma. At least one placeholder matched, so
                                // there is always a comma to remove.
                                ResultValue.Remove(ResultValue.Length - 1, 1);
                                ResultValue.Append("&");
                            }
                        }
                        break;
                }

                //去除结果表无用符
                if (Theme.ToString().EndsWith(",")) Theme.Remove(Theme.Length - 1, 1);
                Theme.Append(";");

                if (ResultValue.ToString().EndsWith("&")) ResultValue.Remove(ResultValue.Length - 1, 1);
                ResultValue.Append(";");
            }



            //去除符号
            if (Theme.ToString().EndsWith(";")) Theme.Remove(Theme.Length - 1, 1);
            // The final ";" is trimmed so row segments only sit between rows.
            if (ResultValue.ToString().EndsWith(";")) ResultValue.Remove(ResultValue.Length - 1, 1);

            modelResult.Theme = (Theme.ToString());
            // Result holds the string after Function.DesEncrypt. Scoring below uses the
            // unencrypted string.
            modelResult.Result = Function.DesEncrypt(ResultValue.ToString());

            // The scores chain together: per-question scores feed the subtotal, and the subtotal
            // feeds the total.
            string ThemeScore = bllExamPaper.GetThemeScore(ResultValue.ToString());
            modelResult.ThemeScore = ThemeScore;
            string Subtotal = bllExamPaper.GetSubtotalDecimal(ThemeScore);
            modelResult.Subtotal = Subtotal;
            modelResult.TotalScore = bllExamPaper.GetTotalDecimal(Subtotal);
            modelResult.AddTime = DateTime.Now;
            modelResult.UpdateTime = DateTime.Now;
            // A new Guid string is passed on each submission along with the user and paper id.
            modelResult.Number = bllResult.GetNumber(modelUser.UserId, ItemId, Guid.NewGuid().ToString());
            modelResult.Status = 1;
            bllResult.Add(modelResult);
            Function.UserMsg(1, "<li>成功提交成绩</li><li><a href='" + GetReturnUrl() + "'>返回提交页面</a> <a href='" + Param.ApplicationRootPath + "/'>首页</a> <a href='" + Param.ApplicationRootPath + "/user/Main.aspx'>用户中心</a></li>");
        }
    }

    /// <summary>
    /// 条件判断
    /// </summary>
    private void GetIsOk()
    {
        if (!bllUser.IsLogin())
        {    
            Function.UserMsg(0, "<li>请登录后进行测试</li><li><a href='" + Param.ApplicationRootPath + "/user/login.aspx'>立即登录</a> <a href='javascript:history.back()'>返回上一页</a></li>");
        }
    }

    private string GetReturnUrl()
    {
        Uri referrer = Request.UrlReferrer;
        // Missing referrers and any scheme other than http or https fall back to history.back().
        if (referrer == null || (referrer.Scheme != Uri.UriSchemeHttp && referrer.Scheme != Uri.UriSchemeHttps))
            return "javascript:history.back()";
        // Apostrophes are encoded as well, because the value is placed inside a single-quoted href
        // attribute.
        return HttpUtility.HtmlEncode(referrer.AbsoluteUri).Replace("'", "&#39;");
    }
}

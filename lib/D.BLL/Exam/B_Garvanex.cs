using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using D.Common;
using D.Conn;
using D.Exam.Model;

namespace D.Exam.BLL
{
    /// <summary>
    /// 生成试卷页面（Garvanex/aspx/exam/试卷编号.aspx 和它的 CodeFile，由 ASP.NET 在首次访问时编译）和显示评过分的试卷
    /// </summary>
    public class B_Garvanex
    {
        /// <summary>
        /// 试卷页面中答题控件 ID 的前缀：前缀 + 题型编号 + "_" + 试题编号（填空题再加 "_" + 空的编号）
        /// </summary>
        public const string Prefix = "ObriLin_Exam_";

        private B_PaperItem bllPaperItem = new B_PaperItem();
        private B_Theme bllTheme = new B_Theme();

        /// <summary>
        /// 试卷页面的物理路径
        /// </summary>
        public static string GetPagePath(int itemId)
        {
            return HttpContext.Current.Server.MapPath("~/Garvanex/aspx/exam/" + itemId + ".aspx");
        }

        /// <summary>
        /// 生成试卷 itemId 的页面：各题型的试题，会员登录、有权限（CheckUserPower）、扣费（CheckKouFei）后答题，交卷时检查（CheckSubmit）、评分并保存结果
        /// </summary>
        public void Create(int itemId)
        {
            M_ExamPaper paper = new B_ExamPaper().GetModel(itemId);
            if (paper == null)
                return;
            string className = "Garvanex_aspx_exam_" + itemId;
            StringBuilder aspx = new StringBuilder();
            StringBuilder submit = new StringBuilder();
            StringBuilder theme = new StringBuilder();
            aspx.AppendLine("<%@ Page Language=\"C#\" AutoEventWireup=\"true\" ValidateRequest=\"false\" CodeFile=\"" + itemId + ".aspx.cs\" Inherits=\"" + className + "\" %>");
            aspx.AppendLine("<!DOCTYPE html>\r\n<html>\r\n<head runat=\"server\"><title></title></head>\r\n<body>\r\n<form id=\"form1\" runat=\"server\">");
            aspx.AppendLine("<h1>" + HttpUtility.HtmlEncode(paper.Name) + "</h1>");
            aspx.AppendLine("<p>考生：<asp:Literal ID=\"LitNickName\" runat=\"server\" /> 总分：<asp:Literal ID=\"LitTotal\" runat=\"server\" /> 时长：<asp:Literal ID=\"LitTimer\" runat=\"server\" /> 分钟</p>");
            foreach (DataRow item in bllPaperItem.GetExamPaperItemList(itemId).Rows)
            {
                string id = item["Id"].ToString();
                aspx.AppendLine("<h2>" + HttpUtility.HtmlEncode(item["Title"].ToString()) + "</h2>");
                submit.AppendLine("        sb.Append(\"" + id + "@\");");
                List<string> ids = new List<string>();
                foreach (DataRow row in bllPaperItem.GetThemeList(item["HandTheme"].ToString()).Rows)
                {
                    M_Theme t = bllTheme.GetModel((int)row["Id"]);
                    string control = Prefix + id + "_" + t.Id;
                    ids.Add(t.Id.ToString());
                    string question = Regex.Replace(Function.HtmlDecode(t.Question), @"<(?=%|!--\s*#)|(?<![\w-])runat(?=\s*=)", m => m.Value == "<" ? "&lt;" : "data-" + m.Value, RegexOptions.IgnoreCase);
                    switch (t.TypeValue)
                    {
                        case "select":
                            string[] letters = new D.BLL.B_Common().GetOption(t.SelectLetter);
                            string[] options = t.Content.Split('☂');
                            string tag = t.SelectType == 1 ? "RadioButtonList" : "CheckBoxList";
                            aspx.AppendLine("<p>" + question + "</p><asp:" + tag + " ID=\"" + control + "\" runat=\"server\">");
                            for (int i = 0; i < options.Length; i++)
                                aspx.AppendLine("<asp:ListItem Value=\"" + letters[i] + "\">" + letters[i] + ". " + HttpUtility.HtmlEncode(options[i]) + "</asp:ListItem>");
                            aspx.AppendLine("</asp:" + tag + ">");
                            submit.AppendLine("        sb.Append(\"" + t.Id + "=\" + " + (t.SelectType == 1 ? control + ".SelectedValue" : "Checked(" + control + ")") + " + \"&\");");
                            break;
                        case "bool":
                            aspx.AppendLine("<p>" + question + "</p><asp:RadioButtonList ID=\"" + control + "\" runat=\"server\"><asp:ListItem Value=\"1\">正确</asp:ListItem><asp:ListItem Value=\"0\">错误</asp:ListItem></asp:RadioButtonList>");
                            submit.AppendLine("        sb.Append(\"" + t.Id + "=\" + " + control + ".SelectedValue + \"&\");");
                            break;
                        case "input":
                            List<string> blanks = new List<string>();
                            question = Regex.Replace(question, "{input_(.*?)}", m =>
                            {
                                blanks.Add(control + "_" + m.Groups[1].Value + ".Text");
                                return "<asp:TextBox ID=\"" + control + "_" + m.Groups[1].Value + "\" runat=\"server\" />";
                            }, RegexOptions.IgnoreCase);
                            aspx.AppendLine("<p>" + question + "</p>");
                            submit.AppendLine("        sb.Append(\"" + t.Id + "=\" + " + (blanks.Count == 0 ? "\"\"" : string.Join(" + \",\" + ", blanks)) + " + \"&\");");
                            break;
                        default:
                            aspx.AppendLine("<p>" + question + "</p><asp:TextBox ID=\"" + control + "\" runat=\"server\" TextMode=\"MultiLine\" Rows=\"" + Math.Max(t.ShowRows, 3) + "\" />");
                            submit.AppendLine("        sb.Append(\"" + t.Id + "=\" + Function.DesEncrypt(" + control + ".Text) + \"&\");");
                            break;
                    }
                }
                theme.Append(id + "=" + string.Join(",", ids) + ";");
                submit.AppendLine("        if (sb.ToString().EndsWith(\"&\")) sb.Remove(sb.Length - 1, 1);\r\n        sb.Append(\";\");");
            }
            aspx.AppendLine("<input type=\"hidden\" id=\"txtNumber\" runat=\"server\" /><input type=\"hidden\" id=\"txtTheme\" runat=\"server\" />");
            aspx.AppendLine("<asp:Button ID=\"ObriLin_Submit\" runat=\"server\" Text=\"交卷\" OnClick=\"ObriLin_Submit_Click\" />");
            aspx.AppendLine("</form>\r\n</body>\r\n</html>");

            StringBuilder cs = new StringBuilder();
            cs.AppendLine("using System;\r\nusing System.Text;\r\nusing System.Web.UI.WebControls;\r\nusing D.BLL;\r\nusing D.Model;\r\nusing D.Common;\r\nusing D.Exam.BLL;\r\nusing D.Exam.Model;\r\n");
            cs.AppendLine("public partial class " + className + " : System.Web.UI.Page\r\n{");
            cs.AppendLine("    private B_ExamPaper bllExamPaper = new B_ExamPaper();\r\n    private B_User bllUser = new B_User();\r\n    private M_User modelUser = new M_User();\r\n    private B_Result bllResult = new B_Result();\r\n    private M_Result modelResult = new M_Result();\r\n");
            cs.AppendLine("    protected void Page_Load(object sender, EventArgs e)\r\n    {\r\n        bllUser.CheckIsLogin();\r\n        modelUser = bllUser.GetLoginModel();\r\n        if (!this.Page.IsPostBack)\r\n        {");
            cs.AppendLine("            //检查用户权限\r\n            bllExamPaper.CheckUserPower(modelUser, " + itemId + ");\r\n            //检查考试扣费\r\n            bllExamPaper.CheckKouFei(modelUser, " + itemId + ");");
            cs.AppendLine("            this.Page.Title = \"" + Escape(paper.Name) + "\";");
            cs.AppendLine("            LitNickName.Text = modelUser.NickName;\r\n            LitTotal.Text = \"" + paper.TotalFraction + "\";\r\n            LitTimer.Text = \"" + paper.TimeLimit + "\";");
            cs.AppendLine("            txtNumber.Value = bllResult.GetNumber(modelUser.UserId, " + itemId + ", Guid.NewGuid().ToString());");
            cs.AppendLine("            txtTheme.Value = Function.DesEncrypt(\"" + theme.ToString().TrimEnd(';') + "\");\r\n        }\r\n    }\r\n");
            cs.AppendLine("    private static string Checked(CheckBoxList list)\r\n    {\r\n        StringBuilder sb = new StringBuilder();\r\n        foreach (ListItem li in list.Items)\r\n            if (li.Selected) sb.Append(li.Value + \",\");\r\n        return sb.ToString().TrimEnd(',');\r\n    }\r\n");
            cs.AppendLine("    protected void ObriLin_Submit_Click(object sender, EventArgs e)\r\n    {\r\n        //检查是否可以提交\r\n        bllExamPaper.CheckSubmit(modelUser, " + itemId + ");");
            cs.AppendLine("        modelResult.UserId = modelUser.UserId;\r\n        modelResult.UserName = modelUser.UserName;\r\n        modelResult.ItemId = " + itemId + ";\r\n        modelResult.ItemName = \"" + Escape(paper.Name) + "\";");
            cs.AppendLine("        modelResult.Theme = Function.DesDecrypt(txtTheme.Value);\r\n        StringBuilder sb = new StringBuilder();");
            cs.Append(submit);
            cs.AppendLine("        if (sb.ToString().EndsWith(\";\")) sb.Remove(sb.Length - 1, 1);");
            cs.AppendLine("        modelResult.Result = Function.DesEncrypt(sb.ToString());\r\n        modelResult.ThemeScore = bllExamPaper.GetThemeScore(sb.ToString());\r\n        modelResult.Subtotal = bllExamPaper.GetSubtotalDecimal(modelResult.ThemeScore);\r\n        modelResult.TotalScore = bllExamPaper.GetTotalDecimal(modelResult.Subtotal);");
            cs.AppendLine("        modelResult.AddTime = DateTime.Now;\r\n        modelResult.UpdateTime = DateTime.Now;\r\n        modelResult.Number = txtNumber.Value;\r\n        modelResult.Status = 1;");
            cs.AppendLine("        if (bllResult.GetModel(txtNumber.Value) == null)\r\n            bllResult.Add(modelResult);\r\n        else\r\n            bllResult.Update(modelResult);");
            cs.AppendLine("        Function.UserMsg(1, \"<li>成功提交试卷，得分：\" + modelResult.TotalScore.ToString(\"0.##\") + \"</li><li><a href='\" + Param.ApplicationRootPath + \"/'>返回首页</a> <a href='\" + Param.ApplicationRootPath + \"/user/main.aspx'>进入用户中心</a></li>\");\r\n    }\r\n}");

            string path = GetPagePath(itemId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path + ".cs", cs.ToString(), new UTF8Encoding(true));
            File.WriteAllText(path, aspx.ToString(), new UTF8Encoding(true));
            if (paper.IsCreateTransition)
                CreateTransitionPage(paper, false, true);
        }

        private static string Escape(string str)
        {
            return (str ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", " ");
        }

        /// <summary>
        /// 评过分的试卷：各题型的小计，各题的题目、考生的答案、正确答案和得分
        /// </summary>
        public string GetThemePaperHtml(M_Result result)
        {
            B_Result bllResult = new B_Result();
            StringBuilder sb = new StringBuilder();
            sb.Append("<div class=\"exampaper\"><p>总分：" + result.TotalScore.ToString("0.##") + "</p>");
            foreach (string part in (result.Theme ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                int itemId = Function.StrToInt(pair[0], 0);
                M_PaperItem item = bllPaperItem.GetModel(itemId);
                sb.Append("<h3>" + HttpUtility.HtmlEncode(item == null ? "" : item.Title) + "（小计：" + Find(result.Subtotal, pair[0], null) + " 分）</h3><ol>");
                foreach (string id in (pair.Length > 1 ? pair[1] : "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    M_Theme t = bllTheme.GetModel(Function.StrToInt(id, 0));
                    if (t == null)
                        continue;
                    bool text = t.TypeValue != "select" && t.TypeValue != "bool" && t.TypeValue != "input";
                    string answer = bllResult.GetResultValue(itemId, t.Id, result.Result, text ? "text" : "select");
                    sb.Append("<li><div>" + Function.HtmlDecode(t.Question) + "</div>");
                    if (t.TypeValue == "select")
                    {
                        string[] letters = new D.BLL.B_Common().GetOption(t.SelectLetter);
                        string[] options = t.Content.Split('☂');
                        sb.Append("<div>");
                        for (int i = 0; i < options.Length; i++)
                            sb.Append(letters[i] + ". " + HttpUtility.HtmlEncode(options[i]) + " ");
                        sb.Append("</div>");
                    }
                    sb.Append("<div>考生答案：" + HttpUtility.HtmlEncode(BoolText(t, answer)) + "</div><div>正确答案：" + HttpUtility.HtmlEncode(BoolText(t, t.Answer)) + "</div>");
                    sb.Append("<div>得分：" + Find(result.ThemeScore, pair[0], id) + "</div></li>");
                }
                sb.Append("</ol>");
            }
            return sb.Append("</div>").ToString();
        }

        private static string BoolText(M_Theme theme, string answer)
        {
            return theme.TypeValue != "bool" ? answer : answer == "1" ? "正确" : answer == "0" ? "错误" : "";
        }

        /// <summary>
        /// 从 "题型=值;..."（themeId 为 null）或 "题型@试题=值&amp;...;..." 中取值
        /// </summary>
        private static string Find(string str, string itemId, string themeId)
        {
            foreach (string part in (str ?? "").Split(';'))
            {
                if (themeId == null)
                {
                    if (part.StartsWith(itemId + "="))
                        return part.Substring(itemId.Length + 1);
                    continue;
                }
                if (!part.StartsWith(itemId + "@"))
                    continue;
                foreach (string kv in part.Substring(itemId.Length + 1).Split('&'))
                    if (kv.StartsWith(themeId + "="))
                        return kv.Substring(themeId.Length + 1);
            }
            return "0";
        }

        /// <summary>
        /// 试卷的过渡页（开考前的说明页）：试卷的过渡页模板（没有时考试设置的，再没有时 exam/transition.html），
        /// 其中 {ExamName}、{ExamUrl}、{TimeLimit}、{TotalFraction} 换成试卷的名称、试卷页面地址、时长和总分；isCreate 时写成静态页
        /// </summary>
        public string CreateTransitionPage(M_ExamPaper paper, bool isMobile, bool isCreate)
        {
            D.Model.M_SiteExam site = new D.BLL.B_SiteExam().GetModel();
            string template = isMobile ? D.BLL.B_Create.FirstNotEmpty(paper.MobileTransitionTemplate, site.MobileTransitionTemplate) : "";
            if (template.Length == 0)
                template = D.BLL.B_Create.FirstNotEmpty(paper.TransitionTemplate, site.TransitionTemplate, "exam/transition.html");
            D.BLL.B_Create bllCreate = new D.BLL.B_Create();
            DataRow row = new B_ExamPaper().GetPaperRow(paper.ItemId);
            string html = bllCreate.RenderExam(template, paper.ItemId, null)
                .Replace("{ExamName}", HttpUtility.HtmlEncode(paper.Name)).Replace("{ExamUrl}", bllCreate.GetExamUrl(row, isMobile))
                .Replace("{TimeLimit}", paper.TimeLimit.ToString()).Replace("{TotalFraction}", paper.TotalFraction.ToString());
            if (isCreate)
                D.BLL.B_Create.WriteHtml(D.BLL.B_Create.MapUrl(bllCreate.GetExamTransitionUrl(row, isMobile)), html);
            return html;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.BLL;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Exam.Model;
using D.Model;
using D.SQLDAL;

namespace D.Exam.BLL
{
    /// <summary>
    /// 试卷（D_Exam_Paper）：参加考试的权限、扣费、交卷检查和评分
    /// </summary>
    public class B_ExamPaper
    {
        private ITable<M_ExamPaper> dal = new Table<M_ExamPaper>("D_Exam_Paper", "ItemId");
        private const string Back = "<li><a href='javascript:history.back()'>返回上一页</a></li>";

        public int Add(M_ExamPaper model)
        {
            return dal.Add(model);
        }

        public bool Update(M_ExamPaper model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除试卷和它的题型
        /// </summary>
        public bool Delete(int itemId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_Exam_PaperItem] WHERE [ItemId]=@ItemId", new SqlParameter("@ItemId", itemId));
            return dal.Delete(itemId);
        }

        public M_ExamPaper GetModel(int itemId)
        {
            return dal.GetModel(itemId);
        }

        /// <summary>
        /// 试卷编号是否已有
        /// </summary>
        public bool Exists(string number)
        {
            return dal.Count("[Number]=@Number", new SqlParameter("@Number", number ?? "")) > 0;
        }

        /// <summary>
        /// 试卷的一行，没有时为 null
        /// </summary>
        public DataRow GetPaperRow(int itemId)
        {
            DataTable dt = dal.GetTable("[ItemId]=@ItemId", "[ItemId]", new SqlParameter("@ItemId", itemId));
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        public DataRow GetRowExamPaper(int itemId)
        {
            return GetPaperRow(itemId);
        }

        /// <summary>
        /// 试卷页面是否已生成（Garvanex/aspx/exam/试卷编号.aspx）
        /// </summary>
        public bool GetIsGarvanex(int itemId)
        {
            return System.IO.File.Exists(B_Garvanex.GetPagePath(itemId));
        }

        /// <summary>
        /// 试卷各题型的总分之和
        /// </summary>
        public decimal GetPaperTotalValue(int itemId)
        {
            B_PaperItem bllItem = new B_PaperItem();
            decimal total = 0;
            foreach (DataRow row in bllItem.GetExamPaperItemList(itemId).Rows)
                total += bllItem.GetThemeTotalValue((int)row["Id"]);
            return total;
        }

        /// <summary>
        /// 会员能否参加考试：试卷已开放，会员符合试卷的权限（2 所有会员，3 指定会员组，4 指定会员），定时考试在发卷时间内；不能时显示提示
        /// </summary>
        public void CheckUserPower(M_User user, int itemId)
        {
            M_ExamPaper paper = GetModel(itemId);
            if (paper == null || paper.IsStart != 1)
                Function.UserMsg(0, "<li>该试卷不存在或未开放</li>" + Back);
            bool allowed = paper.Power == 2
                || (paper.Power == 3 && ("," + paper.UserGroup + ",").Contains("," + user.UserGroupId + ","))
                || (paper.Power == 4 && ("," + paper.PowerUserId + ",").Contains("," + user.UserId + ","));
            if (!allowed)
                Function.UserMsg(0, "<li>您没有参加该考试的权限</li>" + Back);
            if (paper.Type == 1)
            {
                if (DateTime.Now < paper.StartTime.AddMinutes(-paper.AdvanceTime))
                    Function.UserMsg(0, "<li>考试尚未开始，开始时间：" + paper.StartTime.ToString("yyyy-MM-dd HH:mm") + "</li>" + Back);
                if (DateTime.Now > paper.StartTime.AddMinutes(paper.BelateTime) || DateTime.Now > paper.EndTime)
                    Function.UserMsg(0, "<li>已过入场时间，不能参加考试</li>" + Back);
            }
            if (paper.AnswerNum > 0 && new B_Result().GetSubmitNum(user.UserId, itemId) >= paper.AnswerNum)
                Function.UserMsg(0, "<li>您已交卷 " + paper.AnswerNum + " 次，不能再参加该考试</li>" + Back);
        }

        /// <summary>
        /// 开考时按试卷扣除积分（Integral）和点数（Point），负数为奖励；余额不足时不能考试。同一场未交卷的考试不重复扣
        /// </summary>
        public void CheckKouFei(M_User user, int itemId)
        {
            M_ExamPaper paper = GetModel(itemId);
            if (paper == null || (paper.Integral == 0 && paper.Point == 0) || new B_Result().GetOpenResult(user.UserId, itemId) != null)
                return;
            if (user.Integral < paper.Integral || user.Point < paper.Point)
                Function.UserMsg(0, "<li>参加该考试需要积分 " + paper.Integral + "、点数 " + paper.Point + "，您的余额不足</li>" + Back);
            new B_User().AddIntegral(-paper.Integral, -paper.Point, user.UserId);
        }

        /// <summary>
        /// 能否交卷：交卷次数未满，未超过考试时长（自开考起 TimeLimit 分钟，另加 DelayTime 分钟的交卷时间），定时考试未过结束时间；不能时显示提示
        /// </summary>
        public void CheckSubmit(M_User user, int itemId)
        {
            M_ExamPaper paper = GetModel(itemId);
            if (paper == null)
                Function.UserMsg(0, "<li>该试卷不存在</li>" + Back);
            if (paper.AnswerNum > 0 && new B_Result().GetSubmitNum(user.UserId, itemId) >= paper.AnswerNum)
                Function.UserMsg(0, "<li>您已交卷 " + paper.AnswerNum + " 次，不能再交卷</li>" + Back);
            M_Result open = new B_Result().GetOpenResult(user.UserId, itemId);
            if (paper.TimeLimit > 0 && open != null && DateTime.Now > open.AddTime.AddMinutes(paper.TimeLimit + paper.DelayTime))
                Function.UserMsg(0, "<li>已超过考试时间（" + paper.TimeLimit + " 分钟），不能交卷</li>" + Back);
            if (paper.Type == 1 && DateTime.Now > paper.EndTime.AddMinutes(paper.DelayTime))
                Function.UserMsg(0, "<li>考试已结束，不能交卷</li>" + Back);
        }

        /// <summary>
        /// 评分：result 为 "题型@试题=答案&amp;...;..."，返回 "题型@试题=得分&amp;...;..."。
        /// 单选、判断答对得题型分值；多选全对得分值，不定项少选（无错选）得 LessValue；填空每空答对得分值；问答题为 0（人工评分）
        /// </summary>
        public string GetThemeScore(string result)
        {
            B_PaperItem bllItem = new B_PaperItem();
            B_Theme bllTheme = new B_Theme();
            List<string> items = new List<string>();
            foreach (string part in (result ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = part.Split(new[] { '@' }, 2);
                M_PaperItem item = bllItem.GetModel(Function.StrToInt(pair[0], 0));
                List<string> scores = new List<string>();
                foreach (string answer in (pair.Length > 1 ? pair[1] : "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = answer.Split(new[] { '=' }, 2);
                    M_Theme theme = bllTheme.GetModel(Function.StrToInt(kv[0], 0));
                    decimal score = item == null || theme == null ? 0 : Mark(item, theme, kv.Length > 1 ? kv[1] : "");
                    scores.Add(kv[0] + "=" + score.ToString("0.##"));
                }
                items.Add(pair[0] + "@" + string.Join("&", scores));
            }
            return string.Join(";", items);
        }

        private static decimal Mark(M_PaperItem item, M_Theme theme, string answer)
        {
            answer = (answer ?? "").Trim();
            switch (theme.TypeValue)
            {
                case "select":
                    if (theme.SelectType == 1)
                        return answer == theme.Answer ? item.ThemeValue : 0;
                    List<string> right = new List<string>(theme.Answer.Split(','));
                    List<string> given = new List<string>(answer.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    if (given.Count == 0 || !given.TrueForAll(right.Contains))
                        return 0;
                    return new HashSet<string>(given).Count == new HashSet<string>(right).Count ? item.ThemeValue : theme.SelectType == 3 ? item.LessValue : 0;
                case "bool":
                    return answer == theme.Answer ? item.ThemeValue : 0;
                case "input":
                    string[] rights = theme.Answer.Split(',');
                    string[] givens = answer.Split(',');
                    decimal score = 0;
                    for (int i = 0; i < rights.Length && i < givens.Length; i++)
                        if (givens[i].Trim().Length > 0 && givens[i].Trim() == rights[i].Trim())
                            score += item.ThemeValue;
                    return score;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 各题型的小计：themeScore 为 GetThemeScore 的结果，返回 "题型=小计;..."
        /// </summary>
        public string GetSubtotalDecimal(string themeScore)
        {
            List<string> items = new List<string>();
            foreach (string part in (themeScore ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = part.Split(new[] { '@' }, 2);
                decimal sum = 0;
                foreach (string score in (pair.Length > 1 ? pair[1] : "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    decimal value;
                    if (decimal.TryParse(score.Substring(score.IndexOf('=') + 1), out value))
                        sum += value;
                }
                items.Add(pair[0] + "=" + sum.ToString("0.##"));
            }
            return string.Join(";", items);
        }

        /// <summary>
        /// 总分：subtotal 为 GetSubtotalDecimal 的结果
        /// </summary>
        public decimal GetTotalDecimal(string subtotal)
        {
            decimal total = 0;
            foreach (string part in (subtotal ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                decimal value;
                if (decimal.TryParse(part.Substring(part.IndexOf('=') + 1), out value))
                    total += value;
            }
            return total;
        }
    }
}

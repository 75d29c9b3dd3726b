using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 计划任务（D_PlanAssignment）：网站（Global.asax 的定时器，每分钟）调用 Run 执行到时的任务，日志写在后台 other/PlanLog.txt
    /// </summary>
    public class B_PlanAssignment
    {
        private ITable<M_PlanAssignment> dal = new Table<M_PlanAssignment>("D_PlanAssignment", "Id");

        public int Add(M_PlanAssignment model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_PlanAssignment model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回 null
        /// </summary>
        public M_PlanAssignment GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 执行所有到时的任务
        /// </summary>
        public void Run()
        {
            lock (typeof(B_PlanAssignment))
            {
                DateTime now = DateTime.Now;
                foreach (M_PlanAssignment plan in dal.GetList(null, "[Id]"))
                    if (IsDue(plan, now))
                        HandPlanType(plan.Id);
            }
        }

        /// <summary>
        /// 到时没有：开始时间已到，且按执行计划（ExecPlan：1 每天 2 每周 3 每月 4 一次性 5 每小时 6 每分钟；Content 为其设置）上次执行（ExecTime）后又到了一次
        /// </summary>
        private static bool IsDue(M_PlanAssignment plan, DateTime now)
        {
            if (now < plan.StartTime)
                return false;
            string[] c = (plan.Content ?? "").Split('|');
            bool timeOfDay = now.TimeOfDay >= plan.StartTime.TimeOfDay && plan.ExecTime.Date < now.Date;
            int days = (now.Date - plan.StartTime.Date).Days;
            switch (plan.ExecPlan)
            {
                case 1: // 1,0 每天；2,0 工作日；3,n 每 n 天
                    string[] d = (plan.Content ?? "1,0").Split(',');
                    return timeOfDay && (d[0] == "1" || d[0] == "2" && now.DayOfWeek != DayOfWeek.Saturday && now.DayOfWeek != DayOfWeek.Sunday || d[0] == "3" && days % Math.Max(1, ToInt(d.Length > 1 ? d[1] : "1")) == 0);
                case 2: // 每 n 周|星期几（0-6）,...
                    return timeOfDay && days / 7 % Math.Max(1, ToInt(c[0])) == 0 && c.Length > 1 && ("," + c[1]).Contains("," + (int)now.DayOfWeek + ",");
                case 3: // 1|日|月,...  或 2|第几周,星期几|月,...
                    if (!timeOfDay || c.Length < 3 || c[2].Length > 0 && !("," + c[2]).Contains("," + now.Month + ","))
                        return false;
                    string[] w = c[1].Split(',');
                    return c[0] == "1" ? now.Day == ToInt(c[1]) : w.Length > 1 && (now.Day - 1) / 7 + 1 == ToInt(w[0]) && (int)now.DayOfWeek == ToInt(w[1]);
                case 4:
                    return plan.ExecTime < plan.StartTime;
                case 5:
                    return now >= plan.ExecTime.AddHours(Math.Max(1, ToInt(plan.Content)));
                case 6:
                    return now >= plan.ExecTime.AddMinutes(Math.Max(1, ToInt(plan.Content)));
            }
            return false;
        }

        private static int ToInt(string s)
        {
            int n;
            return int.TryParse((s ?? "").Trim(), out n) ? n : 0;
        }

        /// <summary>
        /// 立即执行任务 id（按其类型 PlanType，ExecContent 为其内容），记下执行时间与日志
        /// </summary>
        public void HandPlanType(int id)
        {
            M_PlanAssignment plan = dal.GetModel(id);
            if (plan == null)
                return;
            plan.ExecTime = DateTime.Now;
            dal.Update(plan);
            string result;
            try
            {
                result = Exec(plan);
            }
            catch (Exception ex)
            {
                result = "出错：" + ex.Message;
            }
            string log = Path.Combine(Param.SiteRootPath, new B_Site().GetModel().AdminFolder.Trim('/'), "other", "PlanLog.txt");
            File.AppendAllText(log, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + plan.Name + "：" + result + Environment.NewLine, new UTF8Encoding(false));
        }

        private static string Exec(M_PlanAssignment plan)
        {
            string[] content = (plan.ExecContent ?? "").Split('☂');
            bool mobile = content.Length > 1 && content[1] == "1";
            string[] ids = content[0].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            B_Create_Rule rule = new B_Create_Rule();
            DataRow dr = rule.readFile().Rows[0];
            switch (plan.PlanType)
            {
                case 1: // mobile=0|1
                    new B_Create().CreateIndexPage(null, true, content[0].EndsWith("=1"), false);
                    break;
                case 2:
                    dr["Model"] = content[0];
                    rule.CreateModel(dr, mobile);
                    break;
                case 3: // 模型编号|1（生成选中的栏目，含下级栏目）|栏目编号-栏目编号-,...
                    foreach (string item in ids)
                    {
                        string[] p = item.Split('|');
                        if (p.Length > 2 && p[1] == "1")
                            foreach (string colId in p[2].Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries))
                                foreach (string id in new B_Column().GetChildId(ToInt(colId), true).Split(','))
                                    new B_Create().CreateColumnPage(new B_InfoModel().GetModel(ToInt(p[0])).TableName, ToInt(id), mobile);
                    }
                    break;
                case 4:
                    foreach (string itemId in ids)
                    {
                        M_Collection_Item item = new B_Collection_Item().GetModel(ToInt(itemId));
                        M_Collection_List list = new B_Collection_List().GetModel(ToInt(itemId));
                        if (item != null && list != null)
                            new B_Collection(item, list).ExecCollection();
                    }
                    break;
                case 13:
                    foreach (string itemId in ids)
                    {
                        M_Collection_ListData listData = new B_Collection_ListData().GetModel(ToInt(itemId));
                        if (listData != null)
                            new B_CollectionListData(listData).ExecCollection();
                    }
                    break;
                case 6:
                    B_Create_Rule.CreateSinglePages(content[0], mobile);
                    break;
                case 7:
                    foreach (string labelId in ids)
                        new B_LabelToFile().CreateFile(ToInt(labelId));
                    break;
                case 9:
                    dr["ModelInfo"] = content[0];
                    rule.CreateModelInfo(dr, mobile);
                    break;
                case 10:
                    dr["ColumnInfo"] = content[0];
                    rule.CreateColumnInfo(dr, mobile);
                    break;
                case 12:
                    using (WebClient client = new WebClient())
                        client.DownloadString(content[0]);
                    break;
                case 20:
                    SqlHelper.ExecuteNonQuery(CommandType.Text, content[0]);
                    break;
                default:
                    // 5、14 备份、8 查询文件（D.Garvanex 引用 D.BLL，这里调不到）、11 删除过期内容
                    return "此类任务（" + plan.PlanType + "）在本站尚不能执行";
            }
            return "执行完成";
        }
    }
}

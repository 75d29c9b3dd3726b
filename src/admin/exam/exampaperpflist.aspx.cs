/*
 * Lists exam papers with paging and an optional name filter, after the ExamPingFen permission
 * check. Page_Load reads the page number and keyword from the query string. On the first request
 * only, it calls ExamPaperBind, which builds a filter string and lets the Pager helper fetch
 * matching rows from D_Exam_Paper in descending ItemId order. It then binds one page to
 * RepExampaper, and the item-bound handler switches RowStyle between two classes for alternating
 * rows.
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

namespace D.WebSite
{
    public partial class admin_exam_exampaperpflist:System.Web.UI.Page
    {
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();//检查管理员的登录问题
        D.Common.Pager page = new D.Common.Pager();//分页类
        /// <summary>
        /// Current page number, starting at 1; a non-numeric p leaves it at 1.
        /// </summary>
        protected int P = 1;
        string key = string.Empty;//查询关键词
        D.Exam.BLL.B_ExamPaper bllExamPaper = new D.Exam.BLL.B_ExamPaper();
        D.Exam.BLL.B_Garvanex bllGarvanex=new D.Exam.BLL.B_Garvanex();//场次的BLL
        protected string RowStyle = "tdMoveTr";

        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin("ExamPingFen", "exam");//检查管理员的登录问题
            if (!string.IsNullOrEmpty(Request.QueryString["p"]))//页码
            {
                try
                {
                    P = int.Parse(Request.QueryString["p"]);
                }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["key"]))//查询关键词
            {
                try
                {
                    key = Request.QueryString["key"];
                }
                catch { }
            }
            if (!this.Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../css/exam/css.css");
                ExamPaperBind(key);
            }
        }


        /// <summary>
        /// 绑定考试
        /// </summary>
        private void ExamPaperBind(string where)
        {
            StringBuilder strWhere = new StringBuilder();
            // The filter is written as field, type in brackets, operator in parentheses, then the
            // value; key "math" gives "Name[Varchar](like)math".
            if (where.Length > 0) { strWhere.Append("Name[Varchar](like)" + where); }
            // A trailing "@and;" separator (5 characters) is trimmed; with a single condition none
            // is present.
            if (strWhere.ToString().EndsWith("@and;")){
                strWhere.Remove(strWhere.Length - 5, 5);
            }
            DataTable dt = page.GetWhereTable(strWhere.ToString());
            page.tableName = "D_Exam_Paper";
            page.Id = "ItemId";//关键字段名
            page.strOrder = "ItemId desc";//排序字段
            // Page size comes from the Pager control. RecordCount and CurrentPageIndex are set on
            // it after binding, so its page info matches the bound data.
            page.pageSize = Pager.PageSize;//每页显示数
            page.pageIndex = P;//获得当前页码
            RepExampaper.DataSource = page.GetPage(dt);
            RepExampaper.DataBind();
            Pager.RecordCount = page.RecordCount(dt); ;//总记录数
            Pager.CurrentPageIndex = P;//当前页码
            Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);//显示自定义信息
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Maps the paper type code to a label: "0" practice use, "1" formal exam, anything else an
        /// empty string.
        /// </summary>
        public string GetType(string s)
        {
            switch (s)
            {
                case "0":
                    return "练习使用";
                case "1":
                    return "正式考试";
                default:
                    return string.Empty;
            }
        }
        protected void RepExampaper_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // ItemIndex starts at 0, so the first row gets tdMoveTr2, the second tdMoveTr, and so
            // on alternately.
            if ((e.Item.ItemIndex + 1) % 2 == 0)//奇数偶数行
            {
                RowStyle = "tdMoveTr";
            }
            else { RowStyle = "tdMoveTr2"; }
        }
    }
}

/*
 * Lists exam papers page by page, optionally filtered by a name keyword taken from the query
 * string. Page_Load reads the page number p and the keyword key, then checks the exam login and
 * the "ExamZuJuan" permission. On first load it binds the repeater through the shared Pager
 * helper. GetType, GetUrl and the RowStyle field serve the rendering of each row.
 */
namespace ObriLin.Web.admin.exam
{
    using D.BLL;
    using D.Common;
    using D.Exam.BLL;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_exam_exampapertmlist : Page, IRequiresSessionState
    {
        protected HtmlLink CssName;
        protected Repeater RepExampaper;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        protected HtmlForm form1;

        private B_Admin bllAdmin = new B_Admin();
        private D.Common.Pager page = new D.Common.Pager();
        protected int P = 1;
        private string key = string.Empty;
        private D.Exam.BLL.B_ExamPaper bllExamPaper = new D.Exam.BLL.B_ExamPaper();
        private D.Exam.BLL.B_Garvanex bllGarvanex = new D.Exam.BLL.B_Garvanex();
        protected string RowStyle = "tdMoveTr";
        private D.BLL.B_Create bllCreate = new D.BLL.B_Create();

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckExamIsLogin();
            if (!string.IsNullOrEmpty(Request.QueryString["p"]))
            {
                // An invalid p is swallowed and keeps the default page 1.
                try { P = int.Parse(Request.QueryString["p"]); }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["key"]))
            {
                try { key = Request.QueryString["key"]; }
                catch { }
            }
            bllAdmin.CheckIsLogin("ExamZuJuan", "exam");
            if (!Page.IsPostBack)
            {
                CssName.Attributes.Add("href", "../css/exam/css.css");
                ExamPaperBind(key);
            }
        }

        private void ExamPaperBind(string where)
        {
            string strWhere = string.Empty;
            // Builds a "like" condition on Name; for example, key "math" gives
            // "Name[Varchar](like)math". An empty key leaves strWhere empty, meaning no filter.
            if (where.Length > 0) strWhere += "Name[Varchar](like)" + where;
            // Removes a trailing 5-character "@and;" joiner if the condition ends with one.
            if (strWhere.ToString().EndsWith("@and;")) strWhere = strWhere.Remove(strWhere.Length - 5, 5);
            DataTable dt = page.GetWhereTable(strWhere);
            page.tableName = "D_Exam_Paper";
            page.Id = "ItemId";
            page.strOrder = "ItemId desc";
            // The page size comes from the pager control and the index from p, so the helper and
            // the control page the same way.
            page.pageSize = Pager.PageSize;
            page.pageIndex = P;
            RepExampaper.DataSource = page.GetPage(dt);
            RepExampaper.DataBind();
            Pager.RecordCount = page.RecordCount(dt);
            Pager.CurrentPageIndex = P;
            // For example, page 2 of 5 with 48 records at 10 per page shows those four numbers in
            // that order.
            Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        }

        /// <summary>
        /// Maps the paper type code to a label: "0" gives the practice label and "1" the formal
        /// exam label. Any other code gives an empty string.
        /// </summary>
        public string GetType(string s)
        {
            switch (s)
            {
                case "0": return "练习使用";
                case "1": return "正式考试";
            }
            return string.Empty;
        }

        protected void RepExampaper_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Alternates row classes by item index. Index 0 gives (0+1)%2=1, so it gets tdMoveTr2;
            // index 1 gets tdMoveTr.
            if ((e.Item.ItemIndex + 1) % 2 == 0) RowStyle = "tdMoveTr";
            else RowStyle = "tdMoveTr2";
        }

        public string GetUrl(string id)
        {
            // The id must parse as an integer. The paper row is fetched and passed to GetExamUrl
            // to build its link.
            DataRow dr = bllExamPaper.GetPaperRow(int.Parse(id));
            return bllCreate.GetExamUrl(dr, false);
        }
    }
}

/*
 * Lets an administrator create many exam paper classes in one submit, from two lists of names
 * typed one per line. Page_Load checks the "ExamPaperClass" permission and loads the site settings
 * on every request. On first load it fills the parent list from the class tree and the extension
 * list from the site's FilePostfix. On submit, the shared fields are set once on a single model.
 * Each Chinese and English name pair is then written into that model and added, unless the English
 * name already exists. Colliding names are gathered into one message shown at the end.
 */
namespace ObriLin.Web.admin.exam
{
    using D.BLL;
    using D.Common;
    using D.Model;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_exam_Batchsetclass : Page, IRequiresSessionState
    {
        protected HtmlLink CssName;
        protected Image P_Go;
        protected DropDownList DropParentId;
        protected TextBox FilePicPath;
        protected TextBox txtCnColumn;
        protected TextBox txtEnColumn;
        protected TextBox txtImage;
        protected TextBox txtKeyWords;
        protected TextBox txtDescription;
        protected TextBox txtOrderId;
        protected TextBox txtTemplate;
        protected TextBox txtMobileTemplate;
        protected RadioButtonList IsCreate;
        protected DropDownList SaveDir;
        protected RadioButtonList ExpandName;
        protected Button ObriLin_Submit;
        protected HtmlForm form1;

        private int Id;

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
            bllAdmin.CheckIsLogin("ExamPaperClass", "exam");
            modelSite = bllSite.GetModel();
            if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
            {
                // A non-numeric Id is swallowed by the empty catch and leaves Id at 0.
                try { Id = int.Parse(Request.QueryString["Id"]); }
                catch { }
            }
            if (!Page.IsPostBack)
            {
                AjaxPro.Utility.RegisterTypeForAjax(typeof(B_ExamClass));
                CssName.Attributes.Add("href", "../css/exam/css.css");
                P_Go.ImageUrl = "../css/exam/go.gif";
                BindParent();
                FilePostfixBind();
            }
        }

        private void BindParent()
        {
            DataTable dt = new DataTable();
            dt = bllClass.GetClassTree(0);
            // Each tree row's CnName becomes the item text and its Id the item value, which the
            // submit handler later parses into ParentId.
            for (int i = 0; i < dt.Rows.Count; i++)
                DropParentId.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["Id"].ToString()));
        }

        private void FilePostfixBind()
        {
            string strFilePostfix = modelSite.FilePostfix;
            // For example, a FilePostfix of ".html|.htm" gives two options. Splitting an empty
            // string still yields one empty item, so Items[0] below exists for any non-null value.
            string[] value = strFilePostfix.Split('|');
            for (int i = 0; i < value.Length; i++)
                ExpandName.Items.Add(new ListItem(value[i].ToString(), value[i].ToString()));
            // The first extension is preselected so ExpandName.SelectedValue has a value on
            // submit.
            ExpandName.Items[0].Selected = true;
        }

        protected void ObriLin_Submit_Click(object sender, EventArgs e)
        {
            // The fields set here are shared by every class added in the loop below; only CnName
            // and EnName change from row to row.
            modelClass.ParentId = int.Parse(DropParentId.SelectedValue);
            modelClass.Image = txtImage.Text.Trim();
            modelClass.KeyWords = txtKeyWords.Text.Trim();
            modelClass.Description = Function.Encode(txtDescription.Text);
            modelClass.Template = txtTemplate.Text;
            modelClass.IsCreate = bool.Parse(IsCreate.SelectedValue);
            modelClass.SaveDir = int.Parse(SaveDir.SelectedValue);
            modelClass.ExpandName = ExpandName.SelectedValue;
            modelClass.OrderId = int.Parse(txtOrderId.Text.Trim());
            modelClass.AddTime = DateTime.Now;
            modelClass.UpdateTime = DateTime.Now;
            modelClass.MobileTemplate = txtMobileTemplate.Text;
            string cnColumn = txtCnColumn.Text.Trim();
            // Each CRLF becomes '$' and the text is then split on '$', so "Math\r\nEnglish"
            // becomes two names. A '$' typed inside a name splits it as well.
            cnColumn = System.Text.RegularExpressions.Regex.Replace(cnColumn, "\r\n", "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string[] CnNameArr = cnColumn.Split('$');
            string enColumn = txtEnColumn.Text.Trim();
            enColumn = System.Text.RegularExpressions.Regex.Replace(enColumn, "\r\n", "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string[] EnNameArr = enColumn.Split('$');
            // Names are paired by position, so both boxes must hold the same number of lines. For
            // example, three Chinese lines against two English lines is rejected here.
            if (CnNameArr.Length != EnNameArr.Length)
                Function.AdminExamMsg(0, "<li>批量设置的分类中文名称和英文名称数据不相等</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            bool hasError = false;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < CnNameArr.Length; i++)
            {
                modelClass.CnName = CnNameArr[i];
                modelClass.EnName = EnNameArr[i];
                // Uniqueness is checked on the English name only. A colliding pair is skipped and
                // recorded, while the pairs around it are still added.
                if (bllClass.Exists(EnNameArr[i]))
                {
                    sb.Append(CnNameArr[i] + "的英文名称" + EnNameArr[i] + "已经存在<br>");
                    hasError = true;
                }
                else
                    bllClass.Add(modelClass);
            }
            // Drops the trailing "<br>" (4 characters) left by the last failure entry, so the list
            // ends cleanly.
            if (sb.ToString().EndsWith("<br>")) sb.Remove(sb.Length - 4, 4);
            // A partial batch still reports success, followed by the names that were not added.
            if (hasError)
            {
                Function.AdminExamMsg(1, "<li>成功批量添加分类</li><li>失败栏目：<br>" + sb.ToString() + "</li><li><a href='classlist.aspx'>返回分类列表</a></li>");
                return;
            }
            Function.AdminExamMsg(1, "<li>成功批量添加分类</li><li><a href='classlist.aspx'>返回分类列表</a></li>");
        }

        private void Exists() { }

        private B_ExamClass bllClass = new B_ExamClass();
        private M_ExamClass modelClass = new M_ExamClass();
        private B_Admin bllAdmin = new B_Admin();
        private B_Site bllSite = new B_Site();
        private M_Site modelSite = new M_Site();
    }
}

/*
 * Admin form that adds or edits one single-page record. Page_Load reads the Id query value, then
 * on the first request fills the file extension and class lists, injects the editor markup and,
 * when Id is nonzero, loads the record into the controls. Button2_Click validates the form, copies
 * the controls into modelSinglePage and rewrites upload paths in the content. It then inserts or
 * updates depending on Id, and for any button other than Button2 it also generates the page.
 * modelSite is loaded in Page_Load and later supplies the upload folder to the click handler.
 */
namespace ObriLin.ADMIN {
    using System;
    using D.BLL;
    using D.Common;
    using D.Model;

    public partial class admin_info_SetSinglePage : System.Web.UI.Page {

        /// <summary>
        /// Zero means a new record. Page_Load sets it from the query string, and Add replaces it
        /// with the new key so the result links can point at the saved page.
        /// </summary>
        private int Id = 0;


		#region 加载页面
        protected void Page_Load(object sender, EventArgs e) {
            bllAdmin.CheckIsLogin("SinglePage");
            modelSite = bllSite.GetModel();

            if (!string.IsNullOrEmpty(Request.QueryString["Id"])) {
                // An Id that fails to parse is swallowed and leaves 0, so the form behaves as an
                // add form.
                try { Id = Int32.Parse(Request.QueryString["Id"]); }
                catch { }
            }
            if (!this.Page.IsPostBack) {
                CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
                P_Go.ImageUrl = "../images/p_go.gif";
                FilePostfixBind();
                SinglePageClassBind();

                string editorCssVersion = modelSite.Editor;
                switch (editorCssVersion) {
                    case "fckeditor": txtContent.Style.Add("display", "none"); break;
                }

                string editor = B_Common.getEditorHTML("txtContent", "99%", "400px", "info|0");
                // The editor string carries script and content markup joined by '☂'. Part 0 goes
                // to LitJs and part 1 to LitContent, so a string without the separator makes the
                // index-1 access throw.
                LitJs.Text = editor.Split('☂')[0];
                LitContent.Text = editor.Split('☂')[1];

                // GetShow runs after both lists are bound, so its SelectedValue assignments can
                // find matching items.
                if (Id != 0)
                    GetShow();
            }
        }
		#endregion


		#region 绑定扩展名
        private void FilePostfixBind() {
            modelSite = bllSite.GetModel();
            string filePostfix = modelSite.FilePostfix;
            // FilePostfix is '|'-separated. For example, "html|htm" yields two list items, and the
            // first one is preselected.
            string[] filePostfixArr = filePostfix.Split('|');
            for (int i = 0; i < filePostfixArr.Length; i++) {
                ExpandName.Items.Add(new System.Web.UI.WebControls.ListItem(filePostfixArr[i].ToString(), filePostfixArr[i].ToString()));
            }
            ExpandName.Items[0].Selected = true;
        }
		#endregion


		#region 绑定专题分类列表
        private void SinglePageClassBind() {
            System.Data.DataTable dtClass = new System.Data.DataTable();
            // Each row's "name" becomes the item text and its "id" becomes the value, which
            // Button2_Click later parses back into ClassId.
            dtClass = bllClass.GetTree(0, "singlepage");
            for (int j = 0; j < dtClass.Rows.Count; j++) {
                SinglePageClass.Items.Add(new System.Web.UI.WebControls.ListItem(dtClass.Rows[j]["name"].ToString(), dtClass.Rows[j]["id"].ToString()));
            }
        }
		#endregion


		#region 提交
        protected void Button2_Click(object sender, EventArgs e) {
            // Exists reports a missing title, or a missing template when no outside URL is used,
            // through AdminMsg before any field is read.
            Exists();

            modelSinglePage.ClassId = Int32.Parse(SinglePageClass.SelectedValue);
            modelSinglePage.Title = txtTitle.Text.Trim();
            modelSinglePage.FilePath = txtFilePath.Text.Trim();
            modelSinglePage.FileName = txtFileName.Text.Trim();
            modelSinglePage.ExpandName = ExpandName.SelectedValue;
            modelSinglePage.Template = txtTemplate.Text.Trim();
            // int.Parse throws on empty or non-numeric text here, and the same applies to the
            // click count.
            modelSinglePage.OrderId = int.Parse(txtOrderId.Text);
            modelSinglePage.IsOutUrl = CheckIsOutUrl.Checked;
            modelSinglePage.OutUrl = txtOutUrl.Text;
            #region

            string content = Function.HtmlEncode(txtContent.Text);
            // The upload path is replaced with the {@ModelPicPath} placeholder,
            // case-insensitively, so GetShow can expand it again through ModelPicPath2Path. The
            // path is used as a regex pattern, so '.' in it matches any character.
            string modelPicPathPath = Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/info";
            content = System.Text.RegularExpressions.Regex.Replace(content, modelPicPathPath, "{@ModelPicPath}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Image and swf processing both run on the content after the placeholder substitution.
            if (ChImg.Checked)
                content = bllModelPicPath.DownModelPicPath(content, "img", "info");
            if (Chswf.Checked)
                content = bllModelPicPath.DownModelPicPath(content, "swf", "info");
            modelSinglePage.Content = content;

            #endregion
            modelSinglePage.AddTime = DateTime.Now;
            modelSinglePage.UpdateTime = DateTime.Now;
            modelSinglePage.Click = int.Parse(txtClick.Text.Trim());
            modelSinglePage.EnName = txtEnName.Text;
            modelSinglePage.Keywords = txtKeywords.Text;
            modelSinglePage.Description = txtDescription.Text;
            modelSinglePage.Image = txtImage.Text;
            modelSinglePage.Memo = Function.Encode(this.txtMemo.Text);
            modelSinglePage.MobileTemplate = txtMobileTemplate.Text.Trim();
            // An Id of zero inserts a record, and Add's return value becomes Id for the links in
            // the message. A nonzero Id updates the existing record instead.
            if (Id == 0) {
                Id = bllSinglePage.Add(modelSinglePage);
                // The sender's control ID selects the action: Button2 only saves, while any other
                // button also calls CreateSinglePage with false and then with true.
                if (((System.Web.UI.WebControls.Button)sender).ID == "Button2") {
                    Function.AdminMsg(1, "<li>成功添加单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a> <a href='info/SinglePageList.aspx?ParentId=" + SinglePageClass.SelectedValue + "'>返回同级列表</a> <a href='info/SetSinglePage.aspx?Id=" + Id + "'>修改单页</a> <a href='info/SetSinglePage.aspx'>添加单页</a></li>");
                } else {
                    bllSinglePage.CreateSinglePage(false, Id);
                    bllSinglePage.CreateSinglePage(true, Id);
                    Function.AdminMsg(1, "<li>成功添加并生成单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a> <a href='info/SinglePageList.aspx?ParentId=" + SinglePageClass.SelectedValue + "'>返回同级列表</a> <a href='info/SetSinglePage.aspx?Id=" + Id + "'>修改单页</a> <a href='info/SetSinglePage.aspx'>添加单页</a></li>");
                }
            } else {
                // The model is new on each request, so the key has to be copied from the query
                // value before Update is called.
                modelSinglePage.Id = Id;
                bllSinglePage.Update(modelSinglePage);
                if (((System.Web.UI.WebControls.Button)sender).ID == "Button2") {
                    Function.AdminMsg(1, "<li>成功修改单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a> <a href='info/SinglePageList.aspx?ParentId=" + SinglePageClass.SelectedValue + "'>返回同级列表</a> <a href='info/SetSinglePage.aspx?Id=" + Id + "'>修改单页</a> <a href='info/SetSinglePage.aspx'>添加单页</a></li>");
                } else {
                    bllSinglePage.CreateSinglePage(false, Id);
                    bllSinglePage.CreateSinglePage(true, Id);
                    Function.AdminMsg(1, "<li>成功修改并生成单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a> <a href='info/SinglePageList.aspx?ParentId=" + SinglePageClass.SelectedValue + "'>返回同级列表</a> <a href='info/SetSinglePage.aspx?Id=" + Id + "'>修改单页</a> <a href='info/SetSinglePage.aspx'>添加单页</a></li>");
                }
            }
        }
		#endregion


		#region 判断单页是否存在
        private void Exists() {
            if (txtTitle.Text.Trim().Length == 0) { Function.AdminMsg(0, "<li>请输入单页标题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
            if (!(this.CheckIsOutUrl.Checked) && txtTemplate.Text.Trim().Length == 0) { Function.AdminMsg(0, "<li>请选择模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        }
		#endregion


		#region 绑定数据
        private void GetShow() {
            modelSinglePage = bllSinglePage.GetModel(Id);
            this.txtTitle.Text = modelSinglePage.Title;
            this.txtFilePath.Text = modelSinglePage.FilePath;
            this.txtFileName.Text = modelSinglePage.FileName;
            this.ExpandName.SelectedValue = modelSinglePage.ExpandName;
            this.txtTemplate.Text = modelSinglePage.Template;
            this.txtMobileTemplate.Text = modelSinglePage.MobileTemplate;
            // This reverses the save path: the placeholder is expanded first, then the text is
            // HTML-decoded, mirroring the HtmlEncode and replacement done in Button2_Click.
            txtContent.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(modelSinglePage.Content, "info"));
            this.SinglePageClass.SelectedValue = modelSinglePage.ClassId.ToString();
            this.txtClick.Text = modelSinglePage.Click.ToString();
            this.txtOrderId.Text = modelSinglePage.OrderId.ToString();
            this.CheckIsOutUrl.Checked = modelSinglePage.IsOutUrl;
            this.txtOutUrl.Text = modelSinglePage.OutUrl;
            this.txtEnName.Text = modelSinglePage.EnName;
            this.txtKeywords.Text = modelSinglePage.Keywords;
            this.txtDescription.Text = modelSinglePage.Description;
            this.txtImage.Text = modelSinglePage.Image;
            // Decode mirrors the Encode applied to Memo when the form is saved.
            this.txtMemo.Text = Function.Decode(modelSinglePage.Memo);
            // The outside-URL row is shown only when the record is flagged IsOutUrl.
            if (modelSinglePage.IsOutUrl) { OutUrl.Attributes.Add("style", ""); } else { OutUrl.Attributes.Add("style", "display:none"); }
        }
        #endregion
        #region -------------------------



        private B_Admin bllAdmin = new B_Admin();
        private B_Site bllSite = new B_Site();
        /// <summary>
        /// GetModel replaces this object in Page_Load on every request, so the click handler reads
        /// the site settings loaded for that request.
        /// </summary>
        private M_Site modelSite = new M_Site();

        private string filepath = string.Empty;




        private B_SinglePage bllSinglePage = new B_SinglePage();
        /// <summary>
        /// GetShow fills this object when an edit loads, and Button2_Click fills it from the
        /// controls before saving.
        /// </summary>
        private M_SinglePage modelSinglePage = new M_SinglePage();
        B_Class bllClass = new B_Class();
        private M_Class modeClass = new M_Class();
        
        D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();

        #endregion
    }
}

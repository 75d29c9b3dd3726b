/*
 * Mobile member form for submitting an article. Page_Load checks the member login, reads the
 * target column from the query string and, on first load, fills the column list. Button1_Click
 * validates the title, collects and encodes the field values, and uploads an optional image. It
 * then lays every value out as a row of a name/value/type table and hands the table to
 * bllModel.AddInfoModel for the "D_U_Article" record. The closing message says the record waits
 * for review, because Auditing is set to "0".
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class user_m_addarticle : System.Web.UI.Page
{
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();

    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();

    private B_Column bllColumn = new B_Column();
    private B_UpLoadPic bllUploadPic = new B_UpLoadPic();

    private B_Model bllModel = new B_Model();
    /// <summary>
    /// Stays 0 when "colid" is missing or is not an integer. It preselects the column and is
    /// carried into the "continue adding" link.
    /// </summary>
    private int colid;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Login is checked before GetLoginModel so the member model belongs to the signed-in user.
        bllUser.CheckIsLoginToMobile(); modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["colid"]))
        {
            try
            {
                colid = int.Parse(Request.QueryString["colid"]);
            }
            catch { }
        }

        // The double negation is true only when the page is not a postback, so the column list is
        // built once.
        if (!this.Page.IsPostBack != false)
        {
            modelSite = bllSite.GetModel();
            this.Page.Title = "发布文章-" + modelSite.SiteName;

            DataTable dtClass = new DataTable();
            dtClass = bllColumn.GetList(1, false);
            if (dtClass.Rows.Count > 0)
            {
                for (int i = 0; i < dtClass.Rows.Count; i++)
                {
                    // The display text is CnName and the item value is ColId, which Button1_Click
                    // later parses back into Class_Id.
                    this.ObriLin_Class.Items.Add(new ListItem(dtClass.Rows[i]["CnName"].ToString(), dtClass.Rows[i]["ColId"].ToString()));
                }
                // Selects the first column as a default. The SelectedValue assignment below
                // replaces it with the column from the query string.
                this.ObriLin_Class.Items[0].Selected = true;
            }
            dtClass.Dispose();
            dtClass.Clear();
            this.ObriLin_Class.SelectedValue = colid.ToString();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        //数据固定值
        String InsertWeb = "set_Article.aspx";
        //会员登录信息标志
        String UserId = "0";
        // With no "ObriLinUser" cookie the record keeps UserId "0". Otherwise the id is taken from
        // the cookie as it stands.
        if (Request.Cookies["ObriLinUser"] != null)
        {
            UserId = Request.Cookies["ObriLinUser"]["UserId"];
        }
        String UserName = "";
        if (Request.Cookies["ObriLinUser"] != null)
        {
            // The stored user name is DES-decrypted first and URL-decoded second. Reversing the
            // order would decode the cipher text instead.
            UserName = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["UserName"]));
        }
        //管理员信息标志
        int AdminId = 0;
        String AdminName = "";

        string Ip = Function.GetIp();
        String UpdateTime = DateTime.Now.ToString();
        String Click = "0";
        // Title, author, source and content all pass through Function.Encode before storage. Only
        // the content keeps its surrounding whitespace.
        string Title = Function.Encode(ObriLin_Title.Text.Trim());
        string Color = "#000000";
        string Author = Function.Encode(ObriLin_Author.Text.Trim());
        string Source = Function.Encode(ObriLin_Source.Text.Trim());
        string Multiple = string.Empty;
        string Content = Function.Encode(ObriLin_Content.Text);
        string ImageText = string.Empty;
        string ImageText_small = string.Empty;
        // The upload runs only when a file was chosen. The thumbnail's name comes from the full
        // image's stored path, so "…/abc.jpg" yields "small_abc".
        if (ObriLin_ImageText.PostedFile.FileName.Length > 0)
        {
            ImageText = bllUploadPic.UploadJianJiePic(ObriLin_ImageText.PostedFile, 46, FilePicPath.Text);
            ImageText_small = bllUploadPic.UploadJianJiePicToSuoLue(ObriLin_ImageText.PostedFile, 46, FilePicPath.Text, "small_" + Path.GetFileNameWithoutExtension(ImageText));
        }
        // Members cannot set these display flags, so each starts as "False".
        string IsRecommend = "False";
        string IsFocus = "False";
        string IsHeader = "False";
        string IsTop = "False";
        int Class_Id = 0;
        string Class = string.Empty;
        // A failed parse leaves Class_Id at 0 and Class empty. The tree glyphs are removed from
        // the label, so "┃┣News" becomes "News".
        try
        {
            Class_Id = int.Parse(ObriLin_Class.SelectedValue);
            Class = ObriLin_Class.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        // Marks the record as unreviewed, which matches the closing message.
        string Auditing = "0";
        // AddHours(0) leaves the current time unchanged.
        string AddTime = DateTime.Now.AddHours(0).ToString();
        //会员录入标志
        string UserInsertWeb = "";
        string UploadFile = "";
        int UploadFile_click = 0;
        Boolean IsDelete = false;
        string suijishu = string.Empty;
        // Each row describes one field of the new record. Column 0 holds the field name, column 1
        // the value, and column 2 a type tag such as VarChar, Integer, Date, Boolean or
        // LongVarChar.
        System.Data.DataTable myTable = new System.Data.DataTable();
        myTable.Columns.Add(new System.Data.DataColumn("FieldName", typeof(string)));
        myTable.Columns.Add(new System.Data.DataColumn("FieldValue", typeof(string)));
        myTable.Columns.Add(new System.Data.DataColumn("FieldData", typeof(string)));

        DataRow dr = null;
        dr = myTable.NewRow();
        dr[0] = "InsertWeb";
        dr[1] = InsertWeb;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "UserId";
        dr[1] = UserId;
        dr[2] = "Integer";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "UserName";
        dr[1] = UserName;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);

        dr = myTable.NewRow();
        dr[0] = "AdminId";
        dr[1] = AdminId;
        dr[2] = "Integer";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "AdminName";
        dr[1] = AdminName;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();

        dr[0] = "Ip";
        dr[1] = Ip;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);

        dr = myTable.NewRow();
        dr[0] = "UpdateTime";
        dr[1] = UpdateTime;
        dr[2] = "Date";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "Click";
        dr[1] = Click;
        dr[2] = "Integer";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "Tag";
        dr[1] = "";
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "IsComment";
        dr[1] = "False";
        dr[2] = "Boolean";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();

        dr[0] = "Title";
        dr[1] = Title;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);

        dr = myTable.NewRow();
        dr[0] = "Color";
        dr[1] = Color;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);

        dr = myTable.NewRow();
        dr[0] = "Author";
        dr[1] = Author;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);

        dr = myTable.NewRow();
        dr[0] = "Source";
        dr[1] = Source;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);

        dr = myTable.NewRow();
        dr[0] = "Multiple";
        dr[1] = Multiple;
        dr[2] = "LongVarChar";
        myTable.Rows.Add(dr);

        dr = myTable.NewRow();
        dr[0] = "Content";
        dr[1] = Content;
        dr[2] = "LongVarChar";
        myTable.Rows.Add(dr);
        // Both image rows are added only when an upload produced a path. Records without an image
        // omit these two fields entirely.
        if (ImageText.Length > 0)
        {
            dr = myTable.NewRow();
            dr[0] = "ImageText";
            dr[1] = ImageText;
            dr[2] = "VarChar";
            myTable.Rows.Add(dr);

            dr = myTable.NewRow();
            dr[0] = "ImageText_small";
            dr[1] = ImageText_small;
            dr[2] = "VarChar";
            myTable.Rows.Add(dr);
        }

        dr = myTable.NewRow();
        dr[0] = "IsRecommend";
        dr[1] = IsRecommend;
        dr[2] = "Boolean";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "IsFocus";
        dr[1] = IsFocus;
        dr[2] = "Boolean";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "IsHeader";
        dr[1] = IsHeader;
        dr[2] = "Boolean";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();

        dr[0] = "IsTop";
        dr[1] = IsTop;
        dr[2] = "Boolean";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "Class";
        dr[1] = Class;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "Class_Id";
        dr[1] = Class_Id;
        dr[2] = "Integer";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "Auditing";
        dr[1] = Auditing;
        dr[2] = "Integer";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "AddTime";
        dr[1] = AddTime;
        dr[2] = "Date";
        myTable.Rows.Add(dr);
        //会员录入标志
        dr = myTable.NewRow();

        dr[0] = "UserInsertWeb";
        dr[1] = UserInsertWeb;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();

        dr[0] = "UploadFile";
        dr[1] = UploadFile;
        dr[2] = "LongVarChar";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "UploadFile_click";
        dr[1] = UploadFile_click;
        dr[2] = "Integer";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "IsDelete";
        dr[1] = IsDelete;
        dr[2] = "Boolean";
        myTable.Rows.Add(dr);
        dr = myTable.NewRow();
        dr[0] = "suijishu";
        dr[1] = suijishu;
        dr[2] = "VarChar";
        myTable.Rows.Add(dr);
        // All field rows must be in the table before this single call, which receives the target
        // name and the whole table.
        bllModel.AddInfoModel("D_U_Article", myTable);

        // The link reuses colid, so the next form preselects the same column.
        Function.MobileMsg(1, "<li>成功添加信息,等待我们的审核</li><li><a href='addarticle.aspx?colid=" + colid + "'>继续添加信息</a></li>");
    }
    /// <summary>
    /// Only an empty or whitespace-only title is rejected. The other fields are not checked here.
    /// </summary>
    private void Exists()
    {
        if (this.ObriLin_Title.Text.Trim().Length == 0)
        {
            Function.MobileMsg(0, "<li>标题不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}

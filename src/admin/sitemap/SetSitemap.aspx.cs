/*
 * Creates or edits a sitemap definition: a chosen content model, an XML fragment template for each
 * entry, the output file name and path, an item count, and a type of google or baidu. An Id in the
 * query string loads the stored record into the form and locks the model and the type; without an
 * Id, the google template is shown. The type drives helpers that build the read-only XML header
 * and footer around the editable fragment, the tag-insert buttons and the default fragment. Saving
 * validates the form, then adds or updates through B_Sitemap and can also generate the sitemap.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using System.Text;
public partial class admin_sitemap_SetSitemap : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_Sitemap bllSitemap = new D.BLL.B_Sitemap();
    D.Model.M_Sitemap modelSitemap = new D.Model.M_Sitemap();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    /// <summary>
    /// 0 means a new sitemap. A non-numeric Id also stays 0 and so opens the add form.
    /// </summary>
    private int Id = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Sitemap");
        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        // The lists and defaults are built only on the first load; postbacks keep the state of the
        // controls.
        if (Page.IsPostBack == false)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            //模型
            DataTable table = new DataTable();
            table = bllInfoModel.GetList();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Each item shows the model name and carries the table name as its value. The
                // table name is what gets saved and what is used for field lookups.
                DropDownList1.Items.Add(new ListItem(table.Rows[i]["ModelName"].ToString(), table.Rows[i]["TableName"].ToString()));
            }
            if (Id != 0)
            {
                GetShow();
            }
            else
            {
                // A new sitemap starts with the google helpers and fragment.
                LitCode.Text = GetCode("google");
                LitxmlStart.Text = GetxmlStart("google");
                LitxmlEnd.Text = GetxmlEnd("google");
                txtXML.Text = GetDefault("google");
            }
        }
    }
    /// <summary>
    /// 获取XML头部信息
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetxmlStart(string type)
    {
        StringBuilder sb = new StringBuilder();

        // The type is lowercased, so Google and google both match, and any other type yields an
        // empty string. The markup is HTML-escaped so the XML opening tags appear as text on the
        // page.
        switch (type.ToLower())
        {
            case "google":
                sb.AppendLine("<font color=\"#a31515\"><span>&lt;?xml version=&quot;1.0&quot; encoding=&quot;UTF-8&quot;?&gt;</span><br/>");
                sb.AppendLine("<span>&lt;urlset xmlns=&quot;http://www.sitemaps.org/schemas/sitemap/0.9&quot;&gt;</span><br/>");
                sb.AppendLine("<span style=\"padding-left: 10px\">&lt;url&gt;</span></font>");
                break;

            // The baidu header declares urlset without a namespace.
            case "baidu":
                sb.AppendLine("<font color=\"#a31515\"><span>&lt;?xml version=\"1.0\" encoding=\"utf-8\" ?&gt;</span><br/>");
                sb.AppendLine("<span>&lt;urlset&gt;</span><br/>");
                sb.AppendLine("<span style=\"padding-left:10px\">&lt;url&gt;</span></font>");
                break;
        }
        return sb.ToString();
    }
    /// <summary>
    /// 获取XML末尾信息
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetxmlEnd(string type)
    {
        StringBuilder sb = new StringBuilder();
        // Closes the same tags that GetxmlStart opens, for the same two types. Any other type
        // yields an empty string.
        switch (type.ToLower())
        {
            case "google":
                sb.AppendLine("<font color=\"#a31515\"><span style=\"padding-left: 10px\">&lt;/url&gt;</span><br/>");
                sb.AppendLine("<span>&lt;/urlset&gt;</span></font>");
                break;
            case "baidu":
                sb.AppendLine("<font color=\"#a31515\"><span style=\"padding-left:10px\">&lt;/url&gt;</span><br/>");
                sb.AppendLine("&lt;/urlset&gt;</font>");
                break;
        }
        return sb.ToString();
    }
    /// <summary>
    /// 获取代码
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetCode(string type)
    {
        StringBuilder sb = new StringBuilder();
        // Each button calls the client-side CreateRange with txtXML and a tag snippet to insert
        // there. The title text lists the allowed values, and the baidu snippets come prefilled
        // with daily and 0.8.
        switch (type.ToLower())
        {
            case "google":
                sb.AppendLine("<input id=\"C_Button1\" type=\"button\" value=\"<loc></loc>\" class=\"btn\" onclick=\"CreateRange('txtXML','<loc>{D_F_InfoUrl}</loc>')\" title=\"该页的网址(必填)\" />");
                sb.AppendLine("<input id=\"C_Button2\" type=\"button\" value=\"<lastmod>\" class=\"btn\" onclick=\"CreateRange('txtXML','<lastmod></lastmod>')\" title=\"该文件上次修改的日期(可选)\" />");
                sb.AppendLine("<input id=\"C_Button3\" type=\"button\" value=\"<changefreq>\" class=\"btn\" onclick=\"CreateRange('txtXML','<changefreq></changefreq>')\" title=\"页面可能发生更改的频率(可选)&#13;always hourly daily weekly monthly yearly never\" />");
                sb.AppendLine("<input id=\"C_Button4\" type=\"button\" value=\"<priority>\" class=\"btn\" onclick=\"CreateRange('txtXML','<priority></priority>')\" title=\"此网址的优先级(可选)&#13;有效值范围从 0.0 到 1.0&#13;一个网页的默认优先级为 0.5\" />");
                break;
            case "baidu":
                sb.AppendLine("<input id=\"C_Button1\" type=\"button\" value=\"<loc></loc>\" class=\"btn\" onclick=\"CreateRange('txtXML','<loc>{D_F_InfoUrl}</loc>')\" title=\"必填,URL链接地址,长度不得超过256字节\" />");
                sb.AppendLine("<input id=\"C_Button2\" type=\"button\" value=\"<lastmod></lastmod>\" class=\"btn\" onclick=\"CreateRange('txtXML','<lastmod></lastmod>')\" title=\"可以不提交该标签,用来指定该链接的最后更新时间\" />");
                sb.AppendLine("<input id=\"C_Button3\" type=\"button\" value=\"<changefreq></changefreq>\" class=\"btn\" onclick=\"CreateRange('txtXML','<changefreq>daily</changefreq>')\" title=\"可以不提交该标签,用这个标签告诉此链接可能会出现的更新频率\" />");
                sb.AppendLine("<input id=\"C_Button4\" type=\"button\" value=\"<priority></priority>\" class=\"btn\" onclick=\"CreateRange('txtXML','<priority>0.8</priority>')\" title=\"可以不提交该标签,用来指定此链接相对于其他链接的优先权比值，此值定于0.0-1.0之间\" />");
                break;
        }
        return sb.ToString();
    }
    /// <summary>
    /// 获取默认代码
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetDefault(string type)
    {
        StringBuilder sb = new StringBuilder();
        // Unlike the other helpers, this switch does not lowercase the type, so only an exact
        // google or baidu matches. Both give the same loc fragment with the {D_F_InfoUrl}
        // placeholder.
        switch (type)
        {
            case "google":
                sb.Append("<loc>{D_F_InfoUrl}</loc>");
                break;
            case "baidu":
                sb.Append("<loc>{D_F_InfoUrl}</loc>");
                break;
        }
        return sb.ToString();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string TableName = DropDownList1.SelectedValue;
        // A value of 0 is treated as no model chosen, and nothing is loaded.
        if (TableName != "0")
        {
            //可用字段
            DataTable table = new DataTable();
            // Shows the fields of the chosen model's table and proposes the model's ModelEnName as
            // the storage path, overwriting any path typed earlier.
            table = bllField.GetList(TableName);
            DataList1.DataSource = table;
            DataList1.DataBind();
           
            //匹配栏目节点
            modelInfoModel = bllInfoModel.GetModel(TableName);
            txtPath.Text = modelInfoModel.ModelEnName;
        }
    }
    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validation runs first so that empty fields and a non-numeric item count are reported
        // before the count is parsed.
        Exists();
        string Name = txtName.Text.Trim();
        string TableName = DropDownList1.SelectedValue;
        string InfoNum = txtInfoNum.Text.Trim();
        string Type = RadType.SelectedValue;
        // The fragment, name, file name and path are trimmed; Content is saved exactly as typed.
        string XML = txtXML.Text.Trim();
        string FileName = txtFileName.Text.Trim();
        string Path = txtPath.Text.Trim();
        string Content = txtContent.Text;

        modelSitemap.Name = Name;
        modelSitemap.TableName = TableName;
        modelSitemap.InfoNum = int.Parse(InfoNum);
        modelSitemap.Type = Type;
        modelSitemap.XML = XML;
        modelSitemap.FileName = FileName;
        modelSitemap.Path = Path;
        modelSitemap.Content = Content;
        // Both timestamps are set to the current time, on an add and on an update alike.
        modelSitemap.AddTime = DateTime.Now;
        modelSitemap.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new record's Id, which the generate step and the result links then
            // use.
            Id = bllSitemap.Add(modelSitemap);
            // Both buttons share this handler. The one whose ID is Button2 also generates the
            // sitemap right after saving.
            if (((Button)sender).ID == "Button2")
            {
                bllCreate.CreateSitemap(Id);
                Function.AdminMsg(1, "<li>成功添加并生成Sitemap</li><li><a href='sitemap/sitemaplist.aspx'>返回列表</a> <a href='sitemap/setsitemap.aspx'>继续添加</a> <a href='sitemap/setsitemap.aspx?Id=" + Id + "'>修改信息</a></li>");
            }
            else
            {
                Function.AdminMsg(1, "<li>成功添加Sitemap</li><li><a href='sitemap/sitemaplist.aspx'>返回列表</a> <a href='sitemap/setsitemap.aspx'>继续添加</a> <a href='sitemap/setsitemap.aspx?Id=" + Id + "'>修改信息</a></li>");
            }
        }
        else
        {
            // For an edit, the Id from the query string makes the update apply to the loaded
            // record.
            modelSitemap.Id = Id;
            bllSitemap.Update(modelSitemap);
            if (((Button)sender).ID == "Button2")
            {
                bllCreate.CreateSitemap(Id);
                Function.AdminMsg(1, "<li>成功修改并生成Sitemap</li><li><a href='sitemap/sitemaplist.aspx'>返回列表</a> <a href='sitemap/setsitemap.aspx'>继续添加</a> <a href='sitemap/setsitemap.aspx?Id=" + Id + "'>修改信息</a></li>");
            }
            else
            {
                Function.AdminMsg(1, "<li>成功修改itemap</li><li><a href='sitemap/sitemaplist.aspx'>返回列表</a> <a href='sitemap/setsitemap.aspx'>继续添加</a> <a href='sitemap/setsitemap.aspx?Id=" + Id + "'>修改信息</a></li>");
            }
        }

    }
    /// <summary>
    /// 类型改变触发事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RadType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Switching the type replaces the helper markup and resets txtXML to that type's default
        // fragment, which discards the edited fragment.
        string type = RadType.SelectedValue;
        LitCode.Text = GetCode(type);
        LitxmlStart.Text = GetxmlStart(type);
        LitxmlEnd.Text = GetxmlEnd(type);
        txtXML.Text = GetDefault(type);
    }
    /// <summary>
    /// 显示信息
    /// </summary>
    private void GetShow()
    {
        // Loads the record named by the query-string Id and copies it into the form, including the
        // field list for its table.
        modelSitemap = bllSitemap.GetModel(Id);

        txtName.Text = modelSitemap.Name;
        txtInfoNum.Text = modelSitemap.InfoNum.ToString();
        DropDownList1.SelectedValue = modelSitemap.TableName;
        // The model and type are locked once a sitemap exists, so an edit keeps the stored table
        // and type.
        DropDownList1.Enabled = false;
        //可用字段
        DataTable table = new DataTable();
        table = bllField.GetList(modelSitemap.TableName);
        DataList1.DataSource = table;
        DataList1.DataBind();
        RadType.SelectedValue = modelSitemap.Type;
        RadType.Enabled = false;
        LitCode.Text = GetCode(modelSitemap.Type);
        LitxmlStart.Text = GetxmlStart(modelSitemap.Type);
        LitxmlEnd.Text = GetxmlEnd(modelSitemap.Type);
        txtXML.Text = GetDefault(modelSitemap.Type);

        // The stored fragment replaces the default fragment.
        txtXML.Text = modelSitemap.XML;
        txtFileName.Text = modelSitemap.FileName;
        txtPath.Text = modelSitemap.Path;
        txtContent.Text = modelSitemap.Content;
    }
    /// <summary>
    /// 合法性验证
    /// </summary>
    private void Exists()
    {
        // Each failed check reports its message through AdminMsg, with a link back to the previous
        // page.
        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>名称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (DropDownList1.SelectedValue == "0")
            Function.AdminMsg(0, "<li>请指定模型</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtXML.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>XML Sitemaps不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtFileName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>文件名称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPath.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>文件存放路径不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // CheckNumber checks the item count, which Button1_Click later reads with int.Parse.
        if(!Function.CheckNumber(txtInfoNum.Text.Trim()))
            Function.AdminMsg(0, "<li>显示条数只能够输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
}

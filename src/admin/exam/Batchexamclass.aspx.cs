/*
 * Admin page that creates several exam categories in one step. Each line of the name box becomes
 * its own category under the parent picked from a dropdown, and all of them share the same
 * content, order number and timestamps. Page_Load checks the admin permission and reads an
 * optional Id from the query string. On first load only, it also fills the parent dropdown from
 * the exam category tree. Button1_Click then fills one model and saves it once per line.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;


using D.BLL;
using D.Common;
using D.Model;


public partial class admin_exam_Batchexamclass : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();

    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamThemeClass", "exam");

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A malformed Id is swallowed by the empty catch, and Id stays 0.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";

            DataTable dt = new DataTable();
            dt = bllClass.GetTree(0,"exam");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Stored category names carry a suffix after the ☂ separator, and only the part
                // before it is shown.
                ParentId.Items.Add(new ListItem(dt.Rows[i]["name"].ToString().Split('☂')[0], dt.Rows[i]["Id"].ToString()));

            }
        }
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string str = txtName.Text.Trim();

        //去掉回车
        str = Regex.Replace(str, "\\r\\n", "$", RegexOptions.IgnoreCase);
        // Each CRLF pair has just been turned into $, so this split gives one entry per line:
        // "a\r\nb" becomes ["a","b"]. A name that itself contains $ is also split.
        string[] radStr = str.Split('$');


        modelClass.ParentId = int.Parse(ParentId.SelectedValue);
        modelClass.Content = txtContent.Text;
        modelClass.AddTime = DateTime.Now;
        modelClass.UpdateTime = DateTime.Now;
        modelClass.Type = "exam";
        // int.Parse throws on a blank or non-numeric order number, and that happens before any
        // category is saved.
        modelClass.OrderId = int.Parse(txtOrderId.Text);


        for (int i = 0; i < radStr.Length; i++)
        {
            // The same model instance is reused and only Name changes per pass, so every new
            // category gets the same parent, content, order and times. The radio value goes after
            // ☂, which other pages drop by splitting on that character.
            modelClass.Name = radStr[i] + "☂" + RadIsAdd.SelectedValue;
            bllClass.Add(modelClass);
        }

        Function.AdminExamMsg(1, "<li>成功添分类</li><li><a href=\"examclasslist.aspx\">返回分类列表</a></li>");
    }
}

/*
 * Shows one memo named by the Id query string and marks it as read through SetRead. The load, the
 * read mark and the display all happen only on first load, after the login check. The title,
 * content, date and creation time are written into literals, with the date shown in short form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_other_ShowNotandum : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Literal LitTitle;
    protected Literal LitContent;
    protected Literal LitDate;
    protected Literal LitAddTime;
    protected HtmlForm form1;
    private B_Notandum bllNotandum = new B_Notandum();
    private M_Notandum modelNotandum = new M_Notandum();
    private B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// Stays 0 when the query value is missing or not a number.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            modelNotandum = bllNotandum.GetModel(Id);
            // Marking as read happens each time the page is first opened, right after the record
            // is fetched.
            bllNotandum.SetRead(Id);
            LitTitle.Text = modelNotandum.Title;
            // Content goes into a Literal, so it is emitted as markup.
            LitContent.Text = modelNotandum.Content;
            LitDate.Text = modelNotandum.Date.ToShortDateString();
            LitAddTime.Text = modelNotandum.AddTime.ToString();
        }
    }
}

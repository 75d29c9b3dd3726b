/*
 * Serves the admin form for one effect entry, which holds a name, a picture, an image list, a
 * page, script and HTML code, and a text encoding. Page_Load checks the login and reads Id from
 * the query string. On first load with a nonzero Id, GetShow loads the entry into the controls.
 * Button2_Click saves with Add when Id is 0 or Update otherwise. When the clicking button's ID is
 * Button3, it also calls CreateJS for the saved Id.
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

public partial class admin_ad_setpurpose : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Purpose bllPurpose = new B_Purpose();
    private M_Purpose modelPurpose = new M_Purpose();
    /// <summary>
    /// 0 means a new entry; a missing or non-numeric Id in the query string leaves it at 0.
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
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0) GetShow();
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        modelPurpose.Name = txtName.Text.Trim();
        modelPurpose.Pic = txtPic.Text;
        // The lines of the image box are joined with "$", so "a.gif\r\nb.gif" becomes
        // "a.gif$b.gif". GetShow turns each "$" back into a line break.
        modelPurpose.Image = txtImage.Text.Replace("\r\n", "$");
        modelPurpose.Page = txtPage.Text.Trim();
        modelPurpose.jsCode = txtjsCode.Text;
        modelPurpose.htmlCode = txthtmlCode.Text;
        modelPurpose.AddTime = DateTime.Now;
        modelPurpose.UpdateTime = DateTime.Now;
        modelPurpose.Encoding = RadEncoding.SelectedValue;
        string RemindText = string.Empty;
        if (Id == 0)
        {
            // Add runs first because CreateJS below is called with the Id it returns.
            Id = bllPurpose.Add(modelPurpose);
            // The same handler serves both buttons, so the sender's ID decides whether the JS file
            // is generated after saving.
            if (((Button)sender).ID == "Button3")
            {
                bllPurpose.CreateJS(Id);
                RemindText = "成功添加信息并生成JS文件";
            }
            else
            {
                RemindText = "成功添加信息";
            }
            Function.AdminMsg(1, "<li>" + RemindText + "</li><li><a href='ad/purposelist.aspx'>返回特效列表</a> <a href='ad/setpurpose.aspx?Id=" + Id + "'>修改信息</a> <a href='ad/setpurpose.aspx'>继续添加</a></li>");
        }
        else
        {
            modelPurpose.Id = Id;
            bllPurpose.Update(modelPurpose);
            if (((Button)sender).ID == "Button3")
            {
                bllPurpose.CreateJS(Id);
                RemindText = "成功修改信息并生成JS文件";
            }
            else
            {
                RemindText = "成功修改信息";
            }
            Function.AdminMsg(1, "<li>" + RemindText + "</li><li><a href='ad/purposelist.aspx'>返回特效列表</a> <a href='ad/setpurpose.aspx?Id=" + Id + "'>修改信息</a> <a href='ad/setpurpose.aspx'>继续添加</a></li>");
        }
    }

    private void GetShow()
    {
        modelPurpose = bllPurpose.GetModel(Id);
        txtName.Text = modelPurpose.Name;
        txtPic.Text = modelPurpose.Pic;
        txtPage.Text = modelPurpose.Page;
        txtImage.Text = modelPurpose.Image.Replace("$", "\r\n");
        txtjsCode.Text = modelPurpose.jsCode;
        txthtmlCode.Text = modelPurpose.htmlCode;
        RadEncoding.SelectedValue = modelPurpose.Encoding;
    }
}

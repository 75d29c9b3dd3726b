/*
 * Adds or edits a weather entry made of a name and an HTML snippet. Id comes from the query string
 * on every request. On first load a nonzero Id prefills the form, and on submit it chooses between
 * Add and Update. The result message links to the list, to editing the saved entry and to adding
 * another.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;

public partial class admin_other_Setweather : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Weather bllWeather = new B_Weather();
    D.Model.M_Weather modelWeather = new D.Model.M_Weather();
    int Id = 0;

    #region 读取数据

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or non-numeric Id stays 0, which means add mode.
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
    #endregion
    #region 赋值给表单
    private void GetShow()
    {
        modelWeather = bllWeather.GetModel(Id);
        txtName.Text = modelWeather.Name;
        txtHtml.Text = modelWeather.Html;
    }
    #endregion

    #region 添加
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelWeather.Name = txtName.Text.Trim();
        // The HTML is stored untrimmed, unlike the name.
        modelWeather.Html = txtHtml.Text;
        modelWeather.AddTime = DateTime.Now;
        modelWeather.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // The id returned by Add makes the edit link point at the new entry.
            Id = bllWeather.Add(modelWeather);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='other/weatherlist.aspx'>返回信息列表</a> <a href='other/setweather.aspx?Id=" + Id + "'>修改信息</a> <a href='other/setweather.aspx'>继续添加</a></li>");
        }
        else
        {
            modelWeather.Id = Id;
            bllWeather.Update(modelWeather);
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='other/weatherlist.aspx'>返回信息列表</a> <a href='other/setweather.aspx?Id=" + Id + "'>修改信息</a> <a href='other/setweather.aspx'>继续添加</a></li>");
        }
    }
    #endregion
}

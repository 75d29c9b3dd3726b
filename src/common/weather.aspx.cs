/*
 * Registers B_Weather with AjaxPro so the page's script can call it, and exposes the Id query
 * value to the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;

public partial class common_Weather : System.Web.UI.Page
{
    D.BLL.B_Weather bllWeather = new D.BLL.B_Weather();
    /// <summary>
    /// Protected so the .aspx markup can read it; it stays 0 when missing or not an integer.
    /// </summary>
    protected int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        //获得参数
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        #region 注册AJAX
        Utility.RegisterTypeForAjax(typeof(D.BLL.B_Weather));  
        #endregion
    }
}

/*
 * Frame page of the exam admin area. Each load points the stylesheet at the exam skin, loads
 * Info.aspx into InfoFrame and fetches the logged-in admin's model.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;


public partial class admin_exam_main : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_PowerGroup modelPowerGroup = new M_PowerGroup();
    B_Iframe bllIframe = new B_Iframe();
    M_Iframe modelIframe = new M_Iframe();
    #region 系统常规
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        CssName.Attributes.Add("href", "../css/exam/css.css");
        // Both attributes are set on every request, postbacks included, not only on the first
        // load.
        InfoFrame.Attributes.Add("src", "Info.aspx");
        #region 验证权限
        modelAdmin = bllAdmin.GetLoginModel();
        #endregion
    }
}

/*
 * Backs the admin left-hand menu page. It requires a logged-in admin, loads that admin's model,
 * points the stylesheet at the current skin folder and exposes the Id query value to the markup as
 * LeftId.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using AjaxControlToolkit;

    public partial class admin_left : System.Web.UI.Page
    {
        B_Admin bllAdmin = new B_Admin();
        D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
        B_Create bllCreate = new B_Create();
        B_InfoModel bllInfoModel = new B_InfoModel();
        B_InsertWeb bllInsertWeb = new B_InsertWeb();
        B_UserModel bllUserModel = new B_UserModel();
        B_Form bllForm = new B_Form();
        B_Common bllCommon = new B_Common();
        B_FormInfo bllFormInfo = new B_FormInfo();
        /// <summary>
        /// Protected so the .aspx markup can read it.
        /// </summary>
        protected int LeftId = 0;
		protected void Page_Load(object sender, EventArgs e)
		{
            bllAdmin.CheckIsLogin();
                modelAdmin = bllAdmin.GetLoginModel();
                CssName.Attributes.Add("href", "css/skin/" + D.Common.Function.GetCssName() + "/css.css");
                if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
                {
                    try
                    {
                        // A missing Id, or one that is not an integer, leaves LeftId at 0 because
                        // the parse failure is swallowed. For example, "7" gives 7 and "abc" gives
                        // 0.
                        LeftId = int.Parse(Request.QueryString["Id"]);
                    }
                    catch { }
                }
		}
    }

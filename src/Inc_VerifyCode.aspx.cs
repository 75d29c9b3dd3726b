/*
 * Serves a verification-code image: on first load it creates a code, stores its lowercased and
 * encrypted form in session under CheckCode, and draws the image onto the response.
 */
using System;
using System.Web.UI;

public partial class Inc_VerifyCode : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    D.Common.VerifyCode v = new D.Common.VerifyCode();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        if (!Page.IsPostBack)
        {
            string ValidateValue = v.CreateVerifyCode();
            Session["CheckCode"] = D.Common.Function.Encrypt(ValidateValue.ToLower(), 0);
            v.CreateImageOnPage(ValidateValue, Context);
        }
    }

}

/*
 * Backs an exam admin page: each load runs the exam login check first and then stores the
 * logged-in admin's model in a field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_exam_ObriLin : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    private D.Model.M_PowerGroup modelPowerGroup = new D.Model.M_PowerGroup();
    private D.BLL.B_Iframe bllIframe = new D.BLL.B_Iframe();
    private D.Model.M_Iframe modelIframe = new D.Model.M_Iframe();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before the model is read, so GetLoginModel is only reached once
        // CheckExamIsLogin has returned.
        bllAdmin.CheckExamIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
    }
}

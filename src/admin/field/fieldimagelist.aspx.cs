/*
 * Shows every field image in a repeater and deletes one when its Del command fires. Page_Load
 * checks the login and binds the list only on first load. RepFieldImage_ItemCommand parses the
 * row's CommandArgument as the image id, deletes the image on Del and rebinds after any command,
 * so the list shows the change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

public class admin_field_fieldimagelist : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected ScriptManager ScriptManager1;
    protected Repeater RepFieldImage;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    D.BLL.B_FieldImage bllFieldImage = new D.BLL.B_FieldImage();
    D.Model.M_FieldImage modelFieldImage = new D.Model.M_FieldImage();
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            FieldImageBind();
        }
    }

    private void FieldImageBind()
    {
        RepFieldImage.DataSource = bllFieldImage.GetAll();
        RepFieldImage.DataBind();
    }
    protected void RepFieldImage_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold an integer id, because it is parsed before the command name is
        // checked.
        int ImageId = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllFieldImage.Delete(ImageId);
                break;
        }
        FieldImageBind();
    }
}

/*
 * Copies a VS label under a new name. The label picked by the Id query value is loaded on every
 * request, and the first load proposes its unwrapped name with a suffix. The button saves the same
 * model under {D_VS_name}, then reloads the parent page and closes the dialog.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.DBUtility;
using D.Model;

public class admin_label_copyvsfree : System.Web.UI.Page
{
    private int Id;

    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtName;
    protected Button Button1;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_VSLabel bllVSLabel = new D.BLL.B_VSLabel();
    private D.Model.M_VSLabel modelVSLabel = new D.Model.M_VSLabel();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VSFree");

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or invalid Id leaves Id at 0.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        modelVSLabel = bllVSLabel.GetModel(Id);
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // For example, {D_VS_Top} is shown as Top plus the suffix; every closing brace is
            // removed.
            txtName.Text = modelVSLabel.Name.Replace("{D_VS_", "").Replace("}", "") + "_复制";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (txtName.Text.Trim().Length == 0)
            Function.AlertJsSkip("请输入标签名称", Request.Url.AbsoluteUri);

        // The same trimmed text is wrapped both for the duplicate check and for the saved name, so
        // both see the identical key.
        if (bllVSLabel.Exists("{D_VS_" + txtName.Text.Trim() + "}"))
            Function.AlertJsSkip("该标签名称已被使用", Request.Url.AbsoluteUri);
        modelVSLabel.Name = "{D_VS_" + txtName.Text.Trim() + "}";

        bllVSLabel.Add(modelVSLabel);
        Response.Write("<script>window.parent.location.reload();frameElement.api.close();</script>");
    }
}

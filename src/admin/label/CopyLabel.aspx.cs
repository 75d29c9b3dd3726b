/*
 * Copies a stored label under a new name. The page loads the label picked by the Id query value
 * and proposes a name for the copy. On submit it saves the same model under the new wrapped name,
 * then reloads the parent window and closes its dialog frame.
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

public class admin_label_CopyLabel : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Literal Literal1;
    protected TextBox txtLabelName;
    protected Button Button1;
    protected HtmlForm form1;

    private int Id;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Model.M_Label modelLabel = new D.Model.M_Label();
    D.BLL.B_Label bllLabel = new D.BLL.B_Label();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or non-numeric Id leaves Id at 0, which is still passed to GetModel.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        // The model is loaded on every request, including postbacks, so Button1_Click saves this
        // same model.
        modelLabel = bllLabel.GetModel(Id);
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Literal1.Text = modelLabel.Name;
            // Strips the wrapper and adds a suffix, e.g. {D_L_News} becomes News plus the suffix;
            // every closing brace is removed, not only the last.
            txtLabelName.Text = modelLabel.Name.Replace("{D_L_", "").Replace("}", "") + "_复制";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string labelName = "{D_L_" + txtLabelName.Text.Trim() + "}";

        if (bllLabel.Exists(labelName) != 0)
            Function.AlertJsSkip("该标签名称已经存在", Request.Url.AbsoluteUri);

        modelLabel.Name = labelName;

        bllLabel.Add(modelLabel);
        Response.Write("<script>window.parent.location.reload();frameElement.api.close();</script>");
    }
}

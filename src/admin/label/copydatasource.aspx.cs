/*
 * Copies a data source under a new name. The source is loaded by Id and a name with "_复制" appended
 * is proposed. On submit, the loaded record is added with the edited name, then the parent window
 * reloads and the dialog closes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

public partial class admin_label_copydatasource : System.Web.UI.Page
{
    private B_Admin bllAdmin = new D.BLL.B_Admin();
    B_DataSource bllDataSource = new B_DataSource();
    private int Id;
    D.Model.M_DataSource modelDataSource = new D.Model.M_DataSource();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VSFree");

        // A missing or non-numeric Id leaves Id at 0.
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }

        // Loaded on postbacks too, so Button1_Click has the original fields to copy.
        modelDataSource = bllDataSource.GetModel(Id);

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            txtName.Text = modelDataSource.Name + "_复制";
        }
      
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (txtName.Text.Trim().Length == 0)
            Function.AlertJsSkip("请输入数据源名称", Request.Url.AbsoluteUri);

        // The new name must be non-empty and not already in use.
        if (bllDataSource.Exists(txtName.Text.Trim()))
            Function.AlertJsSkip("该数据源名称已被使用", Request.Url.AbsoluteUri);

        modelDataSource.Name = txtName.Text.Trim();

        bllDataSource.Add(modelDataSource);
        Response.Write("<script>window.parent.location.reload();frameElement.api.close();</script>");
    }
}

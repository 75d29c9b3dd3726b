/*
 * Serves a dialog that edits a stored code text keyed by the TypeId and TableId pair. On first
 * load it fetches the record through B_Aspxcs and shows its Code. The save button adds a record
 * when none exists for the pair, or updates it otherwise, then closes the dialog frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Model;
using ObriLin.COM;
using AjaxControlToolkit;
public partial class admin_common_aspxcs : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Aspxcs bllAspxcs = new B_Aspxcs();
    /// <summary>
    /// Rebuilt with each request, so on postback it is a fresh instance and not the one loaded in
    /// Page_Load.
    /// </summary>
    M_Aspxcs modelAspxcs = new M_Aspxcs();
    private int TypeId = 0;
    private int TableId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["TypeId"]))
        {
            try
            {
                TypeId = int.Parse(Request.QueryString["TypeId"]);
            }
            catch { }

        }
        if (!string.IsNullOrEmpty(Request.QueryString["TableId"]))
        {
            try
            {
                TableId = int.Parse(Request.QueryString["TableId"]);
            }
            catch { }

        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            modelAspxcs = bllAspxcs.GetModel(TypeId, TableId);
            if (modelAspxcs != null)
                txtCode.Text = modelAspxcs.Code;

        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelAspxcs.Code = txtCode.Text;
        modelAspxcs.UpdateTime = DateTime.Now;
        modelAspxcs.TypeId = TypeId;
        modelAspxcs.TableId = TableId;
        // TypeId and TableId fall back to 0 when missing or non-numeric, so such a save targets
        // the 0,0 pair.
        if (!bllAspxcs.Exists(TypeId, TableId))
        {
            modelAspxcs.AddTime = DateTime.Now;
            bllAspxcs.Add(modelAspxcs);
        }
        else
            bllAspxcs.Update(modelAspxcs);

        Response.Write("<script>frameElement.api.close();</script>");

    }


}

/*
 * Edits the function URL entries beneath one left-side tab, identified by ParentId, after checking
 * the "Iframe" login. A single form serves both add and edit: txtId set to "0" means add, and any
 * other id means update. The repeater's "update" command loads a row into the form, and Button1
 * saves it. On first load the page walks two parent levels to build a three-part breadcrumb.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using D.BLL;
using D.Common;

public partial class admin_iframe_iframeUrl : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Iframe bllIframe = new D.BLL.B_Iframe();
    D.Model.M_Iframe modelIframe = new D.Model.M_Iframe();
    /// <summary>
    /// Stays 0 when the query string is missing or is not an integer.
    /// </summary>
    private int ParentId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Iframe");
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            modelIframe = bllIframe.GetModel(ParentId);

            StringBuilder str = new StringBuilder();
            str.Append(" >> 设置【" + modelIframe.Name + "】功能URL");

            // Literal2 gets the name of the tab itself, captured before modelIframe is reused for
            // the parents.
            Literal2.Text = modelIframe.Name;


            // Skin mode "2" adds a border class and hides iframeUrl2 and iframeUrl3.
            if (D.Common.Function.GetAdminFengGe() == "2")
            {
                this.iframeUrl.Attributes.Add("class", "border");
                this.iframeUrl2.Attributes.Add("style", "display:none");
                this.iframeUrl3.Attributes.Add("style", "display:none");
            }

            // Climbs one level to the left tab's owner, then one more to the top menu item; each
            // Insert(0) prepends, e.g. "<top link> >> <left link> >> 设置【X】功能URL".
            modelIframe = bllIframe.GetModel(modelIframe.ParentId);
            str.Insert(0, " >> <a href=\"iframeLeft.aspx?ParentId=" + modelIframe.Id + "\">【" + modelIframe.Name + "】左侧选项卡</a>");

            modelIframe = bllIframe.GetModel(modelIframe.ParentId);
            str.Insert(0, "<a href=\"iframeTop.aspx?ParentId=" + modelIframe.Id + "\">【" + modelIframe.Name + "】头部导航菜单</a>");
            Literal1.Text = str.ToString();

            DataBindList();
        }
    }
    /// <summary>
    /// Rebinds the list and resets the form to add mode. The text boxes for name, link text, URL
    /// and image are cleared and txtId goes back to "0". txtUrlId, txtUrlId2, txtfa and the check
    /// boxes are not touched.
    /// </summary>
    private void DataBindList()
    {
        this.RepIframeUrl.DataSource = bllIframe.GetChild(ParentId);
        this.RepIframeUrl.DataBind();
        this.txtOrderId.Text = bllIframe.GetMaxOrderId(ParentId).ToString();

        txtName.Text = "";
        txtLinkText.Text = "";
        txtLinkText2.Text = "";
        txtName2.Text = "";
        txtUrl.Text = "";
        txtUrl2.Text = "";
        txtImages.Text = "";
        txtId.Text = "0";
        Literal3.Text = bllIframe.GetTrUrl(ParentId,0);
    }

    protected void Button1_Click(object sender, System.EventArgs e)
    {
        // Exists only calls AdminMsg when a check fails; the code below still runs after it
        // returns.
        Exists();
        // txtId, txtOrderId, txtUrlId and txtUrlId2 must hold integer text, or int.Parse throws.
        int id = int.Parse(txtId.Text);

        modelIframe.Name = txtName.Text.Trim();
        modelIframe.OrderId = int.Parse(txtOrderId.Text.Trim());
        modelIframe.ParentId = ParentId;
        modelIframe.Images = txtImages.Text;
        modelIframe.IsDefault = false;
        modelIframe.IsLink = CheckBox1.Checked;

        modelIframe.Url = txtUrl.Text.Trim();
        modelIframe.Url2 = txtUrl2.Text.Trim();
        modelIframe.UrlId = int.Parse(txtUrlId.Text.Trim());
        modelIframe.LinkText = txtLinkText.Text;

        modelIframe.UrlId2 = int.Parse(txtUrlId2.Text.Trim());
        modelIframe.Name2 = txtName2.Text.Trim();
        modelIframe.LinkText2 = txtLinkText2.Text.Trim();
        modelIframe.IsLink2 = CheckBox2.Checked;

        // URL entries always store ShowType 0 and an empty Template.
        modelIframe.ShowType = 0;
        modelIframe.Fa = txtfa.Text.Trim();

        modelIframe.Template = string.Empty;

        // An id of 0 comes from the reset in DataBindList and means a new row; any other id was
        // set by the "update" command.
        if (id == 0)
            bllIframe.Add(modelIframe);
        else
        {
            modelIframe.Id = id;
            bllIframe.Update(modelIframe);
        }

        DataBindList();
    }

    protected void RepIframeUrl_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int Id = int.Parse(e.CommandArgument.ToString());
        // Lower-casing lets "Del" or "UPDATE" match, and unknown command names fall through and do
        // nothing.
        switch (e.CommandName.ToLower())
        {
            case "del":
                bllIframe.Delete(Id);
                DataBindList();
                break;
            case "update":
                // Copies the record into the form without rebinding; setting txtId switches the
                // next Button1 click from add to update.
                modelIframe = bllIframe.GetModel(Id);
                txtId.Text = modelIframe.Id.ToString();

                txtUrlId.Text = modelIframe.UrlId.ToString();
                txtUrlId2.Text = modelIframe.UrlId2.ToString();

                txtName.Text = modelIframe.Name;
                txtName2.Text = modelIframe.Name2;

                txtLinkText.Text = modelIframe.LinkText;
                txtLinkText2.Text = modelIframe.LinkText2;

                txtImages.Text = modelIframe.Images;
                txtUrl.Text = modelIframe.Url;
                txtUrl2.Text = modelIframe.Url2;
                CheckBox1.Checked = modelIframe.IsLink;
                CheckBox2.Checked = modelIframe.IsLink2;

                txtOrderId.Text = modelIframe.OrderId.ToString();
                txtfa.Text = modelIframe.Fa;
                break;
        }

    }

    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>第一个链接功能名称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");

        // A URL may be left empty only when txtUrlId exactly equals one of the listed strings; the
        // comparison is not trimmed, so " 23" still requires a URL.
        if (txtUrlId.Text != "1" && txtUrlId.Text != "23" && txtUrlId.Text != "47" && txtUrlId.Text != "52" && txtUrlId.Text != "53"
            && txtUrlId.Text != "60" && txtUrlId.Text != "147" && txtUrlId.Text != "172" && txtUrlId.Text != "185" && txtUrl.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>第一个链接的链接地址不能够为空</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");

        if (txtImages.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>标识图片不能够为空</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
    }
    protected void RepIframeUrl_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // ToString of a bit column gives "False" and of an int gives "0", so both count as not
            // linked and the link text turns red; a DBNull gives "" and takes the plain branch.
            if (dr["IsLink"].ToString().ToLower() == "false" || dr["IsLink"].ToString().ToLower() == "0")
                ((Literal)e.Item.FindControl("LitLinkText")).Text = "<font color=\"red\" title=\"不在选项卡中记录\">" + dr["LinkText"].ToString() + "</font>";
            else
                ((Literal)e.Item.FindControl("LitLinkText")).Text = dr["LinkText"].ToString();

            if (dr["IsLink2"].ToString().ToLower() == "false" || dr["IsLink2"].ToString().ToLower() == "0")
                ((Literal)e.Item.FindControl("LitLinkText2")).Text = "<font color=\"red\" title=\"不在选项卡中记录\">" + dr["LinkText2"].ToString() + "</font>";
            else
                ((Literal)e.Item.FindControl("LitLinkText2")).Text = dr["LinkText2"].ToString();
        }

    }
}

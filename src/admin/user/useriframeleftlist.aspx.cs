/*
 * Lists the left-side links under one menu entry, chosen by the ParentId query value. The
 * administrator can generate ASPX files for them through CreateUserIframe.Start, singly or for the
 * ticked rows, or delete a link. ParentId is read on every load, so the rebind after a command
 * shows the same parent. Row binding adds a link to the Aspx.cs settings dialog only for rows
 * whose Aspxcs column is "1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Garvanex;
using D.Common;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.SqlClient;

public partial class admin_user_useriframeleftlist : System.Web.UI.Page
{
    #region 初始化
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserIframe bllUserIframe = new D.BLL.B_UserIframe();
    D.Model.M_UserIframe modelUserIframe = new D.Model.M_UserIframe();
    D.Garvanex.CreateUserIframe createaspx = new D.Garvanex.CreateUserIframe();
    /// <summary>
    /// Set from the query string and left at 0 when the value is missing or not an integer; it is
    /// still used for the title lookup and the list.
    /// </summary>
    private int ParentId = 0;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Checked without a rights name, unlike the other admin pages that pass one.
        bllAdmin.CheckIsLogin();
        //菜单参数ParentId
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            modelUserIframe = bllUserIframe.GetModel(ParentId);
            // The title is set only when a menu entry with this Id exists.
            if (modelUserIframe != null)
                Literal2.Text = "[" + modelUserIframe.Name + "]左侧链接列表";
            BindUserIframe();

        }
    }
    private void BindUserIframe()
    {
         RepUserIframe.DataSource = bllUserIframe.GetListLeft(ParentId);
         RepUserIframe.DataBind();
     
    }
   
    protected void RepUserIframe_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument is the row's Id, passed to Start for "create" and to Delete for
        // "delete"; int.Parse throws on non-numeric text.
        int TypeId = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "create":
                // Generation errors are caught and shown with the exception message; the delete
                // command has no such handling.
                try
                {
                    createaspx.Start(TypeId);
                    Function.AdminMsg(1, "<li>成功生成Aspx</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
            case "delete":
                bllUserIframe.Delete(TypeId);
                break;
        }
        // Rebinds after every command so the list reflects a deletion.
        BindUserIframe();

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepUserIframe.Items.Count > 0)
        {
            for (int i = 0; i < RepUserIframe.Items.Count; i++)
            {
                if (((CheckBox)(RepUserIframe.Items[i].FindControl("CheckBox1"))).Checked)
                {
                    // Each ticked row's Id is read from its Literal1; a parse error or a failing
                    // Start is not caught, so the loop stops with the earlier files already
                    // generated.
                    createaspx.Start(int.Parse(((Literal)(RepUserIframe.Items[i].FindControl("Literal1"))).Text));
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中Left文件</li><li><a href='user/useriframeleftlist.aspx?ParentId=" + ParentId + "'>返回左侧链接列表</a></li>");
        }
    }
    protected void RepUserIframe_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows carry a DataItem; header, footer and separator items are skipped.
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {

            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            if (dr["Aspxcs"].ToString() == "1")
            {
                Literal LitAspxcs = (Literal)e.Item.FindControl("LitAspxcs");
                // Opens the aspxcs.aspx dialog in the admin folder at 800 by 600, passing TypeId=6
                // and the row Id as TableId, with the current skin name.
                LitAspxcs.Text = "<a href=\"javascript:\" onclick=\"WinOpenLhgDialog('设置【" + dr["Name"].ToString() + "】Aspx.cs文件内容','../../" + Function.GetAdminFolder() + "/common/aspxcs.aspx?TypeId=6&TableId=" + dr["Id"].ToString() + "', 800, 600,'" + Function.GetCssName() + "')\">设置Aspx.cs</a>";
            }
            else
                ((Literal)e.Item.FindControl("LitAspxcs")).Text = "<font  disabled=\"disabled\">设置Aspx.cs</font>";

        }
    }
}

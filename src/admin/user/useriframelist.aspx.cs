/*
 * Lists user iframe entries. An entry's ASPX file can be generated through
 * CreateUserIframe.CreateTop, for one entry or for each checked row, and an entry can be deleted.
 * Each row command ends by rebinding so the list reflects the change. ItemDataBound decides for
 * each row whether the Aspx.cs setting link is active.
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
using D.Common;
using D.Garvanex;

public partial class admin_user_useriframelist : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserIframe bllUserIframe = new D.BLL.B_UserIframe();
    D.Garvanex.CreateUserIframe createaspx = new D.Garvanex.CreateUserIframe();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            BindUserIframe();
        }
    }

    private void BindUserIframe()
    {
        RepUserIframe.DataSource = bllUserIframe.GetList();
        RepUserIframe.DataBind();
    }

    protected void RepUserIframe_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int ID = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "create":
                try
                {
                    // A failure is caught, and its message is shown in place of the success
                    // notice.
                    createaspx.CreateTop(ID);
                    Function.AdminMsg(1, "<li>成功生成Aspx</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
            case "delete":
                // Delete runs without a message and falls through to the rebind below.
                bllUserIframe.Delete(ID);
                break;
        }
        BindUserIframe();
    }

    protected void RepUserIframe_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = (e.Item.DataItem as DataRowView).Row;
            // Only rows whose Aspxcs column reads 1 get a link. It opens a dialog on
            // common/aspxcs.aspx under the admin folder with TypeId=6 and the row's Id as TableId,
            // titled with the row's Name and styled with the current skin.
            if (dr["Aspxcs"].ToString() == "1")
            {
                Literal lit = (Literal)(e.Item.FindControl("LitAspxcs"));
                lit.Text = "<a href=\"javascript:\" onclick=\"WinOpenLhgDialog('设置【" + dr["Name"].ToString() + "】Aspx.cs文件内容','../../" + Function.GetAdminFolder() + "/common/aspxcs.aspx?TypeId=6&TableId=" + dr["Id"].ToString() + "', 800, 600,'" + Function.GetCssName() + "')\">设置Aspx.cs</a>";
            }
            else
            {
                // Other rows get plain text in place of the link.
                Literal lit = (Literal)(e.Item.FindControl("LitAspxcs"));
                lit.Text = "<font  disabled=\"disabled\">设置Aspx.cs</font>";
            }

        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        // Ids come from each checked row's Literal1, and each one is generated in row order before
        // the success message appears. With an empty list no message is shown.
        if (RepUserIframe.Items.Count > 0)
        {
            for (int i = 0; i < RepUserIframe.Items.Count; i++)
            {
                CheckBox chk = (CheckBox)RepUserIframe.Items[i].FindControl("CheckBox1");
                if (chk.Checked)
                {
                    Literal lt = (Literal)RepUserIframe.Items[i].FindControl("Literal1");
                  createaspx.CreateTop(int.Parse(lt.Text));
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中导航布局</li><li><a href='user/useriframelist.aspx'>返回导航布局列表</a></li>");
        }
    }
    
}

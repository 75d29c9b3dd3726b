/*
 * Lists messages sent by the system administrator (SendId 0) that the sender has not deleted.
 * Paging uses the Pager control together with the D.Common.Pager helper, with the page number
 * taken from the "p" query string. The row command "Delete" moves one message to the recycle bin.
 * Button1 deletes all checked rows permanently, and Button2 moves them to the recycle bin. Each
 * repeater item carries its message id in TextBox1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
public partial class admin_message_MessageList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Message bllMessage = new D.BLL.B_Message();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// This is the 1-based page index, defaulting to 1 when "p" is missing or not a number.
    /// </summary>
    protected int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Message");
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl="../images/p_go.gif";
            MessageBind();
        }
    }
    private void MessageBind()
    {
        // The filter uses the pager's condition syntax: two conditions joined by "@and;", SendId
        // equal to 0 and SendDel equal to false.
        string swhere = "SendId[Integer](=)0@and;SendDel[Boolean](=)false";
        DataTable dt = page.GetWhereTable(swhere);
        page.tableName = "D_Message";
        page.Id = "Id";
        // The page size comes from the Pager control, so the fetched page and the displayed page
        // count use the same size.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        this.RepMessage.DataSource = page.GetPage(dt);
        this.RepMessage.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // For example, 45 records at 20 per page on page 2 produce "page 2/3, 45 records, 20 per
        // page".
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepMessage_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument holds the message id; rebinding after the switch refreshes the list.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Delete":
                // Here "Delete" only moves the message to the recycle bin through "SendReceiveDel"
                // and does not remove it.
                bllMessage.MoveMessage(Id,"SendReceiveDel");
                break;
        }
        MessageBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepMessage.Items.Count > 0)
        {
            for (int i = 0; i < RepMessage.Items.Count; i++)
            {
                if (((CheckBox)RepMessage.Items[i].FindControl("CheckBox1")).Checked)
                {
                    // Unlike the row command, this removes the checked messages permanently.
                    bllMessage.Delete(int.Parse(((TextBox)RepMessage.Items[i].FindControl("TextBox1")).Text));
                }
            }
            // The message is shown whenever the list has rows, even if none was checked.
            D.Common.Function.AdminMsg(1, "<li>成功删除选中内容</li><li><a href='message/messagelist.aspx'>返回消息列表</a></li>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepMessage.Items.Count > 0)
        {
            for (int i = 0; i < RepMessage.Items.Count; i++)
            {
                if (((CheckBox)RepMessage.Items[i].FindControl("CheckBox1")).Checked)
                {
                    bllMessage.MoveMessage(int.Parse(((TextBox)RepMessage.Items[i].FindControl("TextBox1")).Text),"SendReceiveDel");
                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功移动选中内容到回收站</li><li><a href='message/messagelist.aspx'>返回消息列表</a></li>");
        }
    }
}

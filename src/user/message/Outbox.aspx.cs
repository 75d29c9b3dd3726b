/*
 * Lists the messages the logged-in user has sent, excluding drafts and those flagged SendDel, and
 * handles moving or removing them. Page_Load reads the page number and binds only on the first
 * request. The row Delete command and Button2 move owned messages via SendDel after IsOwnMessage
 * confirms SendId. Button1 deletes the row when ReceiveDel is 2 and otherwise calls MoveMessage
 * with SendRecycleDel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using D.BLL;
using D.Model;
using D.Common;

public partial class user_message_Outbox : System.Web.UI.Page
{

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    B_Message bllMessage = new B_Message();
    M_Message modelMessage = new M_Message();
    Pager page = new Pager();
    protected int P = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // Parse failures are swallowed and leave P at 1.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href","../"+B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            MessageBind();
        }
    }

    private void MessageBind()
    {
        // Same filter as the draft list except that IsDraft must be false.
        String _strWhere = "SendId[Integer](=)" + modelUser.UserId + "@and;SendDel[Boolean](=)false@and;IsDraft[Boolean](=)false";
        DataTable dt = page.GetWhereTable(_strWhere);
        page.tableName = "D_Message";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        DataTable table = page.GetPage(dt);
        RepMessage.DataSource = table;
        RepMessage.DataBind();

        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    /// <summary>
    /// Here ownership means the user is the sender; a missing message returns false.
    /// </summary>
    private bool IsOwnMessage(int id)
    {
        M_Message m = bllMessage.GetModel(id);
        return m != null && m.SendId == modelUser.UserId;
    }

    protected void RepMessage_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int _id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Delete":
                if (IsOwnMessage(_id))
                {
                    bllMessage.MoveMessage(_id, "SendDel");
                }
                break;
        }
        // Rebinds for every command name so the list reflects any move.
        MessageBind();
    }

    protected void RepMessage_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
            HyperLink hyLink = ((HyperLink)e.Item.FindControl("HyperLink1"));
            hyLink.NavigateUrl = "ReadMessage.aspx?Id=" + dr["Id"].ToString();
            hyLink.Text = dr["Title"].ToString();
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepMessage.Items.Count > 0)
        {
            for (int i = 0; i < RepMessage.Items.Count; i++)
            {
                CheckBox ck = ((CheckBox)RepMessage.Items[i].FindControl("CheckBox1"));
                if (ck.Checked)
                {
                    // TextBox1 carries the message Id; int.Parse throws on non-integer text.
                    int _sid = int.Parse(((TextBox)RepMessage.Items[i].FindControl("TextBox1")).Text);
                    if (IsOwnMessage(_sid))
                    {
                        bllMessage.MoveMessage(_sid, "SendDel");
                    }
                }
            }
            Function.UserMsg(1, "<li>成功移动选中短信到回收站</li><li><a href='message/Outbox.aspx'>返回发件箱</a></li>");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        int _id=0;
        if (RepMessage.Items.Count > 0)
        {
            for (int i = 0; i < RepMessage.Items.Count; i++)
            {
                CheckBox ck = ((CheckBox)RepMessage.Items[i].FindControl("CheckBox1"));
                if (ck.Checked)
                {
                    _id=int.Parse(((TextBox)RepMessage.Items[i].FindControl("TextBox1")).Text);
                    // The message is read directly because its ReceiveDel value decides between
                    // deleting and moving.
                    modelMessage = bllMessage.GetModel(_id);
                    if (modelMessage != null && modelMessage.SendId == modelUser.UserId)
                    {
                        // Example: ReceiveDel 2 removes the row with Delete, while any other
                        // value, such as 0, calls MoveMessage with SendRecycleDel and keeps the
                        // row.
                        if (modelMessage.ReceiveDel == 2)
                        {
                            bllMessage.Delete(_id);
                        }
                        else
                        {
                            bllMessage.MoveMessage(_id, "SendRecycleDel");
                        }

                    }
                }
            }
            Function.UserMsg(1, "<li>成功删除选中短信</li><li><a href='message/Outbox.aspx'>返回发件箱</a></li>");
        }
    }
}

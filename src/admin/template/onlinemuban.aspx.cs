/*
 * Shows one page of online templates in DataList1 with a Webdiyer pager. The page number p comes
 * from the query string and is passed to getmuban, and getTatal gives the total record count for
 * the pager. Priced rows show the price, plus a demo link when there is one, and hide HyperLink1.
 * Free rows point HyperLink1 at the site install page, using the row's Id.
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

public partial class admin_template_onlinemuban : System.Web.UI.Page
{
    D.BLL.B_OnlineMuBan bllOnlineMuBan = new D.BLL.B_OnlineMuBan();
    /// <summary>
    /// Stays 1 unless the "p" query value parses as an integer.
    /// </summary>
    int p = 1;
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!String.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                p = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            
            DataList1.DataSource = bllOnlineMuBan.getmuban(p);
            DataList1.DataBind();
            Pager.RecordCount = bllOnlineMuBan.getTatal();
            // RecordCount and CurrentPageIndex are set before the info text, so the text reflects
            // this request's page and total.
            Pager.CurrentPageIndex = p;
            Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        }
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;
            DataRow dr = drv.Row;
            string strPrice = string.Empty;
            // The price is compared as text, so only the exact string "0" counts as free. A value
            // such as "0.00" is treated as priced.
            if (dr["Price"].ToString() != "0")
            {
                // The demo link is added only when demourl is non-empty.
                if (dr["demourl"].ToString().Length > 0)
                    strPrice = "<span><a href='" + dr["demourl"].ToString()+"' target='_blank'>demoURL</a></span>";
                strPrice = strPrice + "<b>￥" + dr["Price"].ToString() + "</b>";
                ((HyperLink)e.Item.FindControl("HyperLink1")).Visible = false;
            }
            else
            {
                ((HyperLink)e.Item.FindControl("HyperLink1")).NavigateUrl = "../site/insite.aspx?siteid=" + dr["Id"].ToString();
                strPrice = "免费";
            }
            ((Literal)e.Item.FindControl("Literal1")).Text = strPrice;

        }
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        // int.Parse throws if the argument is not an integer. The "downurl" case does nothing, so
        // every command ends with no effect after the parse.
        int dbparam = int.Parse(e.CommandArgument.ToString());
        string command = e.CommandName.ToLower();

        switch (command)
        {
            case "downurl":
                break;
        }
    }

}

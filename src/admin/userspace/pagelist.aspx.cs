/*
 * Lists user space pages in a paged repeater for admins and lets them delete a page or generate
 * its file. Page_Load checks the login and takes the page number from the "p" query value,
 * defaulting to 1. UserSpacePageBind queries D_UserSpace_Page with the newest Id first and updates
 * the pager text. Row commands and the bulk button pass page Ids to B_Page.Delete or
 * B_Garvanex.CreateFile.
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
using D.UserSpace.Model;
using D.UserSpace.BLL;
using D.Common;


public partial class admin_userspace_pagelist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    protected int P = 1;
    private B_Page bllPage = new B_Page();
    private B_Garvanex bllGarvanex = new B_Garvanex();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            UserSpacePageBind();
        }
    }

    private void UserSpacePageBind()
    {
        string strValue = "";
        DataTable dt = page.GetWhereTable(strValue);
        page.tableName = "D_UserSpace_Page";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.strOrder = "Id desc";
        page.pageIndex = P;
        RepUserSpacePage.DataSource = page.GetPage(dt);
        RepUserSpacePage.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // The info text shows the current page, page count, record count and page size. For
        // example, P=2 with 45 records, 20 per page and a PageCount of 3 gives "当前第2/3页 共45条记录
        // 每页20条".
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
          Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepUserSpacePage_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int id = Convert.ToInt32(e.CommandArgument);
        // The command name is lowercased, so "Delete" and "delete" both match. The argument is
        // parsed as the row's page Id before the switch, for every command.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllPage.Delete(id);
                // Rebinding after the delete refreshes the list without the removed row.
                UserSpacePageBind();
                break;
            case "create":
                bllGarvanex.CreateFile(id);
                Function.AdminMsg(1, "<li>成功生成文件</li><li><a href='userspace/pagelist.aspx'>返回列表</a></li>");
                break;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepUserSpacePage.Items.Count > 0)
        {
            for (int i = 0; i < RepUserSpacePage.Items.Count; i++)
            {
                bool Flag = ((CheckBox)RepUserSpacePage.Items[i].FindControl("CheckBox1")).Checked;
                if (Flag != false)
                {
                    // Each row's Literal1 holds the page Id as text, and CheckBox1 marks whether
                    // that row's file is generated.
                    bllGarvanex.CreateFile(int.Parse(((Literal)RepUserSpacePage.Items[i].FindControl("Literal1")).Text));
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中文件</li><li><a href='userspace/pagelist.aspx'>返回功能链接列表</a></li>");
        }
    }
}

/*
 * Lists the logged-in admin's own emails that have TypeId 4, paged with the D.Common.Pager query
 * helper and the Pager control, and handles row commands and bulk actions on them. Page_Load
 * checks the login, loads modelAdmin and parses the page number into P before BindEmail runs, so
 * BindEmail relies on both being set first. The row "send" command re-adds the stored email once
 * for each receiver with TypeId 1. The two buttons act only on checked rows whose sender is the
 * current admin.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.OA.BLL;
using D.OA.Model;
using System.Web.SessionState;
using Wuqi.Webdiyer;
using B_Email = D.OA.BLL.B_Email; // D.BLL.B_Email 是邮件地址簿
using M_Email = D.OA.Model.M_Email;

public partial class admin_oa_email_recycle : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Supplies the login check and the current admin model; modelAdmin is replaced in Page_Load
    /// and its AdminId filters every query and ownership check below.
    /// </summary>
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();

    B_Email bllEmail = new B_Email();
    M_Email modelEmail = new M_Email();

    /// <summary>
    /// Query helper shared by BindEmail and the send command; send overwrites its table, key, order
    /// and paging settings with D_Admin values, and BindEmail sets them back before paging emails.
    /// </summary>
    D.Common.Pager page = new D.Common.Pager();

    //页码
    protected int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();//检测用户是否登录
        modelAdmin = bllAdmin.GetLoginModel();
       

        //页码
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // A non-numeric or overflowing value such as "?p=abc" throws here and is
                // swallowed, so P stays 1.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        // Skin links and the first bind happen only on the first load; after that, rebinding is
        // left to RepEmail_ItemCommand.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            //样式
            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            BindEmail();
        }

    }


    private void BindEmail()
    {
        // Condition string in the helper's Field[type](op)value form joined by "@and;"; for
        // AdminId 7 it becomes "SendId[int](=)7@and;TypeId[int](=)4".
        string strWhere = "SendId[int](=)" + modelAdmin.AdminId + "@and;TypeId[int](=)4";
        DataTable dt = page.GetWhereTable(strWhere);

        page.tableName = "D_OA_Email";
        page.Id = "Id";
        page.strOrder = "Id desc";
        //每页多少条记录
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepEmail.DataSource = page.GetPage(dt);
        RepEmail.DataBind();

        // Set before the summary text, which reads PageCount and RecordCount from the control.
        Pager.RecordCount = page.RecordCount(dt);


        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);

    }

    /// <summary>
    /// 操作
    /// </summary>
    protected void RepEmail_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument carries the email Id of the clicked row.
        int _Id = System.Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllEmail.Delete(_Id);
                break;
            case "send":
                //判断发送
                modelEmail =bllEmail.GetModel(_Id);
                // Comma-separated department ids; every admin in each listed department gets a
                // copy.
                string departmentId = modelEmail.ReceiveDepartmentId;

                if (departmentId.Length > 0)
                {
                    string strWhere = string.Empty;
                    DataTable dt = new DataTable();
                    DataTable dtUser = new DataTable();
                    page.tableName = "D_Admin";
                    page.Id = "AdminId";
                    page.strOrder = "AdminId desc";
                    // A page size of 10000000 on page 1 makes GetPage return every matching admin
                    // in one call.
                    page.pageSize = 10000000;
                    page.pageIndex = 1;
                    string[] s = departmentId.Split(',');


                    for (int i = 0; i < s.Length; i++)
                    {
                        strWhere = "DepartmentId[int](=)" + s[i];
                        dt = page.GetWhereTable(strWhere);
                        dtUser = page.GetPage(dt);

                        for (int j = 0; j < dtUser.Rows.Count; j++)
                        {
                            //定义 
                            modelEmail.ReceiveId = int.Parse(dtUser.Rows[j]["AdminId"].ToString());
                            // The same modelEmail object is changed and added again for each
                            // receiver; only ReceiveId and TypeId differ between Add calls, and
                            // TypeId 1 marks the new copy.
                            modelEmail.TypeId =1;
                            bllEmail.Add(modelEmail);
                        }
                    }

                }
                //发送个人的
                string ReceiveUserId = modelEmail.ReceiveUserId;
                // Comma-separated admin ids; for "3,5" the loop adds two copies with ReceiveId 3
                // and 5.
                string[] strUser = ReceiveUserId.Split(',');
                if (ReceiveUserId.Length > 0)
                {
                    for (int i = 0; i < strUser.Length; i++)
                    {
                        //定义 
                        modelEmail.ReceiveId = int.Parse(strUser[i].ToString());
                        modelEmail.TypeId = 1;
                        bllEmail.Add(modelEmail);

                    }
                }
                Function.AdminMsg(1, "<li>成功发送邮件</li><li><a href='oa/email/recycle.aspx'>返回回收站</a></li>");
                break;
        }




        // Rebinds after either command, which also restores the email settings on page after a
        // send.
        BindEmail();
    }

    /// <summary>
    /// 移动到回收站
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepEmail.Items.Count > 0)
        {
            int _Id = 0;
            for (int i = 0; i < RepEmail.Items.Count; i++)
            {
                // A row is selected through its CheckBox1, and its email Id is read from the row's
                // txtId text box.
                if (((CheckBox)RepEmail.Items[i].FindControl("CheckBox1")).Checked)
                {
                    _Id = int.Parse(((TextBox)RepEmail.Items[i].FindControl("txtId")).Text);
                    M_Email owned = bllEmail.GetModel(_Id);
                    // An email is moved only if it exists and was sent by the current admin; other
                    // checked rows are skipped without notice.
                    if (owned != null && owned.SendId == modelAdmin.AdminId)
                        bllEmail.UpdateType(_Id, 4);
                }

            }
            // Shown whenever the list has rows, however many were checked or changed.
            Function.AdminMsg(1, "<li>成功把选中邮件移动到回收站</li><li><a href='oa/email/recycle.aspx'>返回回收站</a></li>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepEmail.Items.Count > 0)
        {
            int _Id = 0;
            for (int i = 0; i < RepEmail.Items.Count; i++)
            {
                if (((CheckBox)RepEmail.Items[i].FindControl("CheckBox1")).Checked)
                {
                    _Id = int.Parse(((TextBox)RepEmail.Items[i].FindControl("txtId")).Text);
                    M_Email owned = bllEmail.GetModel(_Id);
                    // Same ownership check as Button1_Click, here guarding the delete.
                    if (owned != null && owned.SendId == modelAdmin.AdminId)
                        bllEmail.Delete(_Id);
                }

            }
            Function.AdminMsg(1, "<li>成功删除选中邮件</li><li><a href='oa/email/recycle.aspx'>返回回收站</a></li>");
        }
    }
    #region ==========asp.net 2.0 中default.aspx.cs头部需要添加如下代码==========
    /// <summary>
    /// 用Profile代替Session
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        // Casts the current request's Context.Profile to DefaultProfile.
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }

    /// <summary>
    /// 用Context.ApplicationInstance代替Application
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion
}

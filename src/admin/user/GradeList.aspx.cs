/*
 * Admin page that lists user grades in a repeater and lets the admin delete them. Page_Load checks
 * the admin's access under the "UserGrade" key. On first load it sets the skin stylesheet and
 * binds the list through BindGrade. A delete arrives as a repeater ItemCommand, and the list is
 * rebound afterwards so the removed row disappears. While each row binds, rows marked as system
 * grades get their delete link disabled.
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

public partial class admin_user_GradeList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();//实例化管理员类
    B_UserGrade bllUserGrade = new B_UserGrade();//实例化用户等级类
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("UserGrade");//判断当前管理员是否已经登录
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindGrade();
        }
    }
    private void BindGrade()
    {
        RepUserGradeList.DataSource = bllUserGrade.GetAll();
        RepUserGradeList.DataBind();
    }
    protected void RepUserGradeList_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {    
        // The argument is parsed as an integer before the command name is checked, so every
        // command raised by a row must carry a numeric id.
        int Id = Int32.Parse(e.CommandArgument.ToString());
        // Names are lower-cased first, so both "Delete" and "delete" match.
        switch (e.CommandName.ToLower() )
        {
            case "delete":
                bllUserGrade.Delete(Id);//删除用户等级
                break;

        }
        BindGrade();//重新绑定列表
    }
    protected void RepUserGradeList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)//如果显示列表项或者交替列表项
        {
            DataRow dr=((DataRowView)e.Item.DataItem).Row;//定义数据视图中的行
            // IsSystem is compared as text, so an integer 1 and a boolean printed as "True" both
            // count as system; any other value leaves the link enabled behind a confirm prompt.
            if (dr["IsSystem"].ToString()=="1" || dr["IsSystem"].ToString().ToLower()=="true")//如果是系统内置则不能删除
            {
                ((LinkButton)e.Item.FindControl("lnkDelete")).Enabled = false;
            }
            else
            {
               ((LinkButton)e.Item.FindControl("lnkDelete")).OnClientClick = "return confirm('您确定要移除该条记录吗?')";
            }
        }
    }
}

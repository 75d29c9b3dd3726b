/*
 * Admin page that lists the users of one user model from table D_User, with search, paging, row
 * commands, bulk delete and Excel export. Page_Load reads ModelId, field, keyword and P from the
 * query string. It loads the model and its list fields on every request, because the export
 * buttons need the model's table name on postback. UserDataBind builds the Pager condition from
 * the model id and search terms and keeps the fetched page in dtUser. Row commands and bulk delete
 * change data and then rebind, while the search button moves the terms into the query string by
 * redirecting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Pager;
using D.Model;

public partial class admin_user_UserList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();//实例化管理员类
    Pager page = new Pager();
    protected int P = 1;
    private int ModelId;//定义模型Id
    B_UserModel bllUserModel = new B_UserModel();//实例化会员模型类
    M_UserModel modelUserModel = new M_UserModel();//实例化会员模型实体类
    private DataTable dtIsList = new DataTable();
    B_Field bllField = new B_Field();//实例化字段信息类
    M_User modelUser = new M_User();//实例化会员信息实体类
    B_Info bllInfo = new B_Info();//实例化信息类
    B_User bllUser = new B_User();//实例化会员类
    B_Model bllModel = new B_Model();//实例化模型类
    B_UserGroup bllUserGroup = new B_UserGroup();//实例化会员组类
    M_UserGroup modelUserGroup = new M_UserGroup();//实例化会员组实体类
    string field = string.Empty;
    string keyword = string.Empty;
    private DataTable dtUser;
    B_Excel bllExcel = new B_Excel();//实例化Excel类
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("User");
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))//判断模型Id不为空
        {
            try
            {
                ModelId = Int32.Parse(Request.QueryString["ModelId"]);//获得模型Id
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["field"]))//判断搜索字段不为空
        {
            try
            {
                field = Request.QueryString["field"];//获得搜索字段
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))//判断搜索关键字不为空
        {
            try
            {
                // The keyword passes through Function.Filter before it is placed in the condition
                // string.
                keyword = Function.Filter(Request.QueryString["keyword"]);//获得搜索关键字
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))//判断页数不为空
        {
            try
            {
                P = Int32.Parse(Request.QueryString["P"]);//获得页数
            }
            catch
            {
            }
        }
        modelUserModel = bllUserModel.GetModel(ModelId);//读取会员模型实体类
        dtIsList = bllField.GetIsList(modelUserModel.TableName);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LitUser.Text = modelUserModel.ModelName;//显示会员模型名称
            UserDataBind();
        }
    }

    private void UserDataBind()
    {
        StringBuilder strWhere = new StringBuilder();//定义分析数据筛选条件组装类
        // Every listing is limited to the model from the query string; with no ModelId the value
        // is 0.
        strWhere.Append("ModelId[Integer](=)" + ModelId);//组装筛选条件
        if (field.Length > 0)//如果搜索字段不为空
        {
            switch (field.ToLower())//判断搜索字段
            {
                case "userid":
                    // For a user-id search, a keyword that is not a non-zero number becomes UserId
                    // = 0 instead of dropping the filter.
                    if (Function.CheckNumberNotZero(keyword))
                        strWhere.Append("@and;UserId[Integer](=)" + keyword);
                    else
                        strWhere.Append("@and;UserId[Integer](=)0");
                    break;
                default:
                    if (Regex.IsMatch(field, "^[A-Za-z0-9_]+$"))//仅允许合法的字段名
                        strWhere.Append("@and;" + field + "[Varchar](like)" + keyword);//组装筛选条件
                    break;
            }
        }
        DataTable dt = page.GetWhereTable(strWhere.ToString());//获得包含筛选条件数据列
        page.tableName = "D_User";//定义表名称
        page.Id = "UserId";//定义唯一主键
        page.strOrder = "UserId desc";//定义排序条件
        page.pageSize = Pager.PageSize;//定义页面容量
        page.pageIndex = P;//定义页数
        // dtUser holds only the current page, and Button3_Click exports exactly this page.
        dtUser = page.GetPage(dt);//获得分析数据列表
        RepUserList.DataSource = dtUser;
        RepUserList.DataBind();//绑定会员数据
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);//自定义属性页
    }

    protected void RepUserList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
    }


    protected void RepUserList_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int Id = int.Parse(e.CommandArgument.ToString());//获得会员Id
        // Command names are matched with case: "Lock" and "Status" as written, and lower-case
        // "delete".
        switch (e.CommandName)//判断提交命令
        {
            case "Lock":
                modelUser = bllUser.GetModel(Id);
                // This toggles the lock: the current IsLock is read first and its negation is
                // written, so a locked user becomes unlocked and an unlocked user becomes locked.
                bllModel.UpdateOneFieldValue("D_User", "IsLock", (!modelUser.IsLock).ToString(), "Boolean", "UserId", Id.ToString(), "Integer");//锁定或者解除资料
                break;
            case "Status":
                // Status is set to 1 without checking its current value, so repeating the command
                // leaves it at 1.
                bllModel.UpdateOneFieldValue("D_User", "Status", "1", "Integer", "UserId", Id.ToString(), "Integer");//审核资料
                break;
            case "delete":
                bllUser.Delete(Id);//删除会员
                break;
        }
        UserDataBind();
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepUserList.Items.Count > 0)
        {
            for (int i = 0; i < RepUserList.Items.Count; i++)
            {
                CheckBox chkId = (CheckBox)this.RepUserList.Items[i].FindControl("CheckBox1");//实例化checkbox
                if (chkId.Checked)//如果选中
                {
                    // Each checked row's user id is read from its TextBox1, so the item template
                    // must put the id in that box.
                    bllUser.Delete(int.Parse(((TextBox)this.RepUserList.Items[i].FindControl("TextBox1")).Text));//删除数据
                }

            }
            // The message is shown whenever the repeater has rows, whether or not any row was
            // checked.
            Function.AdminMsg(1, "<li>成功删除选中用户</li><li><a href='user/UserList.aspx?ModelId=" + ModelId + "'>返回用户列表</a></li>");
        }
    }


    public string GetGroupName(string UserGroupId)
    {
        // Int32.Parse throws if UserGroupId is not an integer string; a group that cannot be found
        // yields a fixed placeholder text.
        modelUserGroup = bllUserGroup.GetModel(Int32.Parse(UserGroupId));//读取会员组实体类
        if (modelUserGroup != null)//如果不为空
        {
            return modelUserGroup.GroupName;
        }
        else
        {
            return "用户组不存在";
        }
    }


    protected void Button2_Click(object sender, EventArgs e)
    {
        string FieldA = DropUserType.SelectedValue;//获得搜索字段
        string KeyWord = txtKeyWord.Text.Trim();//获得关键字
        // The search terms go into the query string, so Page_Load reads them again on the new
        // request and UserDataBind applies them.
        Response.Redirect("UserList.aspx?ModelId=" + ModelId + "&field=" + FieldA + "&keyword=" + KeyWord);//重定向到新地址
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        try
        {
            // The list is rebound first because dtUser is not kept across postbacks, so the export
            // covers only the current page and search.
            UserDataBind();
            // Export returns a code, and the .xls path under /common/excel/ is built from it for
            // the download link.
            string Code = bllExcel.Export(bllExcel.UserExcelTable(dtUser, modelUserModel.TableName));//导出Excel并获得文件名
            string filepath = "/common/excel/" + Code + ".xls";//获得导出Excel文件目录
            Function.AdminMsg(1, "<li>成功导出Excel</li><li>" + filepath + "</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='down.aspx?filepath=" + filepath + "' target='_blank'>立即下载</a></li>", false);
        }
        catch (Exception ex)
        {
            // Any failure during binding or export is reported with the exception's message.
            Function.AdminMsg(0, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        try
        {
            // Unlike Button3_Click, this exports every user in the model's table through
            // GetAllUser, without the search terms or paging.
            string Code = bllExcel.Export(bllExcel.UserExcelTable(bllUser.GetAllUser(modelUserModel.TableName),modelUserModel.TableName));//导出Excel并获得文件名
            string filepath = "/common/excel/" + Code + ".xls";//获得导出Excel文件目录
            Function.AdminMsg(1, "<li>成功导出Excel</li><li>" + Code + "</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='down.aspx?filepath=" + filepath + "' target='_blank'>立即下载</a></li>", false);
        }
        catch (Exception ex)
        {
            Function.AdminMsg(0, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}

/*
 * Runs a multi-step installer whose steps are the sections Tab1 to Tab6, switched by the button
 * handlers: agreement, environment checks, database and admin form, progress, result, with Tab6
 * for input errors. ImageButton5_Click validates the form, stores the script path in
 * B_Common.InstallFilePath and starts ExecuteSqlFile on a new thread. That method splits the
 * script at GO lines, runs it in one transaction through ExecuteCommand, then creates the
 * administrator and models. The thread reports through the static B_Common.InstallRun, 1 for
 * success and -1 for failure, which Timer1_Tick polls, shows and resets to 0.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.IO;

using System.Data.SqlClient;
using D.BLL;
using D.Common;
using System.Text;

public partial class Install_Default : System.Web.UI.Page
{
    /// <summary>
    /// Used by the worker thread to create the administrator, the user model and each selected info
    /// model.
    /// </summary>
    private D.Install.Install install = new D.Install.Install();
    /// <summary>
    /// Supplies the folder write/delete checks and the web.config update.
    /// </summary>
    private B_Common bllCommon = new B_Common();
    /// <summary>
    /// Set in ImageButton5_Click and read by ExecuteSqlFile through the same page instance, because
    /// the thread runs a method of that instance; any other request gets a new page whose field is
    /// empty.
    /// </summary>
    private string connStr = string.Empty;
    /// <summary>
    /// Provides the agreement text shown on the first step.
    /// </summary>
    D.Install.Common common = new D.Install.Common();
    /// <summary>
    /// Holds the worker that runs ExecuteSqlFile; the handler that starts it returns without
    /// waiting for it.
    /// </summary>
    private Thread thread;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // Registers this class with AjaxPro so client script can call ExistsConn without a
            // postback.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Install_Default));
            // Only Tab1 stays visible on the first request; the button handlers reveal the later
            // steps.
            Tab2.Visible = false;
            Tab3.Visible = false;
            Tab4.Visible = false;
            Tab5.Visible = false;
            Tab6.Visible = false;

            // Wraps the agreement text in a scrolling box with a fixed height of 275px.
            LitXieYi.Text = "<div style=\"PADDING-RIGHT:0px;OVERFLOW-Y:auto;overflow-x:hidden;PADDING-LEFT:5px;SCROLLBAR-FACE-COLOR:#ffffff;PADDING-BOTTOM:0px;SCROLLBAR-HIGHLIGHT-COLOR:#ffffff;OVERFLOW:auto;WIDTH:100%;SCROLLBAR-SHADOW-COLOR:#919192;SCROLLBAR-3DLIGHT-COLOR:#ffffff;LINE-HEIGHT:100%;SCROLLBAR-ARROW-COLOR:#919192;PADDING-TOP:0px;SCROLLBAR-TRACK-COLOR:#ffffff;SCROLLBAR-DARKSHADOW-COLOR:#ffffff;LETTER-SPACING:1pt;HEIGHT:275px;line-height:150%;TEXT-ALIGN:left\">"+common.GetXieYi()+"</div>";
        }
    }

    private void ExistsCondition()
    {
        // Starts true and is cleared by any failing check; every check still runs and reports its
        // own row.
        bool IsFinish = true;
        StringBuilder strHtml = new StringBuilder(); 
        strHtml.Append("<table>");
        // All thirteen assemblies are tested in one condition, so one missing file produces a
        // single failure row that does not say which file it was.
        if (File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/AjaxControlToolkit.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/AjaxPro.2.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/AspNetPager.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.BLL.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.Common.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.Conn.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.Garvanex.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.IDAL.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.Model.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath +"/bin/D.Pager.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.SQLDAL.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath+"/bin/D.URLRewriter.dll"))
            && File.Exists(Server.MapPath(Param.ApplicationRootPath +"/bin/NineRays.WebControls.FlyTreeView.dll"))
            )
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 程序集文件完整性验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 程序集文件完整性验证失败</td></tr>");
        }

        // Each folder check is independent and appends its own pass or fail row, so every folder
        // is reported even after an earlier one fails.
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath+"/"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对网站根目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对网站根目录写入/删除权限验证失败</td></tr>");
        }
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath +"/upload"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对upload目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对upload目录写入权限验证失败</td></tr>");
        }
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath+"/config"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对config目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对config目录写入/删除权限验证失败</td></tr>");
        }
        
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath +"/template"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对template目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对template目录写入/删除权限验证失败</td></tr>");
        }
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath +"/user"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对user目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对user目录写入/删除权限验证失败</td></tr>");
        }
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath +"/admin"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对admin目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对admin目录写入/删除权限验证失败</td></tr>");
        }
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath +"/common"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对common目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对common目录写入/删除权限验证失败</td></tr>");
        }
        if (bllCommon.ExistsFolder(Param.ApplicationRootPath +"/js"))
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对js目录写入/删除权限验证通过</td></tr>");
        else
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对js目录写入/删除权限验证失败</td></tr>");
        }

        try
        {
            // Writing a fixed connection string through Param.SetConn serves as the write test for
            // D.Conn.config, and any exception counts as failure; Timer1_Tick writes the form's
            // values over it after a successful install.
            Param.SetConn("Server=(local);uid=sa;pwd=123456;Database=ObriLin");
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/ok.gif\" align=\"absmiddle\"> 对D.Conn.config写入权限验证通过</td></tr>");
        }
        catch
        {
            IsFinish = false;
            strHtml.Append("<tr><td height=\"22\"><img src=\"images/error.gif\" align=\"absmiddle\"> 对D.Conn.config写入权限验证失败</td></tr>");
        }
        strHtml.Append("</table>");
        LitCheck.Text = strHtml.ToString();
        // Hiding ImageButton2 removes the way from this step to the database form.
        if (!IsFinish)
            ImageButton2.Visible = false;
    }
    /// <summary>
    /// Tests the given server, database and login by opening a connection and returns a success or
    /// failure message instead of throwing; Close in finally also runs when Open failed.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public string ExistsConn(string Ip, string Name, string UserName, string PassWord)
    {
        string strOK = "很抱歉,数据库连接失败";
        // Connect Timeout=60 lets Open wait up to a minute, so the call can block that long for an
        // unreachable server.
        string connStr = "user id=" + UserName + ";password=" + PassWord + ";initial catalog=" + Name + ";Server=" + Ip + ";Connect Timeout=60";
        SqlConnection Connection = new SqlConnection();
        try
        {
            Connection.ConnectionString = connStr;
            Connection.Open();
            if (Connection.State == System.Data.ConnectionState.Open)
                strOK = "恭喜您,数据库连接成功";
        }
        catch
        {
            strOK = "很抱歉,数据库连接失败";
        }
        finally
        {
            Connection.Close();
        }
        return strOK;
    }
    
    
    /// <summary>
    /// Runs on the worker thread and reports only through B_Common.InstallRun: -1 if the script
    /// file is missing or any step throws, 1 when the script, the administrator and the models all
    /// succeed.
    /// </summary>
    public void ExecuteSqlFile()
    {
        if (!File.Exists(B_Common.InstallFilePath))
        {
            B_Common.InstallRun = -1;
            return ;
        }
        
        StreamReader readSqlFile = File.OpenText(B_Common.InstallFilePath);
        ArrayList Sqlist = new ArrayList();
        string currSql = "";
        string currLine = "";
        while (readSqlFile.Peek() > -1)
        {
            currLine = readSqlFile.ReadLine();
            // Blank lines are dropped. A line equal to GO exactly, in upper case with no spaces,
            // ends a batch; any other line, go or a padded GO included, is appended with CRLF. For
            // the lines CREATE TABLE t(i int), GO, INSERT t VALUES(1), the list gets one batch,
            // and the INSERT stays in currSql and never runs, because text after the last GO is
            // not added.
            if (currLine != "")
            {
                if (currLine != "GO")
                {
                    currSql += currLine;
                    currSql += "\r\n";
                }
                else
                {
                    Sqlist.Add(currSql);
                    currSql = "";
                }
            }
        }
        readSqlFile.Close();
        try
        {
            // The script commits in its own transaction before the steps below. If a later step
            // throws, InstallRun becomes -1 while the script's changes stay in the database.
            ExecuteCommand(Sqlist);
            //安装管理员
            install.SetAdmin(txtAdminName.Text.Trim(), 
                txtAdminPassWord.Text.Trim(),connStr);
            // These calls use this.connStr, built from the text boxes in ImageButton5_Click, while
            // ExecuteCommand builds its own string from the same boxes.
            install.SetUserModel(connStr);
            // Each checked item in CheckInfoModel adds one info model using the item's Value; with
            // none checked, no model is added.
            for (int ii = 0; ii < CheckInfoModel.Items.Count; ii++)
            {
                if (CheckInfoModel.Items[ii].Selected)
                    install.InsertInfoModel(CheckInfoModel.Items[ii].Value, connStr);
            }
            B_Common.InstallRun = 1;
         }
        catch (Exception ex)
        {
            B_Common.InstallRun = -1;
        }
        finally
        {
            readSqlFile.Close();
            readSqlFile.Dispose();
        }
    }

    /// <summary>
    /// Uses the same parsing and GO rules as ExecuteSqlFile, but only runs the script and sets
    /// InstallRun to 1 or -1, without creating the administrator or models.
    /// </summary>
    public void ExecuteSqlDataFile()
    {
        if (!File.Exists(B_Common.InstallFilePath))
        {
            B_Common.InstallRun = -1;
            return;
        }

        StreamReader readSqlFile = File.OpenText(B_Common.InstallFilePath);
        ArrayList Sqlist = new ArrayList();
        string currSql = "";
        string currLine = "";
        while (readSqlFile.Peek() > -1)
        {
            currLine = readSqlFile.ReadLine();
            if (currLine != "")
            {
                if (currLine != "GO")
                {
                    currSql += currLine;
                    currSql += "\r\n";
                }
                else
                {
                    Sqlist.Add(currSql);
                    currSql = "";
                }
            }
        }
        readSqlFile.Close();
        try
        {
            ExecuteCommand(Sqlist);
            B_Common.InstallRun = 1;
        }
        catch 
        {
            B_Common.InstallRun = -1;
        }
    }



    /// <summary>
    /// Opens a new connection from the text boxes and runs every batch in order in one transaction.
    /// The first failing batch rolls back all earlier ones, and the exception is rethrown to the
    /// caller, which sets InstallRun to -1.
    /// </summary>
    private void ExecuteCommand(ArrayList varSqlList)
    {
        string Ip = txtIp.Text;
        string Name = txtName.Text;
        string UserName = txtUserName.Text;
        string PassWord = txtPassWord.Text;
        string connStr = "user id=" + UserName + ";password=" + PassWord + ";initial catalog=" + Name + ";Server=" + Ip + ";Connect Timeout=60";
        SqlConnection Connection = new SqlConnection(connStr);
        Connection.Open();

        SqlTransaction trans = Connection.BeginTransaction();
        SqlCommand command = new SqlCommand();
        command.Connection = Connection;
        command.Transaction = trans;

        try
        {
            foreach (string myStr in varSqlList)
            {
                command.CommandText = myStr;
                command.ExecuteNonQuery();
            }
            trans.Commit();
        }
        catch (Exception ex)
        {
            trans.Rollback();
            throw ex;
        }
        finally
        {
            Connection.Close();
        }
    }
    
    /// <summary>
    /// Polls the shared status on each tick; while it is 0 nothing happens and the timer keeps
    /// running. Resetting it to 0 after showing the result lets a later install start from a clean
    /// state.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        // On success the form's server, login and database are written through Param.SetConn,
        // replacing the test string written during the checks.
        if (B_Common.InstallRun == 1)
        {
            Timer1.Enabled = false;
            // Holds the request for two seconds before the result is shown.
            Thread.Sleep(2000);

            Tab5.Visible = true;
            Tab4.Visible = false;
            Image1.ImageUrl = "images/5.png";
            Literal1.Text =
                "<img src='images/ok.gif' align='absmiddle'> 恭喜您，安装完成，请手动删除Install文件夹 <br/><br/><input type='button' value='进入后台' class='btn' onclick=\"window.location.href='" + Param.ApplicationRootPath+"/admin/default.aspx'\">";

            //更新系统
            Param.SetConn("Server="+txtIp.Text.Trim()+";uid="+txtUserName.Text.Trim()+";pwd="+txtPassWord.Text.Trim()+";Database="+txtName.Text.Trim());
            B_Common.InstallRun = 0;
            //更新config目录
            string ConfigDir = ConfigurationManager.AppSettings["ConfigDir"];
            // Copies the current ConfigDir app setting back through UpdateWebConfig; a missing key
            // passes null.
            bllCommon.UpdateWebConfig("ConfigDir", ConfigDir);
            return;
        }
        else if (B_Common.InstallRun == -1)
        {
            // On failure D.Conn.config keeps the string written during the checks.
            Timer1.Enabled = false;
            Thread.Sleep(2000);
            Tab5.Visible = true;
            Tab4.Visible = false;
            Literal1.Text = "<img src='images/error.gif' align='absmiddle'> 安装失败，请重新安装";
            B_Common.InstallRun = 0;
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // The handler carries on to the checks below unless Function.UserMsg ends the request.
        if (!CheckBox1.Checked)
            Function.UserMsg(0, "<li>拒绝接受协议，不能安装本系统</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        Image1.ImageUrl = "images/2.png";
        Tab1.Visible = false;
        Tab2.Visible = true;
        // The checks run each time this step is entered, so the results reflect the server state
        // at that moment.
        ExistsCondition();
    }
    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        Tab1.Visible = true;
        Tab2.Visible = false;
    }
    /// <summary>
    /// Only reachable when ExistsCondition left ImageButton2 visible.
    /// </summary>
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        Image1.ImageUrl = "images/3.png";
        Tab2.Visible = false;
        Tab3.Visible = true;
    }
    /// <summary>
    /// Validates in order: the database connection, then a non-empty admin password, then a
    /// matching confirmation, with both passwords trimmed before comparison. The first failure
    /// shows its message on Tab6 and stops. On success it shows the progress step and starts
    /// ExecuteSqlFile, leaving Timer1_Tick to report the outcome.
    /// </summary>
    protected void ImageButton5_Click(object sender, ImageClickEventArgs e)
    {
        // The step image changes to 4 before validation, so it stays at 4 even when the error
        // section is shown.
        Image1.ImageUrl = "images/4.png";
        string Ip = txtIp.Text;
        string Name = txtName.Text;
        string UserName = txtUserName.Text;
        string PassWord = txtPassWord.Text;
        bool isOk=true;
        string connStr = "user id=" + UserName + ";password=" + PassWord + ";initial catalog=" + Name + ";Server=" + Ip + ";Connect Timeout=60";
        // Stored on the instance so ExecuteSqlFile, running on the new thread, can use it.
        this.connStr = connStr;
        SqlConnection Connection = new SqlConnection();
        try
        {
            Connection.ConnectionString = connStr;
            Connection.Open();
            if (Connection.State == System.Data.ConnectionState.Open)
                isOk = true;
        }
        catch
        {
            isOk = false;
            
        }
        finally
        {
            Connection.Close();   
        }
       
        if (!isOk)
        {
            Literal2.Text = "数据库连接错误";
            Tab3.Visible = false;
            Tab6.Visible = true;
            return;
        }
        if (txtAdminPassWord.Text.Trim().Length == 0)
        {
            Literal2.Text = "密码不能够为空";
            Tab3.Visible = false;
            Tab6.Visible = true;
            return;
        }
        if (txtAdminPassWord.Text.Trim() != txtAdminPassWord2.Text.Trim())
        {
            Literal2.Text = "两次密码不一样";
            Tab3.Visible = false;
            Tab6.Visible = true;
            return;
        }
        // The script name is fixed; if the file is absent, ExecuteSqlFile sets InstallRun to -1
        // and the timer shows the failure.
        B_Common.InstallFilePath = Server.MapPath(Param.ApplicationRootPath +"/install/ObriLin.sql");
        Tab3.Visible = false;
        Tab4.Visible = true;

        thread=new Thread(new ThreadStart(ExecuteSqlFile));

        thread.Priority = ThreadPriority.Highest;

        // Start returns at once, so this request completes while the thread works.
        thread.Start();
    }
    /// <summary>
    /// Returns from the database form to the checks and runs them again.
    /// </summary>
    protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
    {
        Tab3.Visible = false;
        Tab2.Visible = true;
        ExistsCondition();
    }
    /// <summary>
    /// Leaves the error section and goes back to the database form.
    /// </summary>
    protected void ImageButton6_Click(object sender, ImageClickEventArgs e)
    {
        Tab2.Visible = false;
        Tab3.Visible = true;
        Tab6.Visible = false;
    }
}

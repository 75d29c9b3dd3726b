/*
 * Runs an administrator's SQL script as one transaction. The submit handler cuts the text at CRLF
 * line breaks, groups the lines into batches separated by lines that read exactly GO, and passes
 * the list to ExecuteCommand. ExecuteCommand runs every batch on one connection and transaction; a
 * failing batch rolls back the earlier ones and rethrows, so the success message appears only
 * after a commit.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using D.BLL;
using D.Common;

/// <summary>
/// 描述：执行sql命令
/// </summary>
public partial class admin_other_ExecuteSql : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)//判断是否初次加载页面
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    //开始执行
    protected void ObriLin_Submit_Click(object sender, EventArgs e)
    {
        // Each CRLF pair becomes one placeholder character so that a char Split can cut on it;
        // lines separated by a bare LF stay joined.
        string strContent = txtSql.Text.Trim().Replace("\r\n", "☂");
        string[] strArray = strContent.Split('☂');
        ArrayList SqlStringList = new ArrayList();
        string SingleSqlString = "";
        string CurString = "";
        for (int i = 0; i < strArray.Length; i++)
        {
            CurString = strArray[i];
            // Blank lines are dropped, and GO must match exactly, so "go" or "GO " stays as SQL
            // text; lines A, GO, B give the batches "A\r\n" and "B\r\n".
            if (CurString != "")
            {
                if (CurString != "GO")
                {
                    SingleSqlString = SingleSqlString + CurString;
                    SingleSqlString = SingleSqlString + "\r\n";
                }
                else
                {
                    SqlStringList.Add(SingleSqlString);
                    SingleSqlString = "";
                }
            }
        }
        // Text after the last GO, or a script with no GO at all, becomes the final batch.
        if (SingleSqlString != "")
        {
            SqlStringList.Add(SingleSqlString);
        }

        //执行命令序列
        ExecuteCommand(SqlStringList);
        Function.AdminMsg(1, "<li>成功执行SQL脚本</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }

    private void ExecuteCommand(ArrayList varSqlList)
    {
        string connStr = Param.GetConn();
        SqlConnection conn = new SqlConnection(connStr);
        conn.Open();
        SqlTransaction transaction = conn.BeginTransaction();
        SqlCommand cmd = new SqlCommand();
        cmd.Connection = conn;
        cmd.Transaction = transaction;

        try
        {
            foreach (string SingleSql in varSqlList)
            {
                cmd.CommandText = SingleSql;
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();
        }
        catch (Exception e)
        {
            transaction.Rollback();
            throw e;
        }
        finally
        {
            conn.Close();
        }
    }
}

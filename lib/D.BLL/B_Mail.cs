using System;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Mail;
using System.Text;
using D.Common;
using D.Conn;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 发送邮件：设置 Subject、Body（HTML）、ToMail 后调用 Send。
    /// 发信邮箱（D_Mail：smtp 服务器，可写作 主机:端口，邮箱与 DES 加密的密码）有多个时随机选一个，
    /// 没有时用网站参数中的邮件服务器（EmailServerAddress、EmailServerPort、EmailServerUserName、EmailServerUserPass）
    /// </summary>
    public class B_Mail
    {
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public string ToMail { get; set; } = "";

        /// <summary>
        /// 发送邮件，失败时抛出异常（调用处显示它的信息）
        /// </summary>
        public void Send()
        {
            string host, user, password;
            int port;
            DataTable accounts = GetAll();
            if (accounts.Rows.Count > 0)
            {
                DataRow dr = accounts.Rows[new Random().Next(accounts.Rows.Count)];
                string[] smtp = dr["smtp"].ToString().Split(':');
                host = smtp[0];
                port = smtp.Length > 1 ? int.Parse(smtp[1]) : 25;
                user = dr["email"].ToString();
                password = Function.DesDecrypt(dr["password"].ToString());
            }
            else
            {
                M_Site site = new B_Site().GetModel();
                host = site.EmailServerAddress;
                port = site.EmailServerPort;
                user = site.EmailServerUserName;
                password = site.EmailServerUserPass;
            }
            using (MailMessage mail = new MailMessage(user.Contains("@") ? user : "webmaster@" + host, ToMail))
            {
                mail.Subject = Subject;
                mail.Body = Body;
                mail.IsBodyHtml = true;
                mail.SubjectEncoding = mail.BodyEncoding = Encoding.UTF8;
                SmtpClient client = new SmtpClient(host, port);
                if (user.Length > 0)
                    client.Credentials = new NetworkCredential(user, password);
                client.Send(mail);
            }
        }

        /// <summary>
        /// 全部发信邮箱（D_Mail）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Mail] ORDER BY [Id]");
        }

        public DataRow GetRow(int id)
        {
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Mail] WHERE [Id]=@Id", new SqlParameter("@Id", id));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 添加发信邮箱，密码 DES 加密保存，返回新 Id
        /// </summary>
        public int addEmail(string smtp, string email, string password)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "INSERT INTO [D_Mail] ([smtp],[email],[password],[AddTime]) VALUES (@smtp,@email,@password,GETDATE()); SELECT SCOPE_IDENTITY()",
                new SqlParameter("@smtp", smtp), new SqlParameter("@email", email), new SqlParameter("@password", Function.DesEncrypt(password))));
        }

        public void updateEmail(int id, string smtp, string email, string password)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Mail] SET [smtp]=@smtp,[email]=@email,[password]=@password WHERE [Id]=@Id",
                new SqlParameter("@smtp", smtp), new SqlParameter("@email", email), new SqlParameter("@password", Function.DesEncrypt(password)), new SqlParameter("@Id", id));
        }

        public void Delete(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_Mail] WHERE [Id]=@Id", new SqlParameter("@Id", id));
        }
    }
}

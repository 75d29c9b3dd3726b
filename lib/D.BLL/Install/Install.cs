using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using D.Common;
using D.Conn;

namespace D.Install
{
    /// <summary>
    /// 安装：管理员、默认会员模型、内容模型（D.Conn.config 尚未写入，用安装页给出的连接）
    /// </summary>
    public class Install
    {
        /// <summary>
        /// 超级管理员（D_PowerGroup 中的 1 号管理组）
        /// </summary>
        public void SetAdmin(string adminName, string passWord, string connStr)
        {
            OutSqlHelper.ExecuteNonQuery(CommandType.Text,
                "INSERT INTO [D_Admin] ([UserName],[PassWord],[TrueName],[GroupId],[PowerId],[IsCustomPower],[IsLock],[AddTime]) VALUES (@UserName,@PassWord,@UserName,1,0,0,0,GETDATE())", connStr,
                new SqlParameter("@UserName", adminName), new SqlParameter("@PassWord", Function.Encrypt(passWord, 1)));
        }

        /// <summary>
        /// 默认会员模型：个人会员 D_User_Person
        /// </summary>
        public void SetUserModel(string connStr)
        {
            RunScript("Person.sql", connStr);
        }

        /// <summary>
        /// 内容模型：install/model/名称.sql 建模型记录和信息表 D_U_名称
        /// </summary>
        public void InsertInfoModel(string modelName, string connStr)
        {
            RunScript(modelName + ".sql", connStr);
        }

        private void RunScript(string file, string connStr)
        {
            string path = Path.Combine(Path.GetDirectoryName(D.BLL.B_Common.InstallFilePath), "model" + Path.DirectorySeparatorChar + Path.GetFileName(file));
            OutSqlHelper.ExecuteNonQuery(CommandType.Text, File.ReadAllText(path), connStr);
        }
    }

    /// <summary>
    /// 安装页的公共内容
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 许可协议
        /// </summary>
        public string GetXieYi()
        {
            return "<p><b>ObriLin CMS 软件使用许可协议</b></p>"
                + "<p>请您在安装本软件之前仔细阅读本协议。安装、复制或以其他方式使用本软件，即表示您同意接受本协议各项条款的约束。</p>"
                + "<p>一、本软件的版权归 ObriLin 所有，受著作权法及国际版权条约保护。</p>"
                + "<p>二、您可以在遵守本协议的前提下，将本软件安装在您的服务器上用于建设网站。</p>"
                + "<p>三、未经许可，不得对本软件进行出租、出售、抵押或发放子许可证，不得去除本软件的版权标识。</p>"
                + "<p>四、本软件按“现状”提供，使用本软件的风险由您自行承担，ObriLin 不对因使用本软件而产生的任何损失承担责任。</p>"
                + "<p>五、如您违反本协议的条款，本协议自动终止，您必须销毁本软件的全部副本。</p>";
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 客服机器人的问答（D_KF_Robot）
    /// </summary>
    public class B_KF_Robot
    {
        private ITable<M_KF_Robot> dal = new Table<M_KF_Robot>("D_KF_Robot", "Id");

        public int Add(M_KF_Robot model)
        {
            return dal.Add(model);
        }

        public bool Update(M_KF_Robot model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_KF_Robot GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 机器人回答访客的问题（生成的聊天页调用）：问题中含有问答的关键词（Title）时回答它的内容，问到的次数加一；
        /// 问的多的优先。没有时回答客服参数中的 RobotNotLanguage
        /// </summary>
        public string Answer(string question)
        {
            foreach (M_KF_Robot robot in dal.GetList("", "[Click] DESC,[Id]"))
            {
                if (robot.Title.Trim().Length > 0 && question.IndexOf(robot.Title.Trim(), StringComparison.OrdinalIgnoreCase) != -1)
                {
                    SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_KF_Robot] SET [Click]=[Click]+1 WHERE [Id]=@Id", new SqlParameter("@Id", robot.Id));
                    return new B_ModelPicPath().ModelPicPath2Path(robot.Content, "user");
                }
            }
            return new B_SiteKF().GetModel().RobotNotLanguage;
        }
    }
}

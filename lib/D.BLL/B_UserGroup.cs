using System;
using System.Data;
using D.Conn;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员组（D_UserGroup）
    /// </summary>
    public class B_UserGroup
    {
        /// <summary>
        /// 全部会员组（列 UserGroupId、GroupName...）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_UserGroup] ORDER BY [UserGroupId]");
        }

        public M_UserGroup GetModel(int userGroupId)
        {
            return new Table<M_UserGroup>("D_UserGroup", "UserGroupId").GetModel(userGroupId);
        }

        /// <summary>
        /// 会员组设置 GroupPower 中 name 项的第 index 个值（如 GroupPower("RegIntegral", 0, ...)），没有时为空
        /// </summary>
        public string GroupPower(string name, int index, string groupPower)
        {
            return new B_Common().GetSplitInfo(name, index, groupPower);
        }

        /// <summary>
        /// 会员组的投稿权限 insertPower（"录入界面编号=查看|添加|修改|删除,..."，1 为有）中，录入界面 insertWebId 的第 type 项（0 查看，1 添加，2 修改，3 删除）
        /// </summary>
        public bool GetInsertPower(int insertWebId, string insertPower, int type)
        {
            string[] items = B_PowerGroup.Items(insertWebId, insertPower);
            return items != null && type >= 0 && type < items.Length && items[type] == "1";
        }

        /// <summary>
        /// 会员组对内容模型 modelId 是否有投稿权限：它的会员中心录入界面（IsUse 2）中有一个有任一项权限
        /// </summary>
        public bool InsertPower(int modelId, string insertPower)
        {
            B_InsertWeb bllInsertWeb = new B_InsertWeb();
            foreach (DataRow web in bllInsertWeb.GetListTableName(new B_InfoModel().GetModel(modelId).TableName).Rows)
                if (web["IsUse"].ToString() == "2" && Array.IndexOf(B_PowerGroup.Items((int)web["Id"], insertPower) ?? new string[0], "1") >= 0)
                    return true;
            return false;
        }

        /// <summary>
        /// 删除会员组：组中的会员转到该组所属会员模型的默认组（模型的 UserGroupId）
        /// </summary>
        public void Delete(int userGroupId)
        {
            M_UserGroup group = GetModel(userGroupId);
            if (group == null)
                return;
            M_UserModel userModel = new B_UserModel().GetModel(group.ModelId);
            if (userModel != null && userModel.UserGroupId != userGroupId)
                SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [UserGroupId]=@To WHERE [UserGroupId]=@Id", new System.Data.SqlClient.SqlParameter("@To", userModel.UserGroupId), new System.Data.SqlClient.SqlParameter("@Id", userGroupId));
            new Table<M_UserGroup>("D_UserGroup", "UserGroupId").Delete(userGroupId);
        }
    }
}

using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// 办公文件夹（D_OA_Folder）：个人文件夹（TypeId 1，属管理员）与部门文件夹（TypeId 2，属部门），可多级
    /// </summary>
    public class B_Folder
    {
        private ITable<M_Folder> dal = new Table<M_Folder>("D_OA_Folder", "Id");

        public int Add(M_Folder model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Folder model)
        {
            return dal.Update(model);
        }

        public M_Folder GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 从最上级到 id 的文件夹 Id，逗号分隔；isSelf 为 false 时不含 id 自己
        /// </summary>
        public string GetParentId(int id, bool isSelf)
        {
            string s = isSelf ? id.ToString() : "";
            M_Folder model = GetModel(id);
            while (model != null && model.ParentId != 0)
            {
                s = model.ParentId + (s.Length > 0 ? "," + s : "");
                model = GetModel(model.ParentId);
            }
            return s;
        }

        /// <summary>
        /// 管理员 adminId 在 parentId 下的个人文件夹
        /// </summary>
        public DataTable GetAdminList(int adminId, int parentId)
        {
            return dal.GetTable("[TypeId]=1 AND [AdminId]=@Id AND [ParentId]=@ParentId", "[Id] DESC", new SqlParameter("@Id", adminId), new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 部门 departmentId 在 parentId 下的部门文件夹
        /// </summary>
        public DataTable GetDepartmentList(int departmentId, int parentId)
        {
            return dal.GetTable("[TypeId]=2 AND [DepartmentId]=@Id AND [ParentId]=@ParentId", "[Id] DESC", new SqlParameter("@Id", departmentId), new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 管理员的个人文件夹树（Id、Name，下级的名称前加缩进），供下拉选择
        /// </summary>
        public DataTable GetFolderTree(int adminId, int parentId)
        {
            return Tree(1, "[AdminId]", adminId, parentId);
        }

        /// <summary>
        /// 部门的部门文件夹树（Id、Name，下级的名称前加缩进），供下拉选择
        /// </summary>
        public DataTable GetFolderDepartmentTree(int departmentId, int parentId)
        {
            return Tree(2, "[DepartmentId]", departmentId, parentId);
        }

        private DataTable Tree(int typeId, string owner, int ownerId, int parentId)
        {
            DataTable all = dal.GetTable("[TypeId]=" + typeId + " AND " + owner + "=@Id", "[Id]", new SqlParameter("@Id", ownerId));
            DataTable dt = all.Clone();
            B_Department.AddTree(all, dt, parentId, "", "　");
            return dt;
        }

        /// <summary>
        /// 删除管理员的个人文件夹 id 及其下级文件夹和其中的文件
        /// </summary>
        public void DeletePersonal(int adminId, int id)
        {
            M_Folder model = GetModel(id);
            if (model != null && model.TypeId == 1 && model.AdminId == adminId)
                DeleteTree(model, "[IsPersonal]=1 AND [PerFolderId]=@Id");
        }

        /// <summary>
        /// 删除部门的部门文件夹 id 及其下级文件夹和其中的文件
        /// </summary>
        public void DeleteDepartment(int departmentId, int id)
        {
            M_Folder model = GetModel(id);
            if (model != null && model.TypeId == 2 && model.DepartmentId == departmentId)
                DeleteTree(model, "[IsDepartment]=1 AND [DepFolderId]=@Id");
        }

        private void DeleteTree(M_Folder model, string fileWhere)
        {
            foreach (M_Folder child in dal.GetList("[ParentId]=@Id", "", new SqlParameter("@Id", model.Id)))
                DeleteTree(child, fileWhere);
            B_File bllFile = new B_File();
            foreach (DataRow dr in new Table<M_File>("D_OA_File", "Id").GetTable(fileWhere, "", new SqlParameter("@Id", model.Id)).Rows)
                bllFile.Delete((int)dr["Id"]);
            dal.Delete(model.Id);
        }
    }
}

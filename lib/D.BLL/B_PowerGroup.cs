using System;
using System.Data;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 管理员组及其权限
    /// </summary>
    public class B_PowerGroup
    {
        private ITable<M_PowerGroup> dal = new Table<M_PowerGroup>("D_PowerGroup", "PowerId");

        public M_PowerGroup GetModel(int powerId)
        {
            return dal.GetModel(powerId);
        }

        /// <summary>
        /// 全部管理员组（含管理员的独立权限，AdminId 不为 0）
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[PowerId] ASC");
        }

        public int Add(M_PowerGroup model)
        {
            return dal.Add(model);
        }

        public bool Update(M_PowerGroup model)
        {
            M_PowerGroup old = dal.GetModel(model.PowerId);
            if (old == null)
                return false;
            model.IsSystem = old.IsSystem;
            model.AdminId = old.AdminId;
            model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        /// <summary>
        /// 删除管理员组；系统组不能删除
        /// </summary>
        public bool Delete(int powerId)
        {
            M_PowerGroup model = dal.GetModel(powerId);
            if (model == null || model.IsSystem)
                return false;
            return dal.Delete(powerId);
        }

        /// <summary>
        /// 组是否有该权限：系统组拥有全部权限，其他组看权限串 ",权限名,"
        /// </summary>
        internal static bool HasPower(M_PowerGroup group, Func<M_PowerGroup, string> powers, string powerName)
        {
            if (group == null)
                return false;
            if (group.IsSystem)
                return true;
            return ("," + powers(group) + ",").IndexOf("," + powerName + ",", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// "Id=a|b|c|d|e,..." 中该 Id 的各项，没有时为 null
        /// </summary>
        internal static string[] Items(int id, string str)
        {
            foreach (string part in (str ?? "").Split(','))
            {
                string[] kv = part.Split('=');
                if (kv.Length == 2 && kv[0].Trim() == id.ToString())
                    return kv[1].Split('|');
            }
            return null;
        }

        private static bool Flag(string[] items, int type)
        {
            return items != null && type >= 0 && type < items.Length && items[type] == "1";
        }

        /// <summary>
        /// 内容模型权限：type 0 查看，1 添加，2 修改，3 删除
        /// </summary>
        public bool GetModelPower(int modelId, int powerId, int type)
        {
            M_PowerGroup group = dal.GetModel(powerId);
            return group != null && (group.IsSystem || GetModelPower(modelId, group.InfoStr, type));
        }

        /// <summary>
        /// 内容模型权限（按权限串 InfoStr）
        /// </summary>
        public bool GetModelPower(int modelId, string infoStr, int type)
        {
            return Flag(Items(modelId, infoStr), type);
        }

        /// <summary>
        /// 表单权限：type 0 查看，1 添加，2 修改，3 删除
        /// </summary>
        public bool GetFormPower(int formId, int powerId, int type)
        {
            M_PowerGroup group = dal.GetModel(powerId);
            return group != null && (group.IsSystem || GetFormPower(formId, group.FormStr, type));
        }

        /// <summary>
        /// 表单权限（按权限串 FormStr）
        /// </summary>
        public bool GetFormPower(int formId, string formStr, int type)
        {
            return Flag(Items(formId, formStr), type);
        }

        /// <summary>
        /// 系统组的审核级别
        /// </summary>
        private const int MaxAuditing = 3;

        /// <summary>
        /// 内容模型的审核级别：0 无审核权限 ... 3 终审
        /// </summary>
        public int GetModelAuditing(int modelId, int powerId)
        {
            M_PowerGroup group = dal.GetModel(powerId);
            if (group == null)
                return 0;
            return group.IsSystem ? MaxAuditing : GetModelAuditing(modelId, group.InfoStr);
        }

        /// <summary>
        /// 内容模型的审核级别（按权限串 InfoStr）
        /// </summary>
        public int GetModelAuditing(int modelId, string infoStr)
        {
            string[] items = Items(modelId, infoStr);
            int level;
            return items != null && items.Length > 4 && int.TryParse(items[4], out level) ? level : 0;
        }

        /// <summary>
        /// 管理组 powerId 能否在模型 modelId 中录入信息（添加权限）
        /// </summary>
        public bool InsertPower(int modelId, int powerId)
        {
            return GetModelPower(modelId, powerId, D.Common.GetModelPowerType.Add);
        }
    }
}

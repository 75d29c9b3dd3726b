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
    /// 采集项目（D_Collection_Item），其列表页规则在 D_Collection_List，字段规则在 D_Collection_Field
    /// </summary>
    public class B_Collection_Item
    {
        private ITable<M_Collection_Item> dal = new Table<M_Collection_Item>("D_Collection_Item", "ItemId");

        public int Add(M_Collection_Item model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改项目，添加时间不变
        /// </summary>
        public bool Update(M_Collection_Item model)
        {
            M_Collection_Item old = dal.GetModel(model.ItemId);
            if (old != null)
                model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        /// <summary>
        /// 删除项目及其列表页规则、字段规则
        /// </summary>
        public bool Delete(int itemId)
        {
            SqlParameter p = new SqlParameter("@ItemId", itemId);
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_Collection_List] WHERE [ItemId]=@ItemId;DELETE FROM [D_Collection_Field] WHERE [ItemId]=@ItemId", p);
            return dal.Delete(itemId);
        }

        /// <summary>
        /// 没有该项目时返回 null
        /// </summary>
        public M_Collection_Item GetModel(int itemId)
        {
            return dal.GetModel(itemId);
        }

        /// <summary>
        /// 复制项目（名称后加“(复制)”）及其列表页规则、字段规则，返回新项目的编号
        /// </summary>
        public int CopyItem(int itemId)
        {
            M_Collection_Item model = dal.GetModel(itemId);
            if (model == null)
                return 0;
            model.Name += "(复制)";
            model.AddTime = model.UpdateTime = DateTime.Now;
            int newId = dal.Add(model);
            B_Collection_List bllList = new B_Collection_List();
            M_Collection_List list = bllList.GetModel(itemId);
            if (list != null)
            {
                list.ItemId = newId;
                bllList.Add(list);
            }
            B_Collection_Field bllField = new B_Collection_Field();
            foreach (M_Collection_Field field in bllField.GetList(itemId))
            {
                field.ItemId = newId;
                bllField.AddField(field);
            }
            return newId;
        }

        /// <summary>
        /// 分类删除后，其下的项目移到顶级（ClassId 为 0）
        /// </summary>
        public void UpdateClassId(int classId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Collection_Item] SET [ClassId]=0 WHERE [ClassId]=@ClassId", new SqlParameter("@ClassId", classId));
        }
    }
}

using System;
using D.Common;

namespace D.BLL
{
    /// <summary>
    /// 按字段类型在模型表中建列：字段本身，以及该类型附带的列（如单选的 名称_Id、文件的 名称_Click、联动的下级分类）
    /// </summary>
    public class B_Field_Create
    {
        private B_Model bllModel = new B_Model();
        private B_Common bllCommon = new B_Common();

        /// <summary>
        /// 在表 tableName 中建字段 name（fieldData 为 SetField 的字段类型，content 为其设置）；已有的列不再建
        /// </summary>
        public void CreateField(string tableName, string name, string fieldData, string content)
        {
            string type = "nvarchar";
            switch ((fieldData ?? string.Empty).ToLower())
            {
                case "multiple":
                case "listbox":
                case "image":
                case "soft":
                case "movie":
                case "form":
                    type = "ntext";
                    break;
                case "bit":
                    type = "bit";
                    break;
                case "dig":
                case "int":
                    type = "int";
                    break;
                case "decimal":
                    type = "decimal";
                    break;
                case "date":
                    type = bllCommon.GetSplitInfo("Data", 0, content);
                    break;
                case "querystring":
                    type = bllCommon.GetSplitInfo("DataType", 0, content);
                    break;
            }
            bllModel.CreateTableField(tableName, name, type);
            switch ((fieldData ?? string.Empty).ToLower())
            {
                case "radio":
                    bllModel.CreateTableField(tableName, name + "_Id", "int");
                    CreateIndex(tableName, name + "_Id");
                    break;
                case "listbox":
                    bllModel.CreateTableField(tableName, name + "_Id", "nvarchar");
                    break;
                case "int":
                    CreateIndex(tableName, name);
                    break;
                case "file":
                case "soft":
                    bllModel.CreateTableField(tableName, name + "_Click", "int");
                    break;
                case "erlink":
                    CreateLink(tableName, name, bllCommon.GetSplitInfo("Er_Name", 0, content));
                    break;
                case "sanlink":
                    CreateLink(tableName, name, bllCommon.GetSplitInfo("Er_Name", 0, content));
                    CreateLink(tableName, name, bllCommon.GetSplitInfo("San_Name", 0, content));
                    break;
            }
        }

        /// <summary>
        /// 联动字段：本级的 名称_Id 与下级分类 sub、sub_Id
        /// </summary>
        private void CreateLink(string tableName, string name, string sub)
        {
            bllModel.CreateTableField(tableName, name + "_Id", "int");
            CreateIndex(tableName, name + "_Id");
            if (sub.Length == 0)
                return;
            bllModel.CreateTableField(tableName, sub, "nvarchar");
            bllModel.CreateTableField(tableName, sub + "_Id", "int");
            CreateIndex(tableName, sub + "_Id");
        }

        private void CreateIndex(string tableName, string column)
        {
            string t = tableName.Replace("]", "]]");
            bllModel.ExistsSql("CREATE INDEX [IX_" + t + "_" + column.Replace("]", "]]") + "] ON [" + t + "]([" + column.Replace("]", "]]") + "])");
        }
    }
}

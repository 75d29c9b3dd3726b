using System;

namespace D.Model
{
    /// <summary>
    /// 栏目（D_Column）
    /// </summary>
    public class M_Column
    {
        public int ColId { get; set; }
        public int ParentId { get; set; }
        public string CnName { get; set; } = "";
        public string EnName { get; set; } = "";
        public string Image { get; set; } = "";
        public bool IsOut { get; set; } = true;
        public string OutURL { get; set; } = "";
        public string KeyWords { get; set; } = "";
        public string Description { get; set; } = "";
        public int OrderId { get; set; }
        public int Click { get; set; }
        public bool IsColumnTemplate { get; set; } = true;
        public string ColumnTemplate { get; set; } = "";
        public string InfoTemplate { get; set; } = "";
        public string MobileColumnTemplate { get; set; } = "";
        public string MobileInfoTemplate { get; set; } = "";
        public string WeiXinColumnTemplate { get; set; } = "";
        public string WeiXinInfoTemplate { get; set; } = "";
        public bool IsCreate { get; set; }
        public bool IsCreateInfo { get; set; }
        public int ColumnSaveDir { get; set; }
        public string ColumnExpandName { get; set; } = "";
        public int InfoSaveDir { get; set; }
        public string InfoExpandName { get; set; } = "";
        public bool IsAddData { get; set; }
        public string Charge { get; set; } = "";
        public string UserAddData { get; set; } = "";
        public string AdminAddData { get; set; } = "";
        public int ExpandField1 { get; set; }
        public int ExpandField2 { get; set; }
        public string ExpandField3 { get; set; } = "";
        public string ExpandField4 { get; set; } = "";
        public string ExpandField5 { get; set; } = "";
        public string ExpandField6 { get; set; } = "";
        public string ExpandField7 { get; set; } = "";
        public string ExpandField8 { get; set; } = "";
        public string ExpandField9 { get; set; } = "";
        public string ExpandField10 { get; set; } = "";
        public bool IsExpandHtml { get; set; }
        public bool IsParentExpand { get; set; }
        public string InsertWebId { get; set; } = "";
        public string ExpandField { get; set; } = "";
        public string AdminExpandHtml { get; set; } = "";
        public string UserExpandHtml { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}

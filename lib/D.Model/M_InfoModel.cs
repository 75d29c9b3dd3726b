using System;

namespace D.Model
{
    /// <summary>
    /// 内容模型（D_InfoModel）
    /// </summary>
    public class M_InfoModel
    {
        public int ModelId { get; set; }
        public string ModelName { get; set; } = "";
        public string ModelEnName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string ModelUnit { get; set; } = "";
        public string ModelDesc { get; set; } = "";
        public int ModelType { get; set; } = 1;
        public string UploadPath { get; set; } = "";
        public int UploadSize { get; set; } = 1024;
        public int OrderId { get; set; }
        public string Charge { get; set; } = "";
        public string KeyWords { get; set; } = "";
        public int Click { get; set; }
        public int ColId { get; set; }
        public string HomeTemplate { get; set; } = "";
        public string ColumnTemplate { get; set; } = "";
        public string InfoTemplate { get; set; } = "";
        public string CommentTemplate { get; set; } = "";
        public string MovieTemplate { get; set; } = "";
        public string MobileHomeTemplate { get; set; } = "";
        public string MobileColumnTemplate { get; set; } = "";
        public string MobileInfoTemplate { get; set; } = "";
        public string WeiXinHomeTemplate { get; set; } = "";
        public string WeiXinColumnTemplate { get; set; } = "";
        public string WeiXinInfoTemplate { get; set; } = "";
        public bool IsCreate { get; set; }
        public bool IsCreateHtml { get; set; }
        public int InfoSaveDir { get; set; }
        public int FileUsingType { get; set; }
        public string ModelExpandName { get; set; } = "";
        public string InfoExpandName { get; set; } = "";
        /// <summary>
        /// 内容分页：首页|上一页|下一页|尾页|样式
        /// </summary>
        public string InfoPager { get; set; } = "";
        /// <summary>
        /// 各会员组的投稿数：组编号=数量=提示,...
        /// </summary>
        public string InsertNum { get; set; } = "";
        public string Manuscript { get; set; } = "";
        public string BackManuscript { get; set; } = "";
        public string AcceptManuscript { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}

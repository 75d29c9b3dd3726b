using System;

namespace D.Garvanex
{
    /// <summary>
    /// 生成模型、栏目的录入界面（.aspx）。生成器由模型模块补上；栏目列表只在栏目绑定了投稿界面（InsertWebId）时调用它
    /// </summary>
    public class CreateAspx
    {
        /// <summary>
        /// 为栏目 colId 生成投稿界面 insertWebId 的录入页（尚未接入：如实抛出，不假装生成）
        /// </summary>
        public void Start(int insertWebId, int colId)
        {
            throw new NotImplementedException("录入界面的生成器（D.Garvanex）尚未接入");
        }
    }
}

using System;

namespace D.Garvanex
{
    /// <summary>
    /// 生成自定义表单的录入页（type 1 后台、2 会员中心）。表单的录入页由表单模块接入，在那之前如实抛出
    /// </summary>
    public class CreateFormAspx
    {
        public void Start(int formId, int type)
        {
            throw new NotImplementedException("自定义表单录入页的生成器尚未接入");
        }
    }
}

using System;

namespace D.Garvanex
{
    /// <summary>
    /// 生成会员模型的注册/资料页（type 1 后台、2 会员中心）。会员模块接入，在那之前如实抛出
    /// </summary>
    public class CreateUserRegAspx
    {
        public void Start(int modelId, int type)
        {
            throw new NotImplementedException("会员模型录入页的生成器尚未接入");
        }
    }
}

namespace D.Shop.BLL
{
    /// <summary>
    /// 商城的静态页：用商店设置中的模板（CartTemplate、CheckOutTemplate、SuccessTemplate）经模板引擎写到网站的 HtmlFolder 下
    /// </summary>
    public class B_Create
    {
        private D.BLL.B_Create bllCreate = new D.BLL.B_Create();

        /// <summary>
        /// 生成购物车页
        /// </summary>
        public string CreateShopCart()
        {
            return bllCreate.CreateTemplatePage(new B_SiteShop().GetModel().CartTemplate, "购物车");
        }

        /// <summary>
        /// 生成结算页
        /// </summary>
        public string CreateCheckOut()
        {
            return bllCreate.CreateTemplatePage(new B_SiteShop().GetModel().CheckOutTemplate, "结算中心");
        }

        /// <summary>
        /// 生成完成页
        /// </summary>
        public string CreateDone()
        {
            return bllCreate.CreateTemplatePage(new B_SiteShop().GetModel().SuccessTemplate, "订单提交成功");
        }
    }
}

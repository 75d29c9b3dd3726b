using System;
using System.Data;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 送货方式（D_ShopDeliverType）。ChargeType：1 免费，2 按重量（首重 BasePrice，续重每公斤 AddPrice），3 按件数（每件 SinglePrice），
    /// 4 按订单金额（BaseFreight 加订单金额的 OrderPre%，最高 HeightFreigh），5 固定运费 FastnessValue。
    /// 保价：IsInsured=True 时为商品总价的 InsuredPre%，不低于 MinInsured、不高于 MaxInsured；优惠：商品总价满 金额 时减运费 优惠（取满足的最大一项）
    /// </summary>
    public class B_ShopDeliverType : B_ShopSetting<M_ShopDeliverType>
    {
        private B_Common bllCommon = new B_Common();

        public B_ShopDeliverType() : base("D_ShopDeliverType") { }

        protected override M_ShopDeliverType[] DefaultData()
        {
            return new[] { new M_ShopDeliverType { Name = "普通快递", Code = "kuaidi", ChargeType = 5, Price = "BasePrice=0,AddPrice=0,SinglePrice=0,BaseFreight=0,OrderPre=0,HeightFreigh=0,FastnessValue=10",
                Insured = "IsInsured=False,InsuredPre=0,MinInsured=0,MaxInsured=0", AreaValue = "", IsDefault = true, IsDisabled = true, AddTime = DateTime.Now, UpdateTime = DateTime.Now } };
        }

        /// <summary>
        /// 默认的送货方式，没有时为 null
        /// </summary>
        public new DataTable BindDefaultData()
        {
            DataTable dt = base.BindDefaultData();
            return dt.Rows.Count == 0 ? null : dt;
        }

        /// <summary>
        /// 配送到该省、市或区的启用的送货方式（AreaValue 中有其中一个地区编号）
        /// </summary>
        public DataTable GetDelliverType(int provinceId, int cityId, int areaId)
        {
            DataTable dt = GetIsDisabled();
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                string area = "," + dt.Rows[i]["AreaValue"] + ",";
                if (area.IndexOf("=" + provinceId + ",") < 0 && area.IndexOf("=" + cityId + ",") < 0 && area.IndexOf("=" + areaId + ",") < 0)
                    dt.Rows.RemoveAt(i);
            }
            return dt;
        }

        private decimal Value(string key, string str)
        {
            return B_Common.ToDecimal(bllCommon.GetSplitInfo(key, 0, str));
        }

        /// <summary>
        /// 购物车中的商品按该送货方式的运费
        /// </summary>
        public decimal GetDeliverPrice(int id)
        {
            M_ShopDeliverType model = GetModel(id);
            if (model == null)
                return 0;
            DataTable cart = bllCommon.getCartCookiesTable();
            decimal weight = 0, total = 0;
            int number = 0;
            foreach (DataRow dr in cart.Rows)
            {
                weight += B_Common.ToDecimal(dr["Weight"].ToString()) * (int)dr["Number"];
                total += (decimal)dr["Subtotal"];
                number += (int)dr["Number"];
            }
            switch (model.ChargeType)
            {
                case 2:
                    return Value("BasePrice", model.Price) + Math.Max(0, Math.Ceiling(weight) - 1) * Value("AddPrice", model.Price);
                case 3:
                    return Value("SinglePrice", model.Price) * number;
                case 4:
                    decimal price = Value("BaseFreight", model.Price) + decimal.Round(total * Value("OrderPre", model.Price) / 100, 2);
                    decimal max = Value("HeightFreigh", model.Price);
                    return max > 0 ? Math.Min(price, max) : price;
                case 5:
                    return Value("FastnessValue", model.Price);
            }
            return 0;
        }

        private decimal CartTotal()
        {
            DataTable cart = bllCommon.getCartCookiesTable();
            return cart.Rows.Count == 0 ? 0 : Convert.ToDecimal(cart.Compute("sum(Subtotal)", ""));
        }

        /// <summary>
        /// 优惠的运费（不超过运费）
        /// </summary>
        public decimal GetDeliverOffers(int id)
        {
            M_ShopDeliverType model = GetModel(id);
            if (model == null || !model.IsOffers)
                return 0;
            decimal total = CartTotal(), offers = 0;
            foreach (string item in (model.Offers ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] arr = item.Split('|');
                if (arr.Length > 1 && total >= B_Common.ToDecimal(arr[0]))
                    offers = Math.Max(offers, B_Common.ToDecimal(arr[1]));
            }
            return Math.Min(offers, GetDeliverPrice(id));
        }

        /// <summary>
        /// 保价费用，不能保价时为 0
        /// </summary>
        public decimal GetDeliverInsured(int id)
        {
            M_ShopDeliverType model = GetModel(id);
            if (model == null || bllCommon.GetSplitInfo("IsInsured", 0, model.Insured).ToLower() != "true")
                return 0;
            decimal insured = decimal.Round(CartTotal() * Value("InsuredPre", model.Insured) / 100, 2);
            decimal max = Value("MaxInsured", model.Insured);
            insured = Math.Max(insured, Value("MinInsured", model.Insured));
            return max > 0 ? Math.Min(insured, max) : insured;
        }
    }
}

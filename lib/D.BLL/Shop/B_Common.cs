using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using D.BLL;
using D.Common;
using D.Model;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 商城公共操作：购物车（Cookie ObriLinCart，DES 加密的 "模型=栏目=信息=数量=规格=附加" 用逗号分开）和结算时的各项价格
    /// </summary>
    public class B_Common
    {
        private const string CartCookie = "ObriLinCart";

        /// <summary>商品总价</summary>
        public static decimal tatalPrice { get; set; }
        /// <summary>配送费用</summary>
        public static decimal YunSongPrice { get; set; }
        /// <summary>优惠运费</summary>
        public static decimal YouHuiPrice { get; set; }
        /// <summary>保价费用</summary>
        public static decimal BaoJiaPrice { get; set; }
        /// <summary>在线支付手续费</summary>
        public static decimal OnlinePayPrice { get; set; }
        /// <summary>实际应付</summary>
        public static decimal YingfuPrice { get; set; }

        /// <summary>
        /// 参数串 "键=值,键=值" 中 key 的值（同 D.BLL.B_Common）
        /// </summary>
        public string GetSplitInfo(string key, int index, string str)
        {
            return new D.BLL.B_Common().GetSplitInfo(key, index, str);
        }

        #region 购物车
        private static List<string[]> ReadCart()
        {
            List<string[]> list = new List<string[]>();
            HttpCookie cookie = HttpContext.Current.Request.Cookies[CartCookie];
            string value = string.Empty;
            if (cookie != null && cookie.Value.Length > 0)
                try { value = Function.DesDecrypt(cookie.Value); }
                catch { }
            foreach (string item in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] arr = item.Split('=');
                if (arr.Length >= 4)
                    list.Add(new[] { arr[0], arr[1], arr[2], arr[3], arr.Length > 4 ? arr[4] : "", arr.Length > 5 ? arr[5] : "" });
            }
            return list;
        }

        private static void WriteCart(List<string[]> list)
        {
            List<string> items = new List<string>();
            foreach (string[] arr in list)
                items.Add(string.Join("=", arr));
            HttpCookie cookie = new HttpCookie(CartCookie, Function.DesEncrypt(string.Join(",", items.ToArray())));
            cookie.Path = "/";
            cookie.Expires = DateTime.Now.AddDays(Math.Max(1, new B_SiteShop().GetModel().CartSaveDate));
            HttpContext.Current.Response.Cookies.Set(cookie);
            HttpContext.Current.Request.Cookies.Set(cookie);
        }

        private static string[] Find(List<string[]> list, int modelId, int colId, int id)
        {
            return list.Find(a => a[0] == modelId.ToString() && a[1] == colId.ToString() && a[2] == id.ToString());
        }

        /// <summary>
        /// 放入购物车（已有的加数量）；返回一行：[0] 1 成功 0 失败，[1] 提示，[2] 购物车中的商品种数
        /// </summary>
        public DataRow addCart(int modelId, int colId, int id, int number, string guige, string other)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Status"); dt.Columns.Add("Msg"); dt.Columns.Add("Count");
            DataRow result = dt.NewRow();
            List<string[]> list = ReadCart();
            if (number <= 0)
                number = 1;
            string[] item = Find(list, modelId, colId, id);
            DataRow info = GetProduct(modelId, id);
            M_SiteShop siteShop = new B_SiteShop().GetModel();
            int total = number + (item == null ? 0 : int.Parse(item[3]));
            if (info == null)
            {
                result[0] = "0"; result[1] = "商品不存在";
            }
            else if (siteShop.Iskucun == 1 && info.Table.Columns.Contains("Kucun") && Convert.ToInt32(info["Kucun"]) < total)
            {
                result[0] = "0"; result[1] = "库存不足";
            }
            else
            {
                if (item == null)
                    list.Add(new[] { modelId.ToString(), colId.ToString(), id.ToString(), number.ToString(), Function.UrlEncode(guige ?? ""), other ?? "" });
                else
                    item[3] = total.ToString();
                WriteCart(list);
                result[0] = "1"; result[1] = "成功放入购物车";
            }
            result[2] = list.Count;
            return result;
        }

        /// <summary>
        /// 从购物车中去掉一种商品
        /// </summary>
        public void delCart(int modelId, int colId, int id)
        {
            List<string[]> list = ReadCart();
            list.Remove(Find(list, modelId, colId, id));
            WriteCart(list);
        }

        /// <summary>
        /// 批量修改数量：cart 为 "模型=栏目=信息=数量" 用逗号分开；数量为 0 的去掉
        /// </summary>
        public void updateCart(string cart)
        {
            List<string[]> list = ReadCart();
            foreach (string s in (cart ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] arr = s.Split('=');
                int number;
                if (arr.Length < 4 || !int.TryParse(arr[3], out number))
                    continue;
                string[] item = Find(list, int.Parse(arr[0]), int.Parse(arr[1]), int.Parse(arr[2]));
                if (item == null)
                    continue;
                if (number <= 0)
                    list.Remove(item);
                else
                    item[3] = number.ToString();
            }
            WriteCart(list);
        }

        /// <summary>
        /// 清空购物车
        /// </summary>
        public void ClearCart()
        {
            WriteCart(new List<string[]>());
        }

        /// <summary>
        /// 购物车中的商品：CartId（模型=栏目=信息）、ModelId、ColId、Id、Name、Picture、Unit、Weight、MarketPrice、RealPrice（会员组的价格）、Number、Subtotal、Guige、Other
        /// </summary>
        public DataTable getCartCookiesTable()
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "CartId", "ModelId", "ColId", "Id", "Name", "Picture", "Unit", "Weight" })
                dt.Columns.Add(c);
            dt.Columns.Add("MarketPrice", typeof(decimal));
            dt.Columns.Add("RealPrice", typeof(decimal));
            dt.Columns.Add("Number", typeof(int));
            dt.Columns.Add("Subtotal", typeof(decimal));
            dt.Columns.Add("Guige");
            dt.Columns.Add("Other");
            M_User user = new B_User().IsLogin() ? new B_User().GetLoginModel() : null;
            foreach (string[] item in ReadCart())
            {
                DataRow info = GetProduct(int.Parse(item[0]), int.Parse(item[2]));
                if (info == null)
                    continue;
                DataRow dr = dt.NewRow();
                dr["CartId"] = item[0] + "=" + item[1] + "=" + item[2];
                dr["ModelId"] = item[0];
                dr["ColId"] = item[1];
                dr["Id"] = item[2];
                dr["Name"] = Function.Decode(info["Name"].ToString());
                dr["Picture"] = info["Picture"].ToString();
                dr["Unit"] = Function.Decode(info["Unit"].ToString());
                dr["Weight"] = Function.Decode(info["Weight"].ToString());
                dr["MarketPrice"] = ToDecimal(Function.Decode(info["MarketPrice"].ToString()));
                decimal price = GetRealPrice(Function.Decode(info["RetailPrice"].ToString()), info["RealPrice"].ToString(), user);
                dr["RealPrice"] = price;
                dr["Number"] = int.Parse(item[3]);
                dr["Subtotal"] = price * int.Parse(item[3]);
                dr["Guige"] = HttpUtility.UrlDecode(item[4]);
                dr["Other"] = HttpUtility.UrlDecode(item[5]);
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 商品（商城模型的信息）
        /// </summary>
        private static DataRow GetProduct(int modelId, int id)
        {
            M_InfoModel model = new B_InfoModel().GetModel(modelId);
            if (model == null || string.IsNullOrEmpty(model.TableName))
                return null;
            return new B_Info().GetInfo(model.TableName, "Id", id);
        }

        /// <summary>
        /// 会员的价格：RealPrice 为 "类型,金额,会员组=金额|..."（1 按会员组折扣 Rebate，2 固定价，3 各会员组价）；游客为零售价
        /// </summary>
        private static decimal GetRealPrice(string retailPrice, string realPrice, M_User user)
        {
            decimal retail = ToDecimal(retailPrice);
            string[] arr = (realPrice ?? "").Split(',');
            if (user == null || arr.Length < 2)
                return retail;
            switch (arr[0])
            {
                case "1":
                    M_UserGroup group = new B_UserGroup().GetModel(user.UserGroupId);
                    string rebate = group == null ? "" : new B_UserGroup().GroupPower("Rebate", 0, group.GroupPower);
                    return rebate.Length == 0 ? retail : decimal.Round(retail * ToDecimal(rebate) / 100, 2);
                case "2":
                    return ToDecimal(arr[1]);
                case "3":
                    foreach (string g in (arr.Length > 2 ? arr[2] : "").Split('|'))
                        if (g.Split('=')[0] == user.UserGroupId.ToString() && g.Contains("="))
                            return ToDecimal(g.Split('=')[1]);
                    break;
            }
            return retail;
        }

        public static decimal ToDecimal(string value)
        {
            decimal d;
            return decimal.TryParse(value, out d) ? d : 0M;
        }
        #endregion
    }
}

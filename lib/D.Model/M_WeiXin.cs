using System;

namespace D.Model
{
    /// <summary>
    /// 微信公众号参数（D_WeiXin，一行）：appid、appsercet、token 为公众号的接口参数，apikey、partner 为微信支付的商户密钥和商户号；usermodel 为微信登录注册会员的会员模型；code*、userface*、text* 为推广海报上二维码、头像、昵称的位置和样式；regmoney、yaoqingmoney 为注册、邀请注册奖励；shopticheng 为各级提成比例（逗号分隔），shoptichengtime 1 为付款后提成；shop*txt、receive*message 为提醒消息模板；adminopen 为接收通知的管理员 OpenId（每行一个）（D_WeiXin）
    /// </summary>
    public class M_WeiXin
    {
        public int Id { get; set; }
        public string appid { get; set; } = "";
        public string appsercet { get; set; } = "";
        public string token { get; set; } = "";
        public string apikey { get; set; } = "";
        public string partner { get; set; } = "";
        public int usermodel { get; set; } = 1;
        public int codescale { get; set; } = 4;
        public int codeversion { get; set; } = 7;
        public string codexy { get; set; } = "0,0";
        public int codelogo { get; set; }
        public int userface { get; set; }
        public string userfacewh { get; set; } = "0,0";
        public string userfacexy { get; set; } = "0,0";
        public int showtext { get; set; }
        public int textfontsize { get; set; } = 14;
        public string textfontname { get; set; } = "";
        public string textfontcolor { get; set; } = "#000000";
        public bool textbold { get; set; }
        public string textxy { get; set; } = "0,0";
        public int regmoney { get; set; }
        public int yaoqingmoney { get; set; }
        public string welcome { get; set; } = "";
        public string haibaobg { get; set; } = "";
        public string logo { get; set; } = "";
        public string callhaibaotxt { get; set; } = "";
        public string senderName { get; set; } = "";
        public string wishingWord { get; set; } = "";
        public string certpath { get; set; } = "";
        public bool regmoneymessage { get; set; }
        public bool yaoqingregmessage { get; set; }
        public bool yaoqingregmoneymessage { get; set; }
        public string regmoneymessageText { get; set; } = "";
        public string yaoqingregmessageText { get; set; } = "";
        public string yaoqingregmoneymessageText { get; set; } = "";
        public string shopticheng { get; set; } = "";
        public int shoptichengtime { get; set; }
        public string shoporderstxt { get; set; } = "";
        public string shoppaytxt { get; set; } = "";
        public string shopfahuotxt { get; set; } = "";
        public string shopshouhuotxt { get; set; } = "";
        public string shopxiaoshoutxt { get; set; } = "";
        public string shopshourutxt { get; set; } = "";
        public string adminopen { get; set; } = "";
        public string receiveregmessage { get; set; } = "";
        public string receiveordermessage { get; set; } = "";
        public string receivepaymessage { get; set; } = "";
        public string receiveshouhuomessage { get; set; } = "";
    }
}

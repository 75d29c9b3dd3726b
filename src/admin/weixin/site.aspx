<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="site.aspx.cs" Inherits="admin_weixin_site" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>微信参数设置</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td colspan="2"><asp:Image ID="P_Go" runat="server" /> 微信参数</td></tr>
<tr><td>注册奖励提醒</td><td><asp:CheckBox ID="ckregmoneymessage" runat="server" /></td></tr>
<tr><td>邀请注册提醒</td><td><asp:CheckBox ID="ckyaoqingregmessage" runat="server" /></td></tr>
<tr><td>邀请注册奖励提醒</td><td><asp:CheckBox ID="ckyaoqingregmoneymessage" runat="server" /></td></tr>
<tr><td>微信注册的会员模型</td><td><asp:DropDownList ID="dropUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>昵称字体</td><td><asp:DropDownList ID="droptextfontname" runat="server"></asp:DropDownList></td></tr>
<tr><td>二维码中显示Logo</td><td><asp:RadioButtonList ID="radcodelogo" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>提成时间</td><td><asp:RadioButtonList ID="radshoptichengtime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">付款后</asp:ListItem><asp:ListItem Value="0">确认收货后</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>海报显示昵称</td><td><asp:RadioButtonList ID="radshowtext" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>昵称粗体</td><td><asp:RadioButtonList ID="radtextbold" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>海报显示头像</td><td><asp:RadioButtonList ID="raduserface" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>昵称颜色</td><td><asp:TextBox ID="textfontcolor" runat="server" /></td></tr>
<tr><td>昵称字号</td><td><asp:TextBox ID="textfontsize" runat="server" /></td></tr>
<tr><td>昵称位置(x,y)</td><td><asp:TextBox ID="textxy" runat="server" /></td></tr>
<tr><td>接收通知的管理员OpenId(每行一个)</td><td><asp:TextBox ID="txtadminopen" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>微信支付密钥(API Key)</td><td><asp:TextBox ID="txtapikey" runat="server" /></td></tr>
<tr><td>AppId</td><td><asp:TextBox ID="txtappid" runat="server" /></td></tr>
<tr><td>AppSecret</td><td><asp:TextBox ID="txtappsercet" runat="server" /></td></tr>
<tr><td>海报提示文字</td><td><asp:TextBox ID="txtcallhaibaotxt" runat="server" /></td></tr>
<tr><td>支付证书路径</td><td><asp:TextBox ID="txtcertpath" runat="server" /></td></tr>
<tr><td>二维码大小</td><td><asp:TextBox ID="txtcodescale" runat="server" /></td></tr>
<tr><td>二维码版本</td><td><asp:TextBox ID="txtcodeversion" runat="server" /></td></tr>
<tr><td>二维码位置(x,y)</td><td><asp:TextBox ID="txtcodexy" runat="server" /></td></tr>
<tr><td>海报背景图</td><td><asp:TextBox ID="txthaibaobg" runat="server" /></td></tr>
<tr><td>Logo图片</td><td><asp:TextBox ID="txtlogo" runat="server" /></td></tr>
<tr><td>微信支付商户号</td><td><asp:TextBox ID="txtpartner" runat="server" /></td></tr>
<tr><td>下单通知</td><td><asp:TextBox ID="txtreceiveordermessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>付款通知</td><td><asp:TextBox ID="txtreceivepaymessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>注册通知</td><td><asp:TextBox ID="txtreceiveregmessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>收货通知</td><td><asp:TextBox ID="txtreceiveshouhuomessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>注册奖励</td><td><asp:TextBox ID="txtregmoney" runat="server" /></td></tr>
<tr><td>注册奖励提醒文字</td><td><asp:TextBox ID="txtregmoneymessageText" runat="server" /></td></tr>
<tr><td>红包发送者</td><td><asp:TextBox ID="txtsenderName" runat="server" /></td></tr>
<tr><td>发货提醒</td><td><asp:TextBox ID="txtshopfahuotxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>下单提醒</td><td><asp:TextBox ID="txtshoporderstxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>付款提醒</td><td><asp:TextBox ID="txtshoppaytxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>收货提醒</td><td><asp:TextBox ID="txtshopshouhuotxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>提成收入提醒({OrderNum} {UserName} {TatalPrice} {TatalMoney} {Bili} {TiCheng} {Time})</td><td><asp:TextBox ID="txtshopshourutxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>各级提成比例(%,逗号分隔)</td><td><asp:TextBox ID="txtshopticheng" runat="server" /></td></tr>
<tr><td>销售提醒</td><td><asp:TextBox ID="txtshopxiaoshoutxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>Token</td><td><asp:TextBox ID="txttoken" runat="server" /></td></tr>
<tr><td>头像大小(宽,高)</td><td><asp:TextBox ID="txtuserfacewh" runat="server" /></td></tr>
<tr><td>头像位置(x,y)</td><td><asp:TextBox ID="txtuserfacexy" runat="server" /></td></tr>
<tr><td>关注欢迎语</td><td><asp:TextBox ID="txtwelcome" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>红包祝福语</td><td><asp:TextBox ID="txtwishingWord" runat="server" /></td></tr>
<tr><td>邀请注册奖励</td><td><asp:TextBox ID="txtyaoqingmoney" runat="server" /></td></tr>
<tr><td>邀请注册提醒文字</td><td><asp:TextBox ID="txtyaoqingregmessageText" runat="server" /></td></tr>
<tr><td>邀请注册奖励提醒文字</td><td><asp:TextBox ID="txtyaoqingregmoneymessageText" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSubmit" runat="server" Text="保存设置" OnClick="btnSubmit_Click" />
</form>
</body>
</html>

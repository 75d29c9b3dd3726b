<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="site.aspx.cs" Inherits="admin_weixin_site" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>ckregmoneymessage</td><td><asp:CheckBox ID="ckregmoneymessage" runat="server" /></td></tr>
<tr><td>ckyaoqingregmessage</td><td><asp:CheckBox ID="ckyaoqingregmessage" runat="server" /></td></tr>
<tr><td>ckyaoqingregmoneymessage</td><td><asp:CheckBox ID="ckyaoqingregmoneymessage" runat="server" /></td></tr>
<tr><td>dropUserModel</td><td><asp:DropDownList ID="dropUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>droptextfontname</td><td><asp:DropDownList ID="droptextfontname" runat="server"></asp:DropDownList></td></tr>
<tr><td>radcodelogo</td><td><asp:RadioButtonList ID="radcodelogo" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radshoptichengtime</td><td><asp:RadioButtonList ID="radshoptichengtime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">付款后</asp:ListItem><asp:ListItem Value="0">确认收货后</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radshowtext</td><td><asp:RadioButtonList ID="radshowtext" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radtextbold</td><td><asp:RadioButtonList ID="radtextbold" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>raduserface</td><td><asp:RadioButtonList ID="raduserface" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>textfontcolor</td><td><asp:TextBox ID="textfontcolor" runat="server" /></td></tr>
<tr><td>textfontsize</td><td><asp:TextBox ID="textfontsize" runat="server" /></td></tr>
<tr><td>textxy</td><td><asp:TextBox ID="textxy" runat="server" /></td></tr>
<tr><td>txtadminopen</td><td><asp:TextBox ID="txtadminopen" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtapikey</td><td><asp:TextBox ID="txtapikey" runat="server" /></td></tr>
<tr><td>txtappid</td><td><asp:TextBox ID="txtappid" runat="server" /></td></tr>
<tr><td>txtappsercet</td><td><asp:TextBox ID="txtappsercet" runat="server" /></td></tr>
<tr><td>txtcallhaibaotxt</td><td><asp:TextBox ID="txtcallhaibaotxt" runat="server" /></td></tr>
<tr><td>txtcertpath</td><td><asp:TextBox ID="txtcertpath" runat="server" /></td></tr>
<tr><td>txtcodescale</td><td><asp:TextBox ID="txtcodescale" runat="server" /></td></tr>
<tr><td>txtcodeversion</td><td><asp:TextBox ID="txtcodeversion" runat="server" /></td></tr>
<tr><td>txtcodexy</td><td><asp:TextBox ID="txtcodexy" runat="server" /></td></tr>
<tr><td>txthaibaobg</td><td><asp:TextBox ID="txthaibaobg" runat="server" /></td></tr>
<tr><td>txtlogo</td><td><asp:TextBox ID="txtlogo" runat="server" /></td></tr>
<tr><td>txtpartner</td><td><asp:TextBox ID="txtpartner" runat="server" /></td></tr>
<tr><td>txtreceiveordermessage</td><td><asp:TextBox ID="txtreceiveordermessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtreceivepaymessage</td><td><asp:TextBox ID="txtreceivepaymessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtreceiveregmessage</td><td><asp:TextBox ID="txtreceiveregmessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtreceiveshouhuomessage</td><td><asp:TextBox ID="txtreceiveshouhuomessage" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtregmoney</td><td><asp:TextBox ID="txtregmoney" runat="server" /></td></tr>
<tr><td>txtregmoneymessageText</td><td><asp:TextBox ID="txtregmoneymessageText" runat="server" /></td></tr>
<tr><td>txtsenderName</td><td><asp:TextBox ID="txtsenderName" runat="server" /></td></tr>
<tr><td>txtshopfahuotxt</td><td><asp:TextBox ID="txtshopfahuotxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtshoporderstxt</td><td><asp:TextBox ID="txtshoporderstxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtshoppaytxt</td><td><asp:TextBox ID="txtshoppaytxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtshopshouhuotxt</td><td><asp:TextBox ID="txtshopshouhuotxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtshopshourutxt</td><td><asp:TextBox ID="txtshopshourutxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtshopticheng</td><td><asp:TextBox ID="txtshopticheng" runat="server" /></td></tr>
<tr><td>txtshopxiaoshoutxt</td><td><asp:TextBox ID="txtshopxiaoshoutxt" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txttoken</td><td><asp:TextBox ID="txttoken" runat="server" /></td></tr>
<tr><td>txtuserfacewh</td><td><asp:TextBox ID="txtuserfacewh" runat="server" /></td></tr>
<tr><td>txtuserfacexy</td><td><asp:TextBox ID="txtuserfacexy" runat="server" /></td></tr>
<tr><td>txtwelcome</td><td><asp:TextBox ID="txtwelcome" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtwishingWord</td><td><asp:TextBox ID="txtwishingWord" runat="server" /></td></tr>
<tr><td>txtyaoqingmoney</td><td><asp:TextBox ID="txtyaoqingmoney" runat="server" /></td></tr>
<tr><td>txtyaoqingregmessageText</td><td><asp:TextBox ID="txtyaoqingregmessageText" runat="server" /></td></tr>
<tr><td>txtyaoqingregmoneymessageText</td><td><asp:TextBox ID="txtyaoqingregmoneymessageText" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSubmit" runat="server" Text="保存设置" OnClick="btnSubmit_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditCard.aspx.cs" Inherits="admin_user_EditCard" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>修改充值卡</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="CardList.aspx">充值卡</a> &gt; 修改充值卡
<table>
<tr><td>卡号</td><td><asp:Literal ID="LitCardNum" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" /></td></tr>
<tr><td>面值</td><td><asp:TextBox ID="txtParValue" runat="server" Text="0" /> 元</td></tr>
<tr><td><asp:Literal ID="Literal1" runat="server" /></td><td><asp:TextBox ID="txtPoint" runat="server" Text="0" /> <asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>金额</td><td><asp:TextBox ID="txtMoney" runat="server" Text="0" /> 元</td></tr>
<tr><td>有效期</td><td><asp:TextBox ID="txtExpire" runat="server" Text="0" /> 天</td></tr>
<tr><td>截止日期</td><td><asp:TextBox ID="txtExpireTime" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="style.aspx.cs" Inherits="admin_ask_style" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>问答样式</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="../style/StyleList.aspx">样式列表</a> &gt;&gt; 问答样式
<table>
<tr><td>样式名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>样式分类</td><td><asp:DropDownList ID="StyleClass" runat="server"><asp:ListItem Value="0">无分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>样式内容</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" /><br />字段：{D_F_Title} {D_F_InfoUrl} {D_F_ClassName} {D_F_ClassUrl} {D_F_Reward} {D_F_Reply} {D_F_Status} {D_F_AddTime} {D_F_Num}；分类：{D_F_CnName} {D_F_ClassUrl}</td></tr>
</table>
<asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" />
</form>
</body>
</html>

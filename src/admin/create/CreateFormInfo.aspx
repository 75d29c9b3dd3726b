<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateFormInfo.aspx.cs" Inherits="admin_create_CreateFormInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>生成</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 生成表单内容页</div>
<table>
<tr><td>表单</td><td><asp:RadioButtonList ID="RadTableInfo" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><td>全部内容</td><td><asp:Button ID="Button1" runat="server" Text="生成全部内容" OnClick="Button1_Click" /></td></tr>
<tr><td>编号范围</td><td>从 <asp:TextBox ID="txtStartID" runat="server" Text="1" /> 到 <asp:TextBox ID="txtEndID" runat="server" Text="100" /> <asp:Button ID="Button4" runat="server" Text="生成" OnClick="Button4_Click" /></td></tr>
<tr><td>最新</td><td><asp:TextBox ID="txtTopNum" runat="server" Text="10" /> 条 <asp:Button ID="Button3" runat="server" Text="生成" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>

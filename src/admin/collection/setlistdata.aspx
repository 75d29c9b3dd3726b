<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setlistdata.aspx.cs" Inherits="admin_collection_setlistdata" %>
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
<tr><td>所属分类</td><td><asp:DropDownList ID="DropClass" runat="server"><asp:ListItem Value="0">无分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>内容模型</td><td><asp:DropDownList ID="DropInfoModel" runat="server" OnSelectedIndexChanged="DropInfoModel_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
<tr><td>生成HTML</td><td><asp:RadioButtonList ID="IsCreate" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Literal ID="LitItem" runat="server" /></td></tr>
<tr><td></td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>网页编码</td><td><asp:RadioButtonList ID="RadCodeType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="UTF-8" Selected="True">UTF-8</asp:ListItem><asp:ListItem Value="GB2312">GB2312</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>采集顺序</td><td><asp:RadioButtonList ID="RadlOrder" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">正序</asp:ListItem><asp:ListItem Value="1">倒序</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>不重复的字段</td><td><asp:DropDownList ID="dropFieldName" runat="server"><asp:ListItem Value="0">----不限制----</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>重复数据</td><td><asp:RadioButtonList ID="radIsRepeat" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不允许重复</asp:ListItem><asp:ListItem Value="1">允许重复</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>所属栏目编号</td><td><asp:TextBox ID="txtColId" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>采集列表URL</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="txtWebSite" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存并进入下一步" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

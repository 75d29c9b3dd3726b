<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="SetPowerInfo.aspx.cs" Inherits="admin_info_SetPowerInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>信息权限</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <a href="PowerInfoList.aspx">信息权限</a> &gt;&gt; 设置信息权限
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>模型：</td><td><asp:DropDownList ID="DropModel" runat="server" OnSelectedIndexChanged="DropModel_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择模型</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>权限类型：</td><td><asp:RadioButtonList ID="RadioPowerType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">只判断登录</asp:ListItem><asp:ListItem Value="2">判断用户组</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>可以查看的会员组：</td><td><asp:CheckBoxList ID="CheckUserGroup" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
<tr><td>有权限时显示：</td><td><asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="10"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtPowerShow').value+='{D_F_<%# Eval("Name") %>}'"><%# Eval("Alias") %></a></ItemTemplate></asp:DataList>
<asp:TextBox ID="txtPowerShow" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
<tr><td>未登录时显示：</td><td><asp:DataList ID="DataList3" runat="server" RepeatDirection="Horizontal" RepeatColumns="10"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtNoLoginShow').value+='{D_F_<%# Eval("Name") %>}'"><%# Eval("Alias") %></a></ItemTemplate></asp:DataList>
<asp:TextBox ID="txtNoLoginShow" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
<tr><td>无权限时显示：</td><td><asp:DataList ID="DataList2" runat="server" RepeatDirection="Horizontal" RepeatColumns="10"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtNoPowerShow').value+='{D_F_<%# Eval("Name") %>}'"><%# Eval("Alias") %></a></ItemTemplate></asp:DataList>
<asp:TextBox ID="txtNoPowerShow" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
</table>
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="Button14" runat="server" Text="保存" OnClick="Button14_Click" />
</form>
</body>
</html>

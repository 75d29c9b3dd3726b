<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setcreatetatal.aspx.cs" Inherits="admin_other_setcreatetatal" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 一键生成设置 <a href="../create/createtatal.aspx">按规则一键生成</a></div>
<table>
<tr><td>首页</td><td><asp:RadioButtonList ID="RadIndex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">生成</asp:ListItem><asp:ListItem Value="False" Selected="True">不生成</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>模型首页</td><td><asp:CheckBoxList ID="CheckModel" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><td>栏目页</td><td><asp:Repeater ID="RepColumn" runat="server" OnItemDataBound="RepModelColumn_ItemDataBound"><ItemTemplate><div><%# Eval("ModelName") %><asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' style="display:none" />：<asp:CheckBoxList ID="CheckColumn" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" ClientIDMode="AutoID" /></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>模型最新内容页</td><td><asp:Repeater ID="RepModelInfo" runat="server"><ItemTemplate><div><%# Eval("ModelName") %><asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' style="display:none" />：最新 <asp:TextBox ID="txtNum" runat="server" Text="0" Width="50" /> 条</div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>栏目最新内容页</td><td><asp:Repeater ID="RepColumnInfo" runat="server" OnItemDataBound="RepModelColumn_ItemDataBound"><ItemTemplate><div><%# Eval("ModelName") %><asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' style="display:none" />：<asp:CheckBoxList ID="CheckColumn" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" ClientIDMode="AutoID" /> 最新 <asp:TextBox ID="txtNum" runat="server" Text="0" Width="50" /> 条</div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>单页</td><td><asp:CheckBoxList ID="CheckSinglePage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

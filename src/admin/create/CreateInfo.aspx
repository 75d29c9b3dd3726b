<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateInfo.aspx.cs" Inherits="admin_create_CreateInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>生成</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 生成内容页</div>
<table>
<tr><td>生成类型</td><td><asp:RadioButtonList ID="radCreateType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>模型</td><td><asp:RadioButtonList ID="RadioModel" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="RadioModel_SelectedIndexChanged" /></td></tr>
<tr><td>全部内容</td><td><asp:Button ID="Button1" runat="server" Text="生成全部内容" OnClick="Button1_Click" /></td></tr>
<tr><td>栏目</td><td id="tdFieldName" runat="server"><asp:RadioButtonList ID="ListFieldName" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="ListFieldName_SelectedIndexChanged" /></td></tr>
<tr><td></td><td><asp:CheckBoxList ID="ColumnList" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /> <asp:Button ID="Button2" runat="server" Text="生成选中栏目的内容" OnClick="Button2_Click" /></td></tr>
<tr><td>编号范围</td><td>从 <asp:TextBox ID="txtStartID" runat="server" Text="1" /> 到 <asp:TextBox ID="txtEndID" runat="server" Text="100" /> <asp:Button ID="Button4" runat="server" Text="生成" OnClick="Button4_Click" /></td></tr>
<tr><td>最新</td><td><asp:TextBox ID="txtTopNum" runat="server" Text="10" /> 条 <asp:Button ID="Button3" runat="server" Text="生成" OnClick="Button3_Click" /></td></tr>
<tr><td>日期范围</td><td><asp:DropDownList ID="DropTime" runat="server"><asp:ListItem Value="AddTime">添加时间</asp:ListItem><asp:ListItem Value="UpdateTime">更新时间</asp:ListItem></asp:DropDownList> 从 <asp:TextBox ID="txtStartTime" runat="server" /> 到 <asp:TextBox ID="txtEndTime" runat="server" /> <asp:Button ID="Button5" runat="server" Text="生成" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>

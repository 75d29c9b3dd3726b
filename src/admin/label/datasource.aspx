<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="datasource.aspx.cs" Inherits="admin_label_datasource" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="Class" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>数据库：</td><td><asp:DropDownList ID="DropType" runat="server" OnSelectedIndexChanged="DropType_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">本站数据库</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>排序号：</td><td><asp:TextBox ID="txtTopNum" runat="server" Text="0" /></td></tr>
<tr><td>主表：</td><td><asp:DropDownList ID="DropHostTable" runat="server" OnSelectedIndexChanged="DropHostTable_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择一张表</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>副表：</td><td><asp:DropDownList ID="DropGuestTable" runat="server" OnSelectedIndexChanged="DropGuestTable_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择一张表</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>主表字段：</td><td><asp:ListBox ID="ListHostTable" runat="server" SelectionMode="Multiple"></asp:ListBox></td></tr>
<tr><td>副表字段：</td><td><asp:ListBox ID="ListGuestTable" runat="server" SelectionMode="Multiple"></asp:ListBox></td></tr>
<tr><td>连接方式：</td><td><asp:DropDownList ID="Join" runat="server"><asp:ListItem Value="inner join" Selected="True">inner join</asp:ListItem><asp:ListItem Value="left join">left join</asp:ListItem><asp:ListItem Value="right join">right join</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>主表连接字段：</td><td><asp:DropDownList ID="DropHostFieldList" runat="server"></asp:DropDownList></td></tr>
<tr><td>副表连接字段：</td><td><asp:DropDownList ID="DropGuestFieldList" runat="server"></asp:DropDownList></td></tr>
<tr><td>InnerJoin</td><td><table><tr id="InnerJoin" runat="server"><td></td></tr></table></td></tr>
<tr><td>ButWhere</td><td><input type="button" id="ButWhere" runat="server" value="ButWhere" /></td></tr>
<tr><td>查询条件：</td><td><asp:TextBox ID="txtWhere" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>ButOrder</td><td><input type="button" id="ButOrder" runat="server" value="ButOrder" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrder" runat="server" /></td></tr>
<tr><td>DataList1</td><td><asp:DataList ID="DataList1" runat="server" /></td></tr>
<tr><td>SQL 语句：</td><td><asp:TextBox ID="txtSql" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
<tr><td>UpdatePanel1</td><td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="SetStyle.aspx.cs" Inherits="admin_style_SetStyle" %>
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
<tr><td>LitTableJs</td><td><asp:Literal ID="LitTableJs" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>LitModel</td><td><asp:Literal ID="LitModel" runat="server" /></td></tr>
<tr><td>样式分类：</td><td><asp:DropDownList ID="dropStyleClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="StyleClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>样式用途：</td><td><asp:RadioButtonList ID="RadUsType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">栏目列表</asp:ListItem><asp:ListItem Value="2">栏目导航</asp:ListItem><asp:ListItem Value="3">终级栏目导航</asp:ListItem><asp:ListItem Value="4">模型内容</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>ColumnRep</td><td><div id="ColumnRep" runat="server"></div></td></tr>
<tr><td>ColumnNav</td><td><div id="ColumnNav" runat="server"></div></td></tr>
<tr><td>Content</td><td><div id="Content" runat="server"></div></td></tr>
<tr><td>LitModelName</td><td><asp:Literal ID="LitModelName" runat="server" /></td></tr>
<tr><td>DataList1</td><td><asp:DataList ID="DataList1" runat="server"><ItemTemplate>{D_F_<%# Eval("Name") %>} <%# Eval("Alias") %></ItemTemplate></asp:DataList></td></tr>
<tr><td>DataList2</td><td><asp:DataList ID="DataList2" runat="server"><ItemTemplate>{D_F_<%# Eval("Name") %>} <%# Eval("Alias") %></ItemTemplate></asp:DataList></td></tr>
<tr><td>ModelField</td><td><div id="ModelField" runat="server"></div></td></tr>
<tr><td>ShopCart</td><td><input type="button" id="ShopCart" runat="server" value="ShopCart" /></td></tr>
<tr><td></td><td><input type="button" id="Button38" runat="server" value="Button38" /></td></tr>
<tr><td>DivShop</td><td><div id="DivShop" runat="server"></div></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /></td></tr>
<tr><td>ObriLin_Submit</td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>

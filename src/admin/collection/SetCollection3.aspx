<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="true" CodeBehind="SetCollection3.aspx.cs" Inherits="admin_Collection_SetCollection3" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>设置内容采集</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitItem" runat="server" /></div>
<div>项目：<asp:Literal ID="LitItemName" runat="server" /></div>
<table>
<tr><th>字段</th><th>取值</th></tr>
<asp:Repeater ID="RepField" runat="server" OnItemDataBound="RepField_ItemDataBound">
<ItemTemplate>
<tr><td><%# Eval("Alias") %>（<%# Eval("Name") %>）<asp:TextBox ID="txtFieldId" runat="server" Text='<%# Eval("FieldId") %>' style="display:none" /></td>
<td><asp:RadioButton ID="RadDefault" runat="server" GroupName="SetValue" Text="默认值" />
<asp:RadioButton ID="RadDesignated" runat="server" GroupName="SetValue" Text="指定值" />
<asp:TextBox ID="txtDesignated" runat="server" Visible="false" />
<asp:TextBox ID="txtTemplate" runat="server" Visible="false" />
<asp:TextBox ID="ObriLin_Color" runat="server" Visible="false" />
<asp:TextBox ID="ObriLin_Date" runat="server" Visible="false" />
<asp:DropDownList ID="ObriLin_3" runat="server" Visible="false"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ObriLin_2" runat="server" Visible="false"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ObriLin_1" runat="server" Visible="false"></asp:DropDownList>
<asp:TextBox ID="ObriLin_ListBox" runat="server" Visible="false" /><asp:TextBox ID="ObriLin_ListBox_Id" runat="server" Visible="false" />
<asp:RadioButtonList ID="Radio_Bit" runat="server" RepeatDirection="Horizontal" Visible="false"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList>
<asp:RadioButtonList ID="RadAuditing" runat="server" RepeatDirection="Horizontal" Visible="false" />
<asp:TextBox ID="txtTable" runat="server" Visible="false" /><asp:TextBox ID="txtTable_Id" runat="server" Visible="false" />
<asp:RadioButton ID="RadSet" runat="server" GroupName="SetValue" Text="采集规则" />
<asp:Button ID="ButSet" runat="server" Enabled="false" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

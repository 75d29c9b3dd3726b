<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setlistdata3.aspx.cs" Inherits="admin_Collection_setlistdata3" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>设置采集字段</title>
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
<td><asp:RadioButton ID="RadDefault" runat="server" GroupName="SetValue" Text="默认值" Checked="true" />
<asp:RadioButton ID="RadDesignated" runat="server" GroupName="SetValue" Text="指定值" /> <asp:TextBox ID="txtDefaultValue" runat="server" />
<asp:RadioButton ID="RadZhiDing" runat="server" GroupName="SetValue" Text="列表数据" /> <asp:DropDownList ID="dropData" runat="server" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

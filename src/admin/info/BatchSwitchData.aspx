<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="BatchSwitchData.aspx.cs" Inherits="admin_info_BatchSwitchData" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>批量转移</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 批量设置
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>信息编号：</td><td><asp:TextBox ID="txtInfoId" runat="server" Columns="60" /></td></tr>
<tr><td>要修改的字段：</td><td><asp:CheckBoxList ID="CheckModelField" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" OnSelectedIndexChanged="CheckModelField_SelectedIndexChanged" AutoPostBack="true"></asp:CheckBoxList></td></tr>
</table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<asp:Repeater ID="RepField" runat="server" OnItemDataBound="RepField_ItemDataBound"><ItemTemplate>
<tr><td><%# Eval("Alias") %>：<asp:TextBox ID="txtFielId" runat="server" Text='<%# Eval("FieldId") %>' style="display:none" /></td><td>
<asp:TextBox ID="txtText" runat="server" Visible="false" /><asp:TextBox ID="txtText_Id" runat="server" Visible="false" />
<asp:DropDownList ID="Drop1" runat="server" Visible="false" /><asp:DropDownList ID="Drop2" runat="server" Visible="false" /><asp:DropDownList ID="Drop3" runat="server" Visible="false" />
<asp:RadioButtonList ID="RadRadio" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Visible="false" />
<asp:RadioButtonList ID="RadioBit" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Visible="false"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList>
<asp:CheckBoxList ID="CheckBoxList" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Visible="false" ClientIDMode="AutoID" />
<asp:Button ID="LhgButton" runat="server" Text="选择" Visible="false" UseSubmitBehavior="false" />
<asp:Literal ID="Literal" runat="server" Visible="false" />
</td></tr>
</ItemTemplate></asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

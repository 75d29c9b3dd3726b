<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setflownode.aspx.cs" Inherits="admin_oa_flow_setflownode" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 流程节点 <a href="flownodelist.aspx?FlowId=<%= Request.QueryString["FlowId"] %>">节点列表</a>
<table>
<tr><td>节点名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>流程步骤</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="1" /> 0 到 9998，按步骤从小到大办理</td></tr>
<tr><td>节点类型</td><td><asp:RadioButtonList ID="RadioNodeType" runat="server" RepeatDirection="Horizontal" onclick="var c=document.getElementById('RadioNodeType_1').checked;document.getElementById('Div3').style.display=c?'none':'';document.getElementById('Div4').style.display=c?'':'none';"><asp:ListItem Value="3" Selected="True">办理节点</asp:ListItem><asp:ListItem Value="4">条件节点</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<div id="Div3" runat="server">
<table>
<tr><td>经办人</td><td><asp:TextBox ID="txtUserPower" runat="server" /> 经办人Id <asp:TextBox ID="txtUserPower_Id" runat="server" /> <a href="javascript:" onclick="WinOpenLhgDialog('选择经办人','../common/SelectWorkUser.aspx?ControlId=txtUserPower',400,450,'')">选择</a></td></tr>
<tr><td>审核方式</td><td><asp:DropDownList ID="DropAuditingMode" runat="server"><asp:ListItem Value="1">任一经办人办理即转下一步</asp:ListItem></asp:DropDownList></td></tr>
</table>
</div>
<div id="Div4" runat="server" style="display:none">
<table>
<tr><th>序号</th><th>字段</th><th>条件</th><th>值</th><th>转到节点</th><th></th></tr>
<asp:Repeater ID="RepField" runat="server" OnItemDataBound="RepField_ItemDataBound" OnItemCommand="RepField_ItemCommand">
<ItemTemplate><tr><td><asp:Literal ID="LitOrder" runat="server" Text='<%# Eval("OrderId") %>' /></td>
<td><asp:DropDownList ID="DropField" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td>
<td><asp:DropDownList ID="DropWhere" runat="server" SelectedValue='<%# Eval("Where") %>'><asp:ListItem Value="1">等于</asp:ListItem><asp:ListItem Value="2">不等于</asp:ListItem><asp:ListItem Value="3">大于</asp:ListItem><asp:ListItem Value="4">小于</asp:ListItem><asp:ListItem Value="5">包含</asp:ListItem></asp:DropDownList></td>
<td><asp:TextBox ID="txtValue" runat="server" Text='<%# Eval("FieldValue") %>' /></td>
<td><asp:DropDownList ID="DropNode" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td>
<td><asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("OrderId") %>' Text="删除" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button2" runat="server" Text="添加条件" OnClick="Button2_Click" />
</div>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

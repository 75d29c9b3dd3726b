<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegWebList.aspx.cs" Inherits="admin_user_RegWebList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 注册界面管理 <a href="userregweb.aspx">生成注册界面</a> <a href="userloginweb.aspx">生成登录界面</a>
<table>
<asp:Repeater ID="RepUserModel" runat="server" OnItemCommand="RepUserModel_ItemCommand" OnItemDataBound="RepUserModel_ItemDataBound">
<HeaderTemplate><tr><th></th><th>Id</th><th>模型名称</th><th>表名</th><th>注册会员组</th><th>后台录入代码</th><th>会员中心录入代码</th><asp:PlaceHolder ID="PlaceHolder1" runat="server"><th>注册扩展信息</th></asp:PlaceHolder><th>操作</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Literal ID="Literal1" runat="server" Visible="false" Text='<%# Eval("ModelId") %>' /></td><td><%# Eval("ModelId") %></td><td><%# Eval("ModelName") %></td><td><%# Eval("TableName") %></td><td><%# GetUserGroupName(Eval("UserGroupId").ToString()) %></td>
<td><asp:HyperLink ID="WebEidt" runat="server" Text="编辑" NavigateUrl='<%# "RegHtml.aspx?ModelId=" + Eval("ModelId") + "&Type=1" %>' /></td>
<td><asp:HyperLink ID="WebUserEidt" runat="server" Text="编辑" NavigateUrl='<%# "RegHtml.aspx?ModelId=" + Eval("ModelId") + "&Type=3" %>' /></td>
<asp:PlaceHolder ID="PlaceHolder2" runat="server"><td><a href="RegHtml.aspx?ModelId=<%# Eval("ModelId") %>&Type=2">编辑</a></td></asp:PlaceHolder>
<td><asp:LinkButton ID="lnkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("ModelId") %>' Text="生成资料页" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="生成选中的资料页" OnClick="Button1_Click" />
</form>
</body>
</html>

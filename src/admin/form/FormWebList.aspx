<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormWebList.aspx.cs" Inherits="admin_form_FormWebList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>表单录入界面</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 表单录入界面
<asp:Repeater ID="RepForm" runat="server" OnItemCommand="RepForm_ItemCommand" OnItemDataBound="RepForm_ItemDataBound">
<HeaderTemplate><table><tr><td>选择</td><td>编号</td><td>表单名称</td><td>界面代码</td><td>生成</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("FormId") %>' /></td><td><%# Eval("Name") %></td>
<td><asp:HyperLink ID="HyperLink1" runat="server" Text="后台录入界面" /> <asp:HyperLink ID="HyperLink2" runat="server" Text="会员录入界面" /> <asp:HyperLink ID="HyperLink3" runat="server" Text="Html调用代码" /></td>
<td><asp:LinkButton ID="LinkAdmin" runat="server" CommandName="CreateAdmin" CommandArgument='<%# Eval("FormId") %>'>生成后台录入页</asp:LinkButton> <asp:LinkButton ID="LinkUser" runat="server" CommandName="CreateUser" CommandArgument='<%# Eval("FormId") %>'>生成会员录入页</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Button ID="Button1" runat="server" Text="生成所选的后台录入页" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="生成所选的会员录入页" OnClick="Button2_Click" />
</form>
</body>
</html>

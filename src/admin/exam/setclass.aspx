<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setclass.aspx.cs" Inherits="admin_exam_setclass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 试卷分类
<table>
<tr><td>所属分类：</td><td><asp:DropDownList ID="DropParentId" runat="server"><asp:ListItem Value="0">顶级分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>扩展名：</td><td><asp:DropDownList ID="ExpandName" runat="server"></asp:DropDownList></td></tr>
<tr><td>生成静态页：</td><td><asp:RadioButtonList ID="IsCreate" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">生成</asp:ListItem><asp:ListItem Value="False" Selected="True">不生成</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>保存目录：</td><td><asp:DropDownList ID="SaveDir" runat="server"><asp:ListItem Value="0">分类目录/</asp:ListItem><asp:ListItem Value="1">分类目录/年月/</asp:ListItem><asp:ListItem Value="2">分类目录/年月日/</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>分类名称：</td><td><asp:TextBox ID="txtCnName" runat="server" /></td></tr>
<tr><td>描述：</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>英文名称：</td><td><asp:TextBox ID="txtEnName" runat="server" /></td></tr>
<tr><td>图片：</td><td><asp:TextBox ID="txtImage" runat="server" /></td></tr>
<tr><td>关键字：</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td>手机模板：</td><td><asp:TextBox ID="txtMobileTemplate" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td>模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="ObriLin_Submit_Click" /></td></tr>
</table>
</form>
</body>
</html>

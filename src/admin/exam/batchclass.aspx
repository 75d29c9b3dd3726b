<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="batchclass.aspx.cs" Inherits="admin_exam_Batchclass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 批量设置试卷分类
<table>
<tr><td>分类：</td><td><asp:ListBox ID="ListColumn" runat="server" SelectionMode="Multiple" Rows="10" /></td></tr>
<tr><td><asp:CheckBox ID="CheckImage" runat="server" Text="图片" /></td><td><asp:TextBox ID="txtImage" runat="server" /></td></tr>
<tr><td><asp:CheckBox ID="CheckKeyWords" runat="server" Text="关键字" /></td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td><asp:CheckBox ID="CheckDescription" runat="server" Text="说明" /></td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td><asp:CheckBox ID="CheckTemplate" runat="server" Text="模板" /></td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td><asp:CheckBox ID="CheckMobileTemplate" runat="server" Text="手机模板" /></td><td><asp:TextBox ID="txtMobileTemplate" runat="server" /></td></tr>
<tr><td><asp:CheckBox ID="CheckIsCreate" runat="server" Text="生成分类页" /></td><td><asp:RadioButtonList ID="IsCreate" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">生成</asp:ListItem><asp:ListItem Value="False" Selected="True">不生成</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td><asp:CheckBox ID="CheckSaveDir" runat="server" Text="生成目录" /></td><td><asp:DropDownList ID="SaveDir" runat="server"><asp:ListItem Value="0">分类目录/</asp:ListItem><asp:ListItem Value="1">分类目录/年月/</asp:ListItem><asp:ListItem Value="2">分类目录/年月日/</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:CheckBox ID="CheckExpandName" runat="server" Text="扩展名" /></td><td><asp:DropDownList ID="ExpandName" runat="server" /></td></tr>
<tr><td><asp:CheckBox ID="CheckOrderId" runat="server" Text="排序" /></td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td></td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="批量设置" OnClick="ObriLin_Submit_Click" /></td></tr>
</table>
</form>
</body>
</html>

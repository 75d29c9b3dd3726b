<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="../Garvanex/aspx/User/1.aspx.cs" Inherits="Garvanex_aspx_User_1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td></td><td><asp:TextBox ID="FilePicPath" runat="server" style="display:none" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="ObriLin_Address" runat="server" /></td></tr>
<tr><td>区县</td><td><asp:DropDownList ID="ObriLin_Area" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>生日</td><td><asp:TextBox ID="ObriLin_Birthday" runat="server" /></td></tr>
<tr><td>证件号码</td><td><asp:TextBox ID="ObriLin_CerTificateCode" runat="server" /></td></tr>
<tr><td>证件类型</td><td><asp:DropDownList ID="ObriLin_Certificate" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>城市</td><td><asp:DropDownList ID="ObriLin_City" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>主页</td><td><asp:TextBox ID="ObriLin_HomePage" runat="server" /></td></tr>
<tr><td>MSN</td><td><asp:TextBox ID="ObriLin_MSN" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="ObriLin_Mobile" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="ObriLin_PostCode" runat="server" /></td></tr>
<tr><td>省份</td><td><asp:DropDownList ID="ObriLin_Province" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="ObriLin_QQ" runat="server" /></td></tr>
<tr><td>真实姓名</td><td><asp:TextBox ID="ObriLin_RealName" runat="server" /></td></tr>
<tr><td>自我介绍</td><td><asp:TextBox ID="ObriLin_SelfIntro" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>性别</td><td><asp:DropDownList ID="ObriLin_Sex" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="ObriLin_Tel" runat="server" /></td></tr>
<tr><td>爱好</td><td><asp:CheckBoxList ID="ObriLin_UserFavor" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
<tr><td></td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

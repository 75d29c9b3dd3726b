<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateSpecial.aspx.cs" Inherits="admin_special_CreateSpecial" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 生成专题（红色的专题设为不生成静态页）
<div><asp:ListBox ID="SpecialList" runat="server" SelectionMode="Multiple" Rows="15" /></div>
<asp:Button ID="Button1" runat="server" Text="生成选中的专题" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="生成全部专题" OnClick="Button2_Click" />
</form>
</body>
</html>

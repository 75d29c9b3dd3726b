<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="URLRewriting.aspx.cs" Inherits="admin_other_URLRewriting" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> URL重写规则（LookFor 为请求的地址，SendTo 为实际的页面，~ 为网站根）
<asp:TextBox ID="txtURLRewriting" runat="server" TextMode="MultiLine" Rows="30" Columns="120" />
<asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="ObriLin_Submit_Click" />
</form>
</body>
</html>

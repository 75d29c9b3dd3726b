<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_jinduchaxun.aspx.cs" Inherits="Garvanex_aspx_admin_Set_jinduchaxun" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title>jinduchaxun</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>jiejiandanhao：</td><td><asp:TextBox ID="ObriLin_jiejiandanhao" runat="server" /></td></tr>
<tr><td>songjiandanwei：</td><td><asp:TextBox ID="ObriLin_songjiandanwei" runat="server" /></td></tr>
<tr><td>yiqileixing：</td><td><asp:TextBox ID="ObriLin_yiqileixing" runat="server" /></td></tr>
<tr><td>yiqixinghao：</td><td><asp:TextBox ID="ObriLin_yiqixinghao" runat="server" /></td></tr>
<tr><td>yiqibianhao：</td><td><asp:TextBox ID="ObriLin_yiqibianhao" runat="server" /></td></tr>
<tr><td>songjianrenxingming：</td><td><asp:TextBox ID="ObriLin_songjianrenxingming" runat="server" /></td></tr>
<tr><td>songjianrendianhua：</td><td><asp:TextBox ID="ObriLin_songjianrendianhua" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

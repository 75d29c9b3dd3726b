<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_Soft.aspx.cs" Inherits="Garvanex_aspx_admin_Set_Soft" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>Soft</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>Author：</td><td><asp:TextBox ID="ObriLin_Author" runat="server" /></td></tr>
<tr><td>Content：</td><td><asp:TextBox ID="ObriLin_Content" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>DecompressPassword：</td><td><asp:TextBox ID="ObriLin_DecompressPassword" runat="server" /></td></tr>
<tr><td>DemoUrl：</td><td><asp:TextBox ID="ObriLin_DemoUrl" runat="server" /></td></tr>
<tr><td>IsComment：</td><td><asp:CheckBox ID="ObriLin_IsComment" runat="server" /></td></tr>
<tr><td>IsFocus：</td><td><asp:CheckBox ID="ObriLin_IsFocus" runat="server" /></td></tr>
<tr><td>IsHeader：</td><td><asp:CheckBox ID="ObriLin_IsHeader" runat="server" /></td></tr>
<tr><td>IsRecommend：</td><td><asp:CheckBox ID="ObriLin_IsRecommend" runat="server" /></td></tr>
<tr><td>IsTop：</td><td><asp:CheckBox ID="ObriLin_IsTop" runat="server" /></td></tr>
<tr><td>Name：</td><td><asp:TextBox ID="ObriLin_Name" runat="server" /></td></tr>
<tr><td>Pic：</td><td><asp:TextBox ID="ObriLin_Pic" runat="server" /></td></tr>
<tr><td>Pic_small：</td><td><asp:TextBox ID="ObriLin_Pic_small" runat="server" /></td></tr>
<tr><td>SoftLanguage：</td><td><asp:DropDownList ID="ObriLin_SoftLanguage" runat="server"></asp:DropDownList></td></tr>
<tr><td>SoftLicence：</td><td><asp:DropDownList ID="ObriLin_SoftLicence" runat="server"></asp:DropDownList></td></tr>
<tr><td>SoftProperty：</td><td><asp:DropDownList ID="ObriLin_SoftProperty" runat="server"></asp:DropDownList></td></tr>
<tr><td>SoftSize：</td><td><asp:TextBox ID="ObriLin_SoftSize" runat="server" /></td></tr>
<tr><td>SoftSource：</td><td><asp:TextBox ID="ObriLin_SoftSource" runat="server" /></td></tr>
<tr><td>SoftStart：</td><td><asp:DropDownList ID="ObriLin_SoftStart" runat="server"></asp:DropDownList></td></tr>
<tr><td>SoftUnit：</td><td><asp:DropDownList ID="ObriLin_SoftUnit" runat="server"></asp:DropDownList></td></tr>
<tr><td>SoftUrl：</td><td><asp:DropDownList ID="ObriLin_SoftUrl" runat="server"></asp:DropDownList></td></tr>
<tr><td>SoftUrl_Text：</td><td><asp:TextBox ID="ObriLin_SoftUrl_Text" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>SoftVersion：</td><td><asp:TextBox ID="ObriLin_SoftVersion" runat="server" /></td></tr>
<tr><td>Softos：</td><td><asp:TextBox ID="ObriLin_Softos" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_peifangshuju.aspx.cs" Inherits="Garvanex_aspx_admin_Set_peifangshuju" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title>peifangshuju</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>NAME：</td><td><asp:TextBox ID="ObriLin_NAME" runat="server" /></td></tr>
<tr><td>FILL：</td><td><asp:TextBox ID="ObriLin_FILL" runat="server" /></td></tr>
<tr><td>COMPN1：</td><td><asp:TextBox ID="ObriLin_COMPN1" runat="server" /></td></tr>
<tr><td>Cn1：</td><td><asp:TextBox ID="ObriLin_Cn1" runat="server" /></td></tr>
<tr><td>COMPS1：</td><td><asp:TextBox ID="ObriLin_COMPS1" runat="server" /></td></tr>
<tr><td>COMPN2：</td><td><asp:TextBox ID="ObriLin_COMPN2" runat="server" /></td></tr>
<tr><td>Cn2：</td><td><asp:TextBox ID="ObriLin_Cn2" runat="server" /></td></tr>
<tr><td>COMPS2：</td><td><asp:TextBox ID="ObriLin_COMPS2" runat="server" /></td></tr>
<tr><td>COMPN3：</td><td><asp:TextBox ID="ObriLin_COMPN3" runat="server" /></td></tr>
<tr><td>Cn3：</td><td><asp:TextBox ID="ObriLin_Cn3" runat="server" /></td></tr>
<tr><td>COMPS3：</td><td><asp:TextBox ID="ObriLin_COMPS3" runat="server" /></td></tr>
<tr><td>COMPN4：</td><td><asp:TextBox ID="ObriLin_COMPN4" runat="server" /></td></tr>
<tr><td>Cn4：</td><td><asp:TextBox ID="ObriLin_Cn4" runat="server" /></td></tr>
<tr><td>COMPS4：</td><td><asp:TextBox ID="ObriLin_COMPS4" runat="server" /></td></tr>
<tr><td>COMPN5：</td><td><asp:TextBox ID="ObriLin_COMPN5" runat="server" /></td></tr>
<tr><td>Cn5：</td><td><asp:TextBox ID="ObriLin_Cn5" runat="server" /></td></tr>
<tr><td>COMPS5：</td><td><asp:TextBox ID="ObriLin_COMPS5" runat="server" /></td></tr>
<tr><td>COMPN6：</td><td><asp:TextBox ID="ObriLin_COMPN6" runat="server" /></td></tr>
<tr><td>Cn6：</td><td><asp:TextBox ID="ObriLin_Cn6" runat="server" /></td></tr>
<tr><td>COMPS6：</td><td><asp:TextBox ID="ObriLin_COMPS6" runat="server" /></td></tr>
<tr><td>COMPN7：</td><td><asp:TextBox ID="ObriLin_COMPN7" runat="server" /></td></tr>
<tr><td>Cn7：</td><td><asp:TextBox ID="ObriLin_Cn7" runat="server" /></td></tr>
<tr><td>COMPS7：</td><td><asp:TextBox ID="ObriLin_COMPS7" runat="server" /></td></tr>
<tr><td>COMPN8：</td><td><asp:TextBox ID="ObriLin_COMPN8" runat="server" /></td></tr>
<tr><td>Cn8：</td><td><asp:TextBox ID="ObriLin_Cn8" runat="server" /></td></tr>
<tr><td>COMPS8：</td><td><asp:TextBox ID="ObriLin_COMPS8" runat="server" /></td></tr>
<tr><td>COMPN9：</td><td><asp:TextBox ID="ObriLin_COMPN9" runat="server" /></td></tr>
<tr><td>Cn9：</td><td><asp:TextBox ID="ObriLin_Cn9" runat="server" /></td></tr>
<tr><td>COMPS9：</td><td><asp:TextBox ID="ObriLin_COMPS9" runat="server" /></td></tr>
<tr><td>COMPN10：</td><td><asp:TextBox ID="ObriLin_COMPN10" runat="server" /></td></tr>
<tr><td>Cn10：</td><td><asp:TextBox ID="ObriLin_Cn10" runat="server" /></td></tr>
<tr><td>COMPS10：</td><td><asp:TextBox ID="ObriLin_COMPS10" runat="server" /></td></tr>
<tr><td>COMPN11：</td><td><asp:TextBox ID="ObriLin_COMPN11" runat="server" /></td></tr>
<tr><td>Cn11：</td><td><asp:TextBox ID="ObriLin_Cn11" runat="server" /></td></tr>
<tr><td>COMPS11：</td><td><asp:TextBox ID="ObriLin_COMPS11" runat="server" /></td></tr>
<tr><td>COMPN12：</td><td><asp:TextBox ID="ObriLin_COMPN12" runat="server" /></td></tr>
<tr><td>Cn12：</td><td><asp:TextBox ID="ObriLin_Cn12" runat="server" /></td></tr>
<tr><td>COMPS12：</td><td><asp:TextBox ID="ObriLin_COMPS12" runat="server" /></td></tr>
<tr><td>COMPN13：</td><td><asp:TextBox ID="ObriLin_COMPN13" runat="server" /></td></tr>
<tr><td>Cn13：</td><td><asp:TextBox ID="ObriLin_Cn13" runat="server" /></td></tr>
<tr><td>COMPS13：</td><td><asp:TextBox ID="ObriLin_COMPS13" runat="server" /></td></tr>
<tr><td>COMPN14：</td><td><asp:TextBox ID="ObriLin_COMPN14" runat="server" /></td></tr>
<tr><td>Cn14：</td><td><asp:TextBox ID="ObriLin_Cn14" runat="server" /></td></tr>
<tr><td>COMPS14：</td><td><asp:TextBox ID="ObriLin_COMPS14" runat="server" /></td></tr>
<tr><td>COMPN15：</td><td><asp:TextBox ID="ObriLin_COMPN15" runat="server" /></td></tr>
<tr><td>Cn15：</td><td><asp:TextBox ID="ObriLin_Cn15" runat="server" /></td></tr>
<tr><td>COMPS15：</td><td><asp:TextBox ID="ObriLin_COMPS15" runat="server" /></td></tr>
<tr><td>COMPN16：</td><td><asp:TextBox ID="ObriLin_COMPN16" runat="server" /></td></tr>
<tr><td>Cn16：</td><td><asp:TextBox ID="ObriLin_Cn16" runat="server" /></td></tr>
<tr><td>COMPS16：</td><td><asp:TextBox ID="ObriLin_COMPS16" runat="server" /></td></tr>
<tr><td>COMPN17：</td><td><asp:TextBox ID="ObriLin_COMPN17" runat="server" /></td></tr>
<tr><td>Cn17：</td><td><asp:TextBox ID="ObriLin_Cn17" runat="server" /></td></tr>
<tr><td>COMPS17：</td><td><asp:TextBox ID="ObriLin_COMPS17" runat="server" /></td></tr>
<tr><td>COMPN18：</td><td><asp:TextBox ID="ObriLin_COMPN18" runat="server" /></td></tr>
<tr><td>Cn18：</td><td><asp:TextBox ID="ObriLin_Cn18" runat="server" /></td></tr>
<tr><td>COMPS18：</td><td><asp:TextBox ID="ObriLin_COMPS18" runat="server" /></td></tr>
<tr><td>COMPN19：</td><td><asp:TextBox ID="ObriLin_COMPN19" runat="server" /></td></tr>
<tr><td>Cn19：</td><td><asp:TextBox ID="ObriLin_Cn19" runat="server" /></td></tr>
<tr><td>COMPS19：</td><td><asp:TextBox ID="ObriLin_COMPS19" runat="server" /></td></tr>
<tr><td>COMPN20：</td><td><asp:TextBox ID="ObriLin_COMPN20" runat="server" /></td></tr>
<tr><td>Cn20：</td><td><asp:TextBox ID="ObriLin_Cn20" runat="server" /></td></tr>
<tr><td>COMPS20：</td><td><asp:TextBox ID="ObriLin_COMPS20" runat="server" /></td></tr>
<tr><td>COMPN21：</td><td><asp:TextBox ID="ObriLin_COMPN21" runat="server" /></td></tr>
<tr><td>Cn21：</td><td><asp:TextBox ID="ObriLin_Cn21" runat="server" /></td></tr>
<tr><td>COMPS21：</td><td><asp:TextBox ID="ObriLin_COMPS21" runat="server" /></td></tr>
<tr><td>COMPN22：</td><td><asp:TextBox ID="ObriLin_COMPN22" runat="server" /></td></tr>
<tr><td>Cn22：</td><td><asp:TextBox ID="ObriLin_Cn22" runat="server" /></td></tr>
<tr><td>COMPS22：</td><td><asp:TextBox ID="ObriLin_COMPS22" runat="server" /></td></tr>
<tr><td>COMPN23：</td><td><asp:TextBox ID="ObriLin_COMPN23" runat="server" /></td></tr>
<tr><td>Cn23：</td><td><asp:TextBox ID="ObriLin_Cn23" runat="server" /></td></tr>
<tr><td>COMPS23：</td><td><asp:TextBox ID="ObriLin_COMPS23" runat="server" /></td></tr>
<tr><td>COMPN24：</td><td><asp:TextBox ID="ObriLin_COMPN24" runat="server" /></td></tr>
<tr><td>Cn24：</td><td><asp:TextBox ID="ObriLin_Cn24" runat="server" /></td></tr>
<tr><td>COMPS24：</td><td><asp:TextBox ID="ObriLin_COMPS24" runat="server" /></td></tr>
<tr><td>COMPN25：</td><td><asp:TextBox ID="ObriLin_COMPN25" runat="server" /></td></tr>
<tr><td>Cn25：</td><td><asp:TextBox ID="ObriLin_Cn25" runat="server" /></td></tr>
<tr><td>含量25COMPS25：</td><td><asp:TextBox ID="ObriLin_含量25COMPS25" runat="server" /></td></tr>
<tr><td>COMPN26：</td><td><asp:TextBox ID="ObriLin_COMPN26" runat="server" /></td></tr>
<tr><td>Cn26：</td><td><asp:TextBox ID="ObriLin_Cn26" runat="server" /></td></tr>
<tr><td>COMPS26：</td><td><asp:TextBox ID="ObriLin_COMPS26" runat="server" /></td></tr>
<tr><td>COMPN27：</td><td><asp:TextBox ID="ObriLin_COMPN27" runat="server" /></td></tr>
<tr><td>Cn27：</td><td><asp:TextBox ID="ObriLin_Cn27" runat="server" /></td></tr>
<tr><td>COMPS27：</td><td><asp:TextBox ID="ObriLin_COMPS27" runat="server" /></td></tr>
<tr><td>COMPN28：</td><td><asp:TextBox ID="ObriLin_COMPN28" runat="server" /></td></tr>
<tr><td>Cn28：</td><td><asp:TextBox ID="ObriLin_Cn28" runat="server" /></td></tr>
<tr><td>COMPS28：</td><td><asp:TextBox ID="ObriLin_COMPS28" runat="server" /></td></tr>
<tr><td>COMPN29：</td><td><asp:TextBox ID="ObriLin_COMPN29" runat="server" /></td></tr>
<tr><td>Cn29：</td><td><asp:TextBox ID="ObriLin_Cn29" runat="server" /></td></tr>
<tr><td>COMPS29：</td><td><asp:TextBox ID="ObriLin_COMPS29" runat="server" /></td></tr>
<tr><td>原料序号30COMPN30：</td><td><asp:TextBox ID="ObriLin_原料序号30COMPN30" runat="server" /></td></tr>
<tr><td>Cn30：</td><td><asp:TextBox ID="ObriLin_Cn30" runat="server" /></td></tr>
<tr><td>COMPS30：</td><td><asp:TextBox ID="ObriLin_COMPS30" runat="server" /></td></tr>
<tr><td>INTRO：</td><td><asp:TextBox ID="ObriLin_INTRO" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="setsite.aspx.cs" Inherits="admin_siteweb_setsite" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>txtSiteName</td><td><asp:TextBox ID="txtSiteName" runat="server" /></td></tr>
<tr><td>dropLetter</td><td><asp:DropDownList ID="dropLetter" runat="server"></asp:DropDownList></td></tr>
<tr><td>dropleixing</td><td><asp:DropDownList ID="dropleixing" runat="server"><asp:ListItem Value="域名">域名</asp:ListItem><asp:ListItem Value="目录">目录</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>txtDomain</td><td><asp:TextBox ID="txtDomain" runat="server" /></td></tr>
<tr><td>txtSitePath</td><td><asp:TextBox ID="txtSitePath" runat="server" /></td></tr>
<tr><td>txtport</td><td><asp:TextBox ID="txtport" runat="server" /></td></tr>
<tr><td>Province</td><td><asp:DropDownList ID="Province" runat="server" onchange="SetArea(this.value, 'City'); SetArea(0, 'Area');"></asp:DropDownList></td></tr>
<tr><td>City</td><td><asp:DropDownList ID="City" runat="server" onchange="SetArea(this.value, 'Area');"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Area</td><td><asp:DropDownList ID="Area" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>DropSiteClass</td><td><asp:DropDownList ID="DropSiteClass" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtOtherDomain</td><td><asp:TextBox ID="txtOtherDomain" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtFolder</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
<tr><td>txtFile</td><td><asp:TextBox ID="txtFile" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtKeyWords</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td>txtDescription</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtdatabasepath</td><td><asp:TextBox ID="txtdatabasepath" runat="server" /></td></tr>
<tr><td>txtdatasource</td><td><asp:TextBox ID="txtdatasource" runat="server" /></td></tr>
<tr><td>txtdataname</td><td><asp:TextBox ID="txtdataname" runat="server" /></td></tr>
<tr><td>txtdatausername</td><td><asp:TextBox ID="txtdatausername" runat="server" /></td></tr>
<tr><td>txtdatapassword</td><td><asp:TextBox ID="txtdatapassword" runat="server" /></td></tr>
<tr><td>checkisdata</td><td><asp:CheckBox ID="checkisdata" runat="server" /></td></tr>
<tr><td>checkisuser</td><td><asp:CheckBox ID="checkisuser" runat="server" /></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
</table>
<script type="text/javascript">
// 地区联动：取数据字典中 parentId 的下级填入下拉框
function SetArea(parentId, id) {
    var list = ObriLin_$(id), r = parentId > 0 ? D.BLL.B_Linkage.GetChild(parentId).value : '', items = r ? r.split(',') : [], i;
    list.options.length = 1;
    for (i = 0; i < items.length; i++) list.options.add(new Option(items[i].substring(items[i].indexOf('=') + 1), items[i].split('=')[0]));
}
</script>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="SetSingleInfo.aspx.cs" Inherits="admin_info_SetSingleInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>单个内容</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LitJs" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 单个内容
<table>
<tr><td><asp:Literal ID="Literal1" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo1" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal2" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo2" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal3" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo3" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal4" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo4" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal5" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo5" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal6" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo6" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal7" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo7" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal8" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo8" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal9" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo9" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal10" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo10" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal11" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo11" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal12" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo12" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal13" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo13" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal14" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo14" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal15" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo15" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal16" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo16" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal17" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo17" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal18" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo18" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal19" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo19" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal20" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo20" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal21" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo21" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal22" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo22" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal23" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo23" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal24" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo24" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal25" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo25" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal26" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo26" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal27" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo27" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal28" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo28" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal29" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo29" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal30" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo30" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal31" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo31" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><asp:Literal ID="LitFieldInfo31" runat="server" /></td></tr>
<tr><td><asp:Literal ID="Literal32" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo32" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><asp:Literal ID="LitFieldInfo32" runat="server" /></td></tr>
<tr><td><asp:Literal ID="Literal33" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo33" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><asp:Literal ID="LitFieldInfo33" runat="server" /></td></tr>
<tr><td><asp:Literal ID="Literal34" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo34" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><asp:Literal ID="LitFieldInfo34" runat="server" /></td></tr>
<tr><td><asp:Literal ID="Literal35" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo35" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><asp:Literal ID="LitFieldInfo35" runat="server" /></td></tr>
<tr><td><asp:Literal ID="Literal36" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo36" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal37" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo37" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal38" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo38" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal39" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo39" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal40" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo40" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal41" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo41" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal42" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo42" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal43" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo43" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal44" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo44" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal45" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo45" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal46" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo46" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal47" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo47" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal48" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo48" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal49" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo49" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal50" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo50" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal51" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo51" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal52" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo52" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal53" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo53" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal54" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo54" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal55" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo55" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal56" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo56" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal57" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo57" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal58" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo58" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal59" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo59" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Literal ID="Literal60" runat="server" />：</td><td><asp:TextBox ID="txtFieldInfo60" runat="server" Columns="60" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
</form>
</body>
</html>

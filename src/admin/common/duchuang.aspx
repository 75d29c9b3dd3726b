<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="duchuang.aspx.cs" Inherits="admin_common_duchuang" %>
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
<tr><td>DivSubstring</td><td><div id="DivSubstring" runat="server"></div></td></tr>
<tr><td>DivSplit</td><td><div id="DivSplit" runat="server"></div></td></tr>
<tr><td>DivLen</td><td><div id="DivLen" runat="server"></div></td></tr>
<tr><td>DivLenRightStr</td><td><div id="DivLenRightStr" runat="server"></div></td></tr>
<tr><td>DivLenLeftStr</td><td><div id="DivLenLeftStr" runat="server"></div></td></tr>
<tr><td>DivLenJustifyStr</td><td><div id="DivLenJustifyStr" runat="server"></div></td></tr>
<tr><td>DivReplace</td><td><div id="DivReplace" runat="server"></div></td></tr>
<tr><td>DivFilterWord</td><td><div id="DivFilterWord" runat="server"></div></td></tr>
<tr><td>DivUrlEncode</td><td><div id="DivUrlEncode" runat="server"></div></td></tr>
<tr><td>DivUrlDecode</td><td><div id="DivUrlDecode" runat="server"></div></td></tr>
<tr><td>DivHtmlEncode</td><td><div id="DivHtmlEncode" runat="server"></div></td></tr>
<tr><td>DivHtmlDecode</td><td><div id="DivHtmlDecode" runat="server"></div></td></tr>
<tr><td>Divswitch</td><td><div id="Divswitch" runat="server"></div></td></tr>
<tr><td>Divdesencrypt</td><td><div id="Divdesencrypt" runat="server"></div></td></tr>
<tr><td>Divdesdecrypt</td><td><div id="Divdesdecrypt" runat="server"></div></td></tr>
<tr><td>DivToString</td><td><div id="DivToString" runat="server"></div></td></tr>
<tr><td>DivJiSuan</td><td><div id="DivJiSuan" runat="server"></div></td></tr>
<tr><td>DivIndexOf</td><td><div id="DivIndexOf" runat="server"></div></td></tr>
<tr><td>DivDaXiao</td><td><div id="DivDaXiao" runat="server"></div></td></tr>
<tr><td>DivTimeToInt</td><td><div id="DivTimeToInt" runat="server"></div></td></tr>
<tr><td>DivIntToTime</td><td><div id="DivIntToTime" runat="server"></div></td></tr>
<tr><td>DivFor</td><td><div id="DivFor" runat="server"></div></td></tr>
<tr><td>DivFanWei</td><td><div id="DivFanWei" runat="server"></div></td></tr>
<tr><td>DivUnicode</td><td><div id="DivUnicode" runat="server"></div></td></tr>
<tr><td>DivErWeiMa</td><td><div id="DivErWeiMa" runat="server"></div></td></tr>
<tr><td>DivSplitLength</td><td><div id="DivSplitLength" runat="server"></div></td></tr>
<tr><td>DivTimeToTxt</td><td><div id="DivTimeToTxt" runat="server"></div></td></tr>
<tr><td>txtType</td><td><asp:TextBox ID="txtType" runat="server" /></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

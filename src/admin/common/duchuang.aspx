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
<asp:Image ID="P_Go" runat="server" /> 插入函数
<div id="DivSubstring" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='substring';ObriLin_$('Button1').click()">Substring</a></div>
<div id="DivSplit" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='split';ObriLin_$('Button1').click()">Split</a></div>
<div id="DivLen" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='len';ObriLin_$('Button1').click()">Len</a></div>
<div id="DivLenRightStr" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='lenrightstr';ObriLin_$('Button1').click()">LenRightStr</a></div>
<div id="DivLenLeftStr" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='lenleftstr';ObriLin_$('Button1').click()">LenLeftStr</a></div>
<div id="DivLenJustifyStr" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='lenjustifystr';ObriLin_$('Button1').click()">LenJustifyStr</a></div>
<div id="DivReplace" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='replace';ObriLin_$('Button1').click()">Replace</a></div>
<div id="DivFilterWord" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='filterword';ObriLin_$('Button1').click()">FilterWord</a></div>
<div id="DivUrlEncode" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='urlencode';ObriLin_$('Button1').click()">UrlEncode</a></div>
<div id="DivUrlDecode" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='urldecode';ObriLin_$('Button1').click()">UrlDecode</a></div>
<div id="DivHtmlEncode" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='htmlencode';ObriLin_$('Button1').click()">HtmlEncode</a></div>
<div id="DivHtmlDecode" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='htmldecode';ObriLin_$('Button1').click()">HtmlDecode</a></div>
<div id="Divswitch" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='switch';ObriLin_$('Button1').click()">switch</a></div>
<div id="Divdesencrypt" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='desencrypt';ObriLin_$('Button1').click()">desencrypt</a></div>
<div id="Divdesdecrypt" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='desdecrypt';ObriLin_$('Button1').click()">desdecrypt</a></div>
<div id="DivToString" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='tostring';ObriLin_$('Button1').click()">ToString</a></div>
<div id="DivJiSuan" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='jisuan';ObriLin_$('Button1').click()">JiSuan</a></div>
<div id="DivIndexOf" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='indexof';ObriLin_$('Button1').click()">IndexOf</a></div>
<div id="DivDaXiao" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='daxiao';ObriLin_$('Button1').click()">DaXiao</a></div>
<div id="DivTimeToInt" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='timetoint';ObriLin_$('Button1').click()">TimeToInt</a></div>
<div id="DivIntToTime" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='inttotime';ObriLin_$('Button1').click()">IntToTime</a></div>
<div id="DivFor" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='for';ObriLin_$('Button1').click()">For</a></div>
<div id="DivFanWei" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='fanwei';ObriLin_$('Button1').click()">FanWei</a></div>
<div id="DivUnicode" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='unicode';ObriLin_$('Button1').click()">Unicode</a></div>
<div id="DivErWeiMa" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='erweima';ObriLin_$('Button1').click()">ErWeiMa</a></div>
<div id="DivSplitLength" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='splitlength';ObriLin_$('Button1').click()">SplitLength</a></div>
<div id="DivTimeToTxt" runat="server"><a href="javascript:" onclick="ObriLin_$('txtType').value='timetotxt';ObriLin_$('Button1').click()">TimeToTxt</a></div>
<asp:TextBox ID="txtType" runat="server" style="display:none" />
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>

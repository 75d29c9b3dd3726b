<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="94kkToObriLin.aspx.cs" Inherits="common_94kkToObriLin" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>94kk 论坛转换</title>
</head>
<body>
<form id="form1" runat="server">
<p>把 94kk 论坛（Access 数据库 App_Data/#pxokbbs.asp，经 Jet OLEDB 读取）的用户、版块和帖子转到本站与整合的 Discuz!NT 论坛。</p>
<asp:Button ID="Button1" runat="server" Text="导入用户到本站" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="导入用户到本站（同上）" OnClick="Button1_Click" />
<asp:Button ID="Button3" runat="server" Text="导入用户到论坛" OnClick="Button1_Click" />
<asp:Button ID="Button4" runat="server" Text="导入版块和帖子" OnClick="Button4_Click" />
<asp:Button ID="Button5" runat="server" Text="转换帖子中的图片" OnClick="Button5_Click" />
<asp:Button ID="Button6" runat="server" Text="替换帖子中的附件地址" OnClick="Button6_Click" />
</form>
</body>
</html>

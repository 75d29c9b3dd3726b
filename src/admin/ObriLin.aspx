<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ObriLin.aspx.cs" Inherits="admin_ObriLin" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<frameset rows="70,*" frameborder="0" border="0">
    <frame id="topFrame" name="topFrame" runat="server" src="top.aspx" scrolling="no" noresize="noresize" />
    <frame name="mainFrame" src="main.aspx" />
</frameset>
</html>

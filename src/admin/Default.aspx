<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="admin_Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<frameset rows="70,*" frameborder="0" border="0">
    <frame name="topFrame" src="top.aspx" scrolling="no" noresize="noresize" />
    <frame name="mainFrame" src="main.aspx" />
</frameset>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="exam.aspx.cs" Inherits="admin_exam" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<frameset rows="70,*" frameborder="0" border="0">
    <frame name="topFrame" src="exam/top.aspx" scrolling="no" noresize="noresize" />
    <frame name="mainFrame" src="exam/main.aspx" />
</frameset>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="map.aspx.cs" Inherits="house_map" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>地图</title>
<asp:Literal ID="LitJs" runat="server" />
</head>
<body>
<div id="container" style="width:100%;height:500px"></div>
<asp:Literal ID="Literal1" runat="server" />
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepartment.aspx.cs" Inherits="admin_oa_common_SelectDepartment" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>选择部门</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<NineRays:FlyTreeView ID="DepartmentTree" runat="server" OnPopulateNodes="DepartmentTree_PopulateNodes" />
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>

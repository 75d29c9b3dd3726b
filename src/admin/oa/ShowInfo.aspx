<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowInfo.aspx.cs" Inherits="admin_oa_ShowInfo" %>
<%@ Register Src="LeftInfo.ascx" TagPrefix="uc" TagName="LeftInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>流程信息</title>
</head>
<body>
<form id="form1" runat="server">
流程信息：选择流程模型
<uc:LeftInfo ID="LeftInfo1" runat="server" />
</form>
</body>
</html>

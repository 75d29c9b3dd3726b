<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PlanAssignmentLog.aspx.cs" Inherits="admin_other_PlanAssignmentLog" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 计划任务日志 <a href="PlanAssignmentList.aspx">返回列表</a></div>
<asp:TextBox ID="txtPlanLog" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
<div><asp:Button ID="ObriLin_Submit" runat="server" Text="清除日志" OnClick="ObriLin_Submit_Click" /> <asp:Button ID="Button1" runat="server" Text="执行到时的任务" OnClick="Button1_Click" /></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_Recruitment.aspx.cs" Inherits="Garvanex_aspx_admin_Set_Recruitment" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>Recruitment</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>Age1：</td><td><asp:TextBox ID="ObriLin_Age1" runat="server" /></td></tr>
<tr><td>Age2：</td><td><asp:TextBox ID="ObriLin_Age2" runat="server" /></td></tr>
<tr><td>ApplyType：</td><td><asp:TextBox ID="ObriLin_ApplyType" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>Benefits：</td><td><asp:TextBox ID="ObriLin_Benefits" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>DeadlineTime：</td><td><asp:TextBox ID="ObriLin_DeadlineTime" runat="server" /></td></tr>
<tr><td>Degree：</td><td><asp:DropDownList ID="ObriLin_Degree" runat="server"></asp:DropDownList></td></tr>
<tr><td>EmpCount：</td><td><asp:TextBox ID="ObriLin_EmpCount" runat="server" /></td></tr>
<tr><td>Job：</td><td><asp:TextBox ID="ObriLin_Job" runat="server" /></td></tr>
<tr><td>JobMemo：</td><td><asp:TextBox ID="ObriLin_JobMemo" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>JobWhere：</td><td><asp:TextBox ID="ObriLin_JobWhere" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>Job_Id：</td><td><asp:TextBox ID="ObriLin_Job_Id" runat="server" /></td></tr>
<tr><td>Name：</td><td><asp:TextBox ID="ObriLin_Name" runat="server" /></td></tr>
<tr><td>Salary：</td><td><asp:DropDownList ID="ObriLin_Salary" runat="server"></asp:DropDownList></td></tr>
<tr><td>Sex：</td><td><asp:DropDownList ID="ObriLin_Sex" runat="server"></asp:DropDownList></td></tr>
<tr><td>WorkArea：</td><td><asp:DropDownList ID="ObriLin_WorkArea" runat="server"></asp:DropDownList></td></tr>
<tr><td>WorkCity：</td><td><asp:DropDownList ID="ObriLin_WorkCity" runat="server"></asp:DropDownList></td></tr>
<tr><td>WorkProvince：</td><td><asp:DropDownList ID="ObriLin_WorkProvince" runat="server"></asp:DropDownList></td></tr>
<tr><td>WorkType：</td><td><asp:DropDownList ID="ObriLin_WorkType" runat="server"></asp:DropDownList></td></tr>
<tr><td>WorkYear：</td><td><asp:TextBox ID="ObriLin_WorkYear" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

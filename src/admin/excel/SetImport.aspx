<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetImport.aspx.cs" Inherits="admin_excel_SetImport" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>Excel导入</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ImportList.aspx">Excel导入</a> &gt; 添加/修改Excel导入
<table>
<tr><td>导入名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>模型</td><td><asp:DropDownList ID="DropModel" runat="server" /></td></tr>
<tr><td>Excel模板</td><td><asp:TextBox ID="txtTemplate" runat="server" /> <a href="javascript:" onclick="WinOpenLhgDialog('上传Excel模板','../common/UploadFile.aspx?ControlId=txtTemplate',500,200,'')">上传</a>
 <asp:TextBox ID="FilePicPath" runat="server" Text="excel|0" style="display:none" /> 第一行为列名：字段名，或 别名$字段名</td></tr>
<tr><td>工作薄(表)名称</td><td><asp:TextBox ID="txtSheet" runat="server" Text="Sheet1" /></td></tr>
<tr><td>导入方式</td><td><asp:RadioButtonList ID="RadImportType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">追加导入</asp:ListItem><asp:ListItem Value="2">重新导入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="保存并生成字段" OnClick="Button1_Click" /> <asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="SetSinglePage.aspx.cs" Inherits="ObriLin.ADMIN.admin_info_SetSinglePage" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>单页</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LitJs" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <a href="SinglePageList.aspx">单页管理</a> &gt;&gt; 设置单页
<table>
<tr><td>分类：</td><td><asp:DropDownList ID="SinglePageClass" runat="server"><asp:ListItem Value="0">不属于任何分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Columns="50" /></td></tr>
<tr><td>英文名：</td><td><asp:TextBox ID="txtEnName" runat="server" /></td></tr>
<tr><td>外部链接：</td><td><asp:CheckBox ID="CheckIsOutUrl" runat="server" Text="是外部链接" onclick="ObriLin_$('OutUrl').style.display=this.checked?'':'none'" /></td></tr>
<tr id="OutUrl" runat="server" style="display:none"><td>链接地址：</td><td><asp:TextBox ID="txtOutUrl" runat="server" Columns="50" /></td></tr>
<tr><td>生成路径：</td><td><asp:TextBox ID="txtFilePath" runat="server" /> 文件名：<asp:TextBox ID="txtFileName" runat="server" /> 扩展名：<asp:DropDownList ID="ExpandName" runat="server" /></td></tr>
<tr><td>模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" Text="singlepage.html" /></td></tr>
<tr><td>手机模板：</td><td><asp:TextBox ID="txtMobileTemplate" runat="server" /></td></tr>
<tr><td>关键字：</td><td><asp:TextBox ID="txtKeywords" runat="server" Columns="50" /></td></tr>
<tr><td>描述：</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>图片：</td><td><asp:TextBox ID="txtImage" runat="server" Columns="50" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /><asp:Literal ID="LitContent" runat="server" />
<asp:CheckBox ID="ChImg" runat="server" Text="下载远程图片" /> <asp:CheckBox ID="Chswf" runat="server" Text="下载远程Flash" /></td></tr>
<tr><td>备注：</td><td><asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>点击数：</td><td><asp:TextBox ID="txtClick" runat="server" Text="0" /> 排序：<asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" /> <asp:Button ID="Button1" runat="server" Text="保存并生成" OnClick="Button2_Click" />
</form>
</body>
</html>

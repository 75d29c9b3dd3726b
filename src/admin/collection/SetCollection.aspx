<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetCollection.aspx.cs" Inherits="admin_Collection_SetCollection" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>采集项目设置</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 采集管理 &gt;&gt; <asp:Literal ID="LitItem" runat="server" /></div>
<table>
<tr><td>项目名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所属分类</td><td><asp:DropDownList ID="DropClass" runat="server"><asp:ListItem Value="0">无分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>内容模型</td><td><asp:DropDownList ID="DropInfoModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>所属栏目编号</td><td><asp:TextBox ID="txtColId" runat="server" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="txtWebSite" runat="server" /></td></tr>
<tr><td>采集列表URL</td><td><asp:TextBox ID="txtUrl" runat="server" Width="400" /></td></tr>
<tr><td>列表页编码</td><td><asp:RadioButtonList ID="RadCodeType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="UTF-8" Selected="True">UTF-8</asp:ListItem><asp:ListItem Value="GB2312">GB2312</asp:ListItem><asp:ListItem Value="BIG5">BIG5</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>内容页编码</td><td><asp:RadioButtonList ID="RadInfoCode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="UTF-8" Selected="True">UTF-8</asp:ListItem><asp:ListItem Value="GB2312">GB2312</asp:ListItem><asp:ListItem Value="BIG5">BIG5</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>生成HTML</td><td><asp:RadioButtonList ID="IsCreate" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>采集顺序</td><td><asp:RadioButtonList ID="RadlOrder" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">正序</asp:ListItem><asp:ListItem Value="1">倒序</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>记录历史（已成功采集的不再采集）</td><td><asp:RadioButtonList ID="IsHistory" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>允许标题重复</td><td><asp:RadioButtonList ID="IsRepeat" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>间隔时间（秒）</td><td><asp:TextBox ID="txtJianGeTime" runat="server" Text="0" /></td></tr>
<tr><td>不能为空的字段（逗号分开）</td><td><asp:TextBox ID="txtFieldNull" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存并进入下一步" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>

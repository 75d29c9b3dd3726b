<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetSurveyItem.aspx.cs" Inherits="admin_survey_setsurveyitem" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="surveylist.aspx">问卷调查</a> &gt;&gt; <a href="SurveyItemList.aspx?surveyid=<%= SurveyId %>">调查题目</a> &gt;&gt; 设置题目
<table>
<tr><td>题目：</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>题型：</td><td><asp:RadioButtonList ID="radClass" runat="server" RepeatDirection="Horizontal" onclick="var b=document.getElementById('radClass_2').checked;document.getElementById('divradio').style.display=b?'none':'';document.getElementById('divbit').style.display=b?'':'none';"><asp:ListItem Value="radio" Selected="True">单选</asp:ListItem><asp:ListItem Value="listbox">多选</asp:ListItem><asp:ListItem Value="bit">是否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>其他：</td><td><asp:RadioButtonList ID="radIsOther" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">无</asp:ListItem><asp:ListItem Value="1">带“其他”输入框</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId2" runat="server" Text="0" /></td></tr>
</table>
<div id="divradio" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="Id" OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound">
<Columns>
<asp:BoundField DataField="Id" HeaderText="编号" ReadOnly="True" />
<asp:TemplateField HeaderText="选项"><ItemTemplate><%# Eval("Name") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtTitle" runat="server" Text='<%# HttpUtility.HtmlDecode(Eval("Name").ToString()) %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="样式"><ItemTemplate><%# Eval("Style") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtStyle" runat="server" Text='<%# Eval("Style") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="排序"><ItemTemplate><%# Eval("OrderId") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtOrderId" runat="server" Text='<%# Eval("OrderId") %>' /></EditItemTemplate></asp:TemplateField>
<asp:CommandField ShowDeleteButton="True" DeleteText="移除" />
<asp:CommandField ShowEditButton="True" />
</Columns>
</asp:GridView>
选项：<asp:TextBox ID="txtName" runat="server" /> 样式：<asp:TextBox ID="txtStyle" runat="server" /> 排序：<asp:TextBox ID="txtOrderId" runat="server" Text="0" />
<asp:Button ID="Button1" runat="server" Text="添加选项" OnClick="Button1_Click" />
<asp:TextBox ID="txtContent" runat="server" style="display:none" /><asp:TextBox ID="txtId" runat="server" Text="0" style="display:none" />
</div>
<div id="divbit" runat="server" style="display:none">是：<asp:TextBox ID="bitTrueTxt" runat="server" Text="是" /> 否：<asp:TextBox ID="bitFalseTxt" runat="server" Text="否" /></div>
<asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetSpecial.aspx.cs" Inherits="admin_Special_setSpecial" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<asp:Literal ID="LitJs" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="../special/specialList.aspx">专题管理</a> &gt;&gt; 添加/修改专题
<table>
<tr><td>上级专题</td><td><asp:DropDownList ID="dropParentId" runat="server"><asp:ListItem Value="0">无（作为顶级专题）</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>专题中文名</td><td><asp:TextBox ID="txtCnName" runat="server" /></td></tr>
<tr><td>专题英文名</td><td><asp:TextBox ID="txtEnName" runat="server" /> <input type="button" value="取拼音" onclick="ObriLin_$('txtEnName').value=D.BLL.B_CHS2PinYin.GetPinYin(ObriLin_$('txtCnName').value).value" /></td></tr>
<tr><td>专题图片</td><td><asp:TextBox ID="txtImage" runat="server" /></td></tr>
<tr><td>提示</td><td><asp:TextBox ID="txtTips" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txtKeywords" runat="server" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>文件扩展名</td><td><asp:RadioButtonList ID="ExpandName" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><td>保存目录</td><td><asp:DropDownList ID="SaveDir" runat="server"><asp:ListItem Value="0">专题英文名/</asp:ListItem><asp:ListItem Value="1">上级目录/专题英文名/</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>专题模板</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>生成静态页</td><td><asp:RadioButtonList ID="CreatePage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>扩展字段一（数字）</td><td><asp:TextBox ID="txtExpandField1" runat="server" Text="0" /></td></tr>
<tr><td>扩展字段二（数字）</td><td><asp:TextBox ID="txtExpandField2" runat="server" Text="0" /></td></tr>
<tr><td>扩展字段三</td><td><asp:TextBox ID="txtExpandField3" runat="server" /></td></tr>
<tr><td>扩展字段四</td><td><asp:TextBox ID="txtExpandField4" runat="server" /></td></tr>
<tr><td>扩展字段五</td><td><asp:TextBox ID="txtExpandField5" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td>点击数</td><td><asp:TextBox ID="txtClick" runat="server" Text="0" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
</form>
</body>
</html>

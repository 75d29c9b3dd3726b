<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setpager.aspx.cs" Inherits="admin_other_setpager" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 分页样式 <a href="pagerlist.aspx">返回列表</a></div>
<p>每项左边为可用时（页码为其他页）的 HTML，右边为不可用时（页码为当前页）的 HTML。可用：{PageUrl} 链接地址，{PageNum} 页码，{PageIndex} 当前页，{PageCount} 页数，{Count} 记录数，{Size} 每页条数。分页 HTML 为空时，标签用自己的分页文字（首页、上一页……）。</p>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>首页</td><td><asp:TextBox ID="txtFirstPageShow" runat="server" /> <asp:TextBox ID="txtFirstPageHidden" runat="server" /></td></tr>
<tr><td>上一页</td><td><asp:TextBox ID="txtPrevPageShow" runat="server" /> <asp:TextBox ID="txtPrevPageHidden" runat="server" /></td></tr>
<tr><td>页码</td><td><asp:TextBox ID="txtPageNumShow" runat="server" /> <asp:TextBox ID="txtPageNumHidden" runat="server" /></td></tr>
<tr><td>下一页</td><td><asp:TextBox ID="txtNextPageShow" runat="server" /> <asp:TextBox ID="txtNextPageHidden" runat="server" /></td></tr>
<tr><td>尾页</td><td><asp:TextBox ID="txtLastPageShow" runat="server" /> <asp:TextBox ID="txtLastPageHidden" runat="server" /></td></tr>
<tr><td>总页数</td><td><asp:TextBox ID="txtTatalPage" runat="server" /></td></tr>
<tr><td>总记录数</td><td><asp:TextBox ID="txtTatalCount" runat="server" /></td></tr>
<tr><td>每页条数</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
<tr><td>分页 HTML<br />{FirstPage}{PrevPage}{PageNum}{NextPage}{LastPage}{TatalPage}{TatalCount}{PageSize}</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

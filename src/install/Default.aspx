<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Install_Default" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>ObriLin CMS 安装向导</title>
    <script type="text/javascript">
        function TestConn() {
            var r = Install_Default.ExistsConn(document.getElementById("txtIp").value, document.getElementById("txtName").value,
                document.getElementById("txtUserName").value, document.getElementById("txtPassWord").value);
            alert(r.value);
        }
    </script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:Image ID="Image1" runat="server" ImageUrl="images/1.png" />
<table id="Tab1" runat="server"><tr><td>
    <asp:Literal ID="LitXieYi" runat="server" />
    <asp:CheckBox ID="CheckBox1" runat="server" Text="我已阅读并同意此协议" />
    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="images/next.gif" AlternateText="下一步" OnClick="ImageButton1_Click" />
</td></tr></table>
<table id="Tab2" runat="server"><tr><td>
    <asp:Literal ID="LitCheck" runat="server" />
    <asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="images/back.gif" AlternateText="上一步" OnClick="ImageButton3_Click" />
    <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="images/next.gif" AlternateText="下一步" OnClick="ImageButton2_Click" />
</td></tr></table>
<table id="Tab3" runat="server">
    <tr><td>数据库服务器：</td><td><asp:TextBox ID="txtIp" runat="server" Text="127.0.0.1" /></td></tr>
    <tr><td>数据库名称：</td><td><asp:TextBox ID="txtName" runat="server" Text="ObriLin" /></td></tr>
    <tr><td>数据库用户：</td><td><asp:TextBox ID="txtUserName" runat="server" Text="sa" /></td></tr>
    <tr><td>数据库密码：</td><td><asp:TextBox ID="txtPassWord" runat="server" /> <input type="button" value="测试连接" onclick="TestConn()" /></td></tr>
    <tr><td>管理员账号：</td><td><asp:TextBox ID="txtAdminName" runat="server" Text="admin" /></td></tr>
    <tr><td>管理员密码：</td><td><asp:TextBox ID="txtAdminPassWord" runat="server" TextMode="Password" /></td></tr>
    <tr><td>确认密码：</td><td><asp:TextBox ID="txtAdminPassWord2" runat="server" TextMode="Password" /></td></tr>
    <tr><td>内容模型：</td><td><asp:CheckBoxList ID="CheckInfoModel" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="Article" Selected="True">文章</asp:ListItem>
        <asp:ListItem Value="Soft" Selected="True">下载</asp:ListItem>
        <asp:ListItem Value="Photo" Selected="True">图片</asp:ListItem>
        <asp:ListItem Value="shop">商城</asp:ListItem>
    </asp:CheckBoxList></td></tr>
    <tr><td colspan="2">
        <asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="images/back.gif" AlternateText="上一步" OnClick="ImageButton4_Click" />
        <asp:ImageButton ID="ImageButton5" runat="server" ImageUrl="images/install.gif" AlternateText="开始安装" OnClick="ImageButton5_Click" />
    </td></tr>
</table>
<table id="Tab4" runat="server"><tr><td>
    正在安装，请稍候……
    <asp:Timer ID="Timer1" runat="server" Interval="2000" OnTick="Timer1_Tick" />
</td></tr></table>
<table id="Tab5" runat="server"><tr><td><asp:Literal ID="Literal1" runat="server" /></td></tr></table>
<table id="Tab6" runat="server"><tr><td>
    <asp:Literal ID="Literal2" runat="server" />
    <asp:ImageButton ID="ImageButton6" runat="server" ImageUrl="images/back.gif" AlternateText="返回" OnClick="ImageButton6_Click" />
</td></tr></table>
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>

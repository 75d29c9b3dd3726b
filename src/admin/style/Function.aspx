<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="Function.aspx.cs" Inherits="admin_style_Function" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>field</td><td><asp:Panel ID="field" runat="server"><div>DropField <asp:DropDownList ID="DropField" runat="server"></asp:DropDownList></div></asp:Panel></td></tr>
<tr><td>len</td><td><asp:Panel ID="len" runat="server"><div>txtLength <asp:TextBox ID="txtLength" runat="server" /></div><div>txtYu <asp:TextBox ID="txtYu" runat="server" /></div><div>RadioLength <asp:RadioButtonList ID="RadioLength" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">固定长度</asp:ListItem><asp:ListItem Value="2">标签长度</asp:ListItem></asp:RadioButtonList></div></asp:Panel></td></tr>
<tr><td>forattime</td><td><asp:Panel ID="forattime" runat="server"><div>DropFormatTime <asp:DropDownList ID="DropFormatTime" runat="server"><asp:ListItem Value="yyyy-MM-dd" Selected="True">yyyy-MM-dd</asp:ListItem><asp:ListItem Value="yyyy-M-dd">yyyy-M-dd</asp:ListItem><asp:ListItem Value="MM-dd">MM-dd</asp:ListItem><asp:ListItem Value="M-dd">M-dd</asp:ListItem><asp:ListItem Value="MM/dd">MM/dd</asp:ListItem><asp:ListItem Value="M/dd">M/dd</asp:ListItem><asp:ListItem Value="HH:mm:ss">HH:mm:ss</asp:ListItem><asp:ListItem Value="MM-dd-yyyy">MM-dd-yyyy</asp:ListItem><asp:ListItem Value="yyyy-MM-dd HH:mm:ss">yyyy-MM-dd HH:mm:ss</asp:ListItem></asp:DropDownList></div><div>RadioTime <asp:RadioButtonList ID="RadioTime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">格式化</asp:ListItem><asp:ListItem Value="2">多久之前</asp:ListItem></asp:RadioButtonList></div></asp:Panel></td></tr>
<tr><td>imgWidth</td><td><asp:Panel ID="imgWidth" runat="server"><div>txtImgWidth <asp:TextBox ID="txtImgWidth" runat="server" /></div><div>txtImgHeight <asp:TextBox ID="txtImgHeight" runat="server" /></div></asp:Panel></td></tr>
<tr><td>ImgHeight</td><td><asp:Panel ID="ImgHeight" runat="server"><div>txtImgWidth1 <asp:TextBox ID="txtImgWidth1" runat="server" /></div><div>txtImgHeight1 <asp:TextBox ID="txtImgHeight1" runat="server" /></div></asp:Panel></td></tr>
<tr><td>Replace</td><td><asp:Panel ID="Replace" runat="server"><div>txtoldText <asp:TextBox ID="txtoldText" runat="server" /></div><div>txtnewText <asp:TextBox ID="txtnewText" runat="server" /></div></asp:Panel></td></tr>
<tr><td>Split</td><td><asp:Panel ID="Split" runat="server"><div>txtChar <asp:TextBox ID="txtChar" runat="server" /></div><div>txtWeiZhi <asp:TextBox ID="txtWeiZhi" runat="server" /></div></asp:Panel></td></tr>
<tr><td>InfoNew</td><td><asp:Panel ID="InfoNew" runat="server"><div>txtDayNum <asp:TextBox ID="txtDayNum" runat="server" /></div><div>txtWhereone <asp:TextBox ID="txtWhereone" runat="server" /></div><div>txtWhereTwo <asp:TextBox ID="txtWhereTwo" runat="server" /></div></asp:Panel></td></tr>
<tr><td>Encode</td><td><asp:Panel ID="Encode" runat="server"><div>RadEncode <asp:RadioButtonList ID="RadEncode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="html" Selected="True">HTML</asp:ListItem><asp:ListItem Value="url">URL</asp:ListItem></asp:RadioButtonList></div></asp:Panel></td></tr>
<tr><td>Comment</td><td><asp:Panel ID="Comment" runat="server"><div>RadiShowType <asp:RadioButtonList ID="RadiShowType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">列表</asp:ListItem><asp:ListItem Value="2">数量</asp:ListItem></asp:RadioButtonList></div><div>RadData <asp:RadioButtonList ID="RadData" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem></asp:RadioButtonList></div></asp:Panel></td></tr>
<tr><td>PowerInfo</td><td><asp:Panel ID="PowerInfo" runat="server"><div>droppowerinfo <asp:DropDownList ID="droppowerinfo" runat="server"></asp:DropDownList></div></asp:Panel></td></tr>
<tr><td></td><td><asp:Literal ID="Literal1" runat="server" /> <asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

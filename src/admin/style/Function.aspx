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
<tr><td>RadData</td><td><asp:RadioButtonList ID="RadData" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadiShowType</td><td><asp:RadioButtonList ID="RadiShowType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">列表</asp:ListItem><asp:ListItem Value="2">数量</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>droppowerinfo</td><td><asp:DropDownList ID="droppowerinfo" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtImgHeight</td><td><asp:TextBox ID="txtImgHeight" runat="server" /></td></tr>
<tr><td>txtImgHeight1</td><td><asp:TextBox ID="txtImgHeight1" runat="server" /></td></tr>
<tr><td>txtWeiZhi</td><td><asp:TextBox ID="txtWeiZhi" runat="server" /></td></tr>
<tr><td>txtWhereTwo</td><td><asp:TextBox ID="txtWhereTwo" runat="server" /></td></tr>
<tr><td>txtWhereone</td><td><asp:TextBox ID="txtWhereone" runat="server" /></td></tr>
<tr><td>txtYu</td><td><asp:TextBox ID="txtYu" runat="server" /></td></tr>
<tr><td>Comment</td><td><asp:Panel ID="Comment" runat="server" /></td></tr>
<tr><td>DropField</td><td><asp:DropDownList ID="DropField" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropFormatTime</td><td><asp:DropDownList ID="DropFormatTime" runat="server"><asp:ListItem Value="yyyy-MM-dd" Selected="True">yyyy-MM-dd</asp:ListItem><asp:ListItem Value="yyyy-M-dd">yyyy-M-dd</asp:ListItem><asp:ListItem Value="MM-dd">MM-dd</asp:ListItem><asp:ListItem Value="M-dd">M-dd</asp:ListItem><asp:ListItem Value="MM/dd">MM/dd</asp:ListItem><asp:ListItem Value="M/dd">M/dd</asp:ListItem><asp:ListItem Value="HH:mm:ss">HH:mm:ss</asp:ListItem><asp:ListItem Value="MM-dd-yyyy">MM-dd-yyyy</asp:ListItem><asp:ListItem Value="yyyy-MM-dd HH:mm:ss">yyyy-MM-dd HH:mm:ss</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Encode</td><td><asp:Panel ID="Encode" runat="server" /></td></tr>
<tr><td>ImgHeight</td><td><asp:Panel ID="ImgHeight" runat="server" /></td></tr>
<tr><td>InfoNew</td><td><asp:Panel ID="InfoNew" runat="server" /></td></tr>
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>PowerInfo</td><td><asp:Panel ID="PowerInfo" runat="server" /></td></tr>
<tr><td>RadEncode</td><td><asp:RadioButtonList ID="RadEncode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="html" Selected="True">HTML</asp:ListItem><asp:ListItem Value="url">URL</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioLength</td><td><asp:RadioButtonList ID="RadioLength" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">固定长度</asp:ListItem><asp:ListItem Value="2">标签长度</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioTime</td><td><asp:RadioButtonList ID="RadioTime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">格式化</asp:ListItem><asp:ListItem Value="2">多久之前</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Replace</td><td><asp:Panel ID="Replace" runat="server" /></td></tr>
<tr><td>Split</td><td><asp:Panel ID="Split" runat="server" /></td></tr>
<tr><td>field</td><td><asp:Panel ID="field" runat="server" /></td></tr>
<tr><td>forattime</td><td><asp:Panel ID="forattime" runat="server" /></td></tr>
<tr><td>imgWidth</td><td><asp:Panel ID="imgWidth" runat="server" /></td></tr>
<tr><td>len</td><td><asp:Panel ID="len" runat="server" /></td></tr>
<tr><td>txtChar</td><td><asp:TextBox ID="txtChar" runat="server" /></td></tr>
<tr><td>txtDayNum</td><td><asp:TextBox ID="txtDayNum" runat="server" /></td></tr>
<tr><td>txtImgWidth</td><td><asp:TextBox ID="txtImgWidth" runat="server" /></td></tr>
<tr><td>txtImgWidth1</td><td><asp:TextBox ID="txtImgWidth1" runat="server" /></td></tr>
<tr><td>txtLength</td><td><asp:TextBox ID="txtLength" runat="server" /></td></tr>
<tr><td>txtnewText</td><td><asp:TextBox ID="txtnewText" runat="server" /></td></tr>
<tr><td>txtoldText</td><td><asp:TextBox ID="txtoldText" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

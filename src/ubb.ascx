<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ubb.ascx.cs" Inherits="Ubb" %>
<asp:Literal ID="Litinfo" runat="server" />
<script type="text/javascript" src="<%= D.Common.Param.ApplicationRootPath %>/js/ObriLin.js"></script>
<div>
<asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="">字体</asp:ListItem><asp:ListItem Value="宋体">宋体</asp:ListItem><asp:ListItem Value="黑体">黑体</asp:ListItem><asp:ListItem Value="Arial">Arial</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="">字号</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="">颜色</asp:ListItem><asp:ListItem Value="Red">红</asp:ListItem><asp:ListItem Value="Green">绿</asp:ListItem><asp:ListItem Value="Blue">蓝</asp:ListItem><asp:ListItem Value="Gray">灰</asp:ListItem></asp:DropDownList>
</div>
<asp:TextBox ID="Content" runat="server" TextMode="MultiLine" Rows="8" Columns="60" />

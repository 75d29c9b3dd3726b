<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftInfo.ascx.cs" Inherits="admin_oa_LeftInfo" %>
<asp:Repeater ID="RepInfoModel" runat="server">
<ItemTemplate><div><b><%# Eval("ModelName") %></b><br />
<a href="infoList.aspx?ModelId=<%# Eval("ModelId") %>">我的信息</a><br />
<a href="ShowInfoList.aspx?ModelId=<%# Eval("ModelId") %>">已发布信息</a><br />
<a href="InfoListEndFlow.aspx?ModelId=<%# Eval("ModelId") %>">办结信息管理</a></div></ItemTemplate>
</asp:Repeater>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetDeliverType.aspx.cs" Inherits="admin_shop_SetDeliverType" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="DeliverTypeList.aspx">送货方式</a> &gt;&gt; 设置送货方式
<table>
<tr><td>快递公司：</td><td><asp:DropDownList ID="dropName" runat="server"><asp:ListItem Value="shunfeng">顺丰速运</asp:ListItem><asp:ListItem Value="yuantong">圆通速递</asp:ListItem><asp:ListItem Value="shentong">申通快递</asp:ListItem><asp:ListItem Value="zhongtong">中通快递</asp:ListItem><asp:ListItem Value="ems">EMS</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>配送地区：</td><td><asp:TextBox ID="txtAreaValue" runat="server" /> <input type="button" value="选择地区" onclick="WinOpenLhgDialog('选择地区','SelectArea.aspx?ControlId=txtAreaValue&amp;AreaValue='+ObriLin_$('txtAreaValue').value,400,500)" /> <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/p_go.gif" AlternateText="显示地区" OnClick="ImageButton1_Click" />
<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" OnItemCommand="DataList1_ItemCommand"><ItemTemplate><%# Eval("Value") %> <asp:LinkButton ID="LinkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>'>删除</asp:LinkButton></ItemTemplate></asp:DataList></td></tr>
<tr><td>计费方式：</td><td><asp:RadioButtonList ID="RadChargeType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">免费配送</asp:ListItem><asp:ListItem Value="2">按重量</asp:ListItem><asp:ListItem Value="3">按件数</asp:ListItem><asp:ListItem Value="4">按订单金额</asp:ListItem><asp:ListItem Value="5">固定运费</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<div id="Div_1" runat="server">免费配送，无需运费</div>
<div id="Div_2" runat="server" style="display:none"><table><tr><td>首重（1公斤）价格：</td><td><asp:TextBox ID="txtBasePrice" runat="server" Text="0" /></td></tr>
<tr><td>续重每公斤价格：</td><td><asp:TextBox ID="txtAddPrice" runat="server" Text="0" /></td></tr>
</table></div>
<div id="Div_3" runat="server" style="display:none"><table><tr><td>每件价格：</td><td><asp:TextBox ID="txtSinglePrice" runat="server" Text="0" /></td></tr>
</table></div>
<div id="Div_4" runat="server" style="display:none"><table><tr><td>基本运费：</td><td><asp:TextBox ID="txtBaseFreight" runat="server" Text="0" /></td></tr>
<tr><td>订单金额的百分比：</td><td><asp:TextBox ID="txtOrderPre" runat="server" Text="0" /></td></tr>
<tr><td>最高运费：</td><td><asp:TextBox ID="txtHeightFreigh" runat="server" Text="0" /></td></tr>
</table></div>
<div id="Div_5" runat="server" style="display:none"><table><tr><td>固定运费：</td><td><asp:TextBox ID="txtFastnessValue" runat="server" Text="0" /></td></tr>
</table></div>
<div id="DivBaoJia" runat="server" style="display:none">保价：<asp:RadioButtonList ID="RadioInsured" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">支持</asp:ListItem><asp:ListItem Value="False" Selected="True">不支持</asp:ListItem></asp:RadioButtonList>
<div id="DivBaoJia1" runat="server" style="display:none"><table><tr><td>保价费率（%）：</td><td><asp:TextBox ID="txtInsuredPre" runat="server" Text="0" /></td></tr>
<tr><td>最低保价费：</td><td><asp:TextBox ID="txtMinInsured" runat="server" Text="0" /></td></tr>
<tr><td>最高保价费：</td><td><asp:TextBox ID="txtMaxInsured" runat="server" Text="0" /></td></tr>
</table></div></div>
<div id="DivEDu" runat="server" style="display:none">运费优惠：<asp:RadioButtonList ID="RadioOffers" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">启用</asp:ListItem><asp:ListItem Value="False" Selected="True">不启用</asp:ListItem></asp:RadioButtonList>
<div id="DivEDu1" runat="server" style="display:none"><asp:TextBox ID="txtOffersValue" runat="server" /> <asp:Button ID="Button3" runat="server" Text="添加优惠" OnClick="Button3_Click" />
<table><asp:Repeater ID="RepOffers" runat="server" OnItemCommand="RepOffers_ItemCommand">
<HeaderTemplate><tr><th>订单满</th><th>减运费</th><th>排序</th><th>编号</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Price") %>' /></td><td><asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("Money") %>' /></td><td><asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("Order") %>' /></td><td><asp:TextBox ID="TextBox4" runat="server" Text='<%# Eval("Id") %>' /></td>
<td><asp:LinkButton ID="LinkUpdate" runat="server" CommandName="Update" CommandArgument='<%# Eval("Id") %>'>修改</asp:LinkButton> <asp:LinkButton ID="LinkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>'>删除</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater></table></div></div>
<table>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>默认：</td><td><asp:RadioButtonList ID="IsDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="IsDisabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">启用</asp:ListItem><asp:ListItem Value="False">禁用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

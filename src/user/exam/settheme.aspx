<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="settheme.aspx.cs" Inherits="user_exam_settheme" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LitJs" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 试题
<table>
<tr><td>分类：</td><td><asp:TextBox ID="txtClassName" runat="server" /><asp:TextBox ID="txtClassId" runat="server" Text="0" /><a href="javascript:" onclick="window.open('selectexamClass.aspx?ControlId1=txtClassName&amp;ControlId2=txtClassId')">选择分类</a></td></tr>
<tr><td>题目：</td><td><asp:TextBox ID="txtQuestion" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="RadQuestionType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadQuestionType_SelectedIndexChanged">
    <asp:ListItem Value="select" Selected="True">选择题</asp:ListItem><asp:ListItem Value="bool">判断题</asp:ListItem><asp:ListItem Value="input">填空题</asp:ListItem>
    <asp:ListItem Value="char">问答题（单行）</asp:ListItem><asp:ListItem Value="nvarchar">问答题（多行）</asp:ListItem><asp:ListItem Value="ntext">问答题（编辑器）</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>答案：</td><td>
<div id="Divselect" runat="server">
    <asp:RadioButtonList ID="RadSelectType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList2_SelectedIndexChanged"><asp:ListItem Value="1" Selected="True">单选</asp:ListItem><asp:ListItem Value="2">多选</asp:ListItem><asp:ListItem Value="3">不定项</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="RadLetter" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadLetter_SelectedIndexChanged"><asp:ListItem Value="0" Selected="True">A B C</asp:ListItem><asp:ListItem Value="1">a b c</asp:ListItem><asp:ListItem Value="2">1 2 3</asp:ListItem></asp:RadioButtonList>
    <table>
    <asp:Repeater ID="RepRadio" runat="server" OnItemDataBound="RepRadio_ItemDataBound" OnItemCommand="RepRadio_ItemCommand"><ItemTemplate>
    <tr class="<%# RowStyle %>"><td><asp:Literal ID="LitLetter" runat="server" /><asp:TextBox ID="txtOrderId" runat="server" Text='<%# Eval("OrderId") %>' style="display:none" /></td>
    <td><asp:TextBox ID="txtItemValue" runat="server" Text='<%# Eval("ItemValue") %>' /></td><td><asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("OrderId") %>'>删除</asp:LinkButton></td></tr>
    </ItemTemplate></asp:Repeater>
    </table>
    <asp:Button ID="Button1" runat="server" Text="增加选项" OnClick="Button1_Click" />
    正确答案：<asp:RadioButtonList ID="RadioAnswer" runat="server" RepeatDirection="Horizontal" /><asp:CheckBoxList ID="CheckAnswer" runat="server" RepeatDirection="Horizontal" />
</div>
<div id="Divinput" runat="server" style="display:none">
    题目中用 <asp:Repeater ID="RepInputValue" runat="server"><ItemTemplate>{input_<%# Eval("OrderId") %>} </ItemTemplate></asp:Repeater> 标出填空的位置
    <table>
    <asp:Repeater ID="RepInput" runat="server" OnItemCommand="RepInput_ItemCommand"><ItemTemplate>
    <tr><td>{input_<asp:Literal ID="LitOrderId" runat="server" Text='<%# Eval("OrderId") %>' />}</td><td><asp:TextBox ID="txtItemValue" runat="server" Text='<%# Eval("ItemValue") %>' /></td>
    <td><asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("OrderId") %>'>删除</asp:LinkButton></td></tr>
    </ItemTemplate></asp:Repeater>
    </table>
    <asp:Button ID="Button2" runat="server" Text="增加填空" OnClick="Button2_Click" />
</div>
<div id="Divbool" runat="server" style="display:none"><asp:RadioButtonList ID="RadBoolAnswer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">正确</asp:ListItem><asp:ListItem Value="0">错误</asp:ListItem></asp:RadioButtonList></div>
<div id="Divchar" runat="server" style="display:none"><asp:TextBox ID="txtCharAnswer" runat="server" /><asp:Literal ID="LitContent" runat="server" /></div>
<div id="Divnvarchar" runat="server" style="display:none"><asp:TextBox ID="txtNvarcharAnswer" runat="server" TextMode="MultiLine" /><asp:Literal ID="LitNvarcharAnswer" runat="server" /></div>
<div id="Divntext" runat="server" style="display:none"><asp:TextBox ID="txtNtextAnswer" runat="server" TextMode="MultiLine" /><asp:Literal ID="LitNtextAnswer" runat="server" /></div>
</td></tr>
<tr><td>显示行数：</td><td><asp:TextBox ID="txtRows" runat="server" Text="3" /></td></tr>
<tr><td>难度：</td><td><asp:DropDownList ID="DropDifficult" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3" Selected="True">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>独立成题：</td><td><asp:RadioButtonList ID="IsAlone" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>考点：</td><td><asp:TextBox ID="txtKaodian" runat="server" /></td></tr>
<tr><td>解析：</td><td><asp:TextBox ID="txtParse" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>参考资料：</td><td><asp:ListBox ID="txtSoft" runat="server" /><asp:TextBox ID="txtSoft_Text" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="ObriLin_Submit_Click" /></td></tr>
</table>
</form>
</body>
</html>

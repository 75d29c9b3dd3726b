<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Message.ascx.cs" Inherits="kf_Message" %>
<div id="HtmlEdit" runat="server" contenteditable="true"></div>
<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" />
<script type="text/javascript">
// 把编辑框的内容放进提交的文本框（id 为 控件ID_txtContent）
function CloneText(id) { document.getElementById(id + "_txtContent").value = document.getElementById(id + "_HtmlEdit").innerHTML; }
// 文本框中选中文字时回到编辑框
function OnMouseUp(id) { var t = document.getElementById(id); if (t) t.focus(); }
</script>

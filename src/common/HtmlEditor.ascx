<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="HtmlEditor.ascx.cs" Inherits="common_HtmlEditor" %>
<div>
<input type="button" value="B" onclick="document.execCommand('bold')" />
<input type="button" value="I" onclick="document.execCommand('italic')" />
<input type="button" value="U" onclick="document.execCommand('underline')" />
颜色 <asp:DropDownList ID="FontColor" runat="server" onchange="document.execCommand('foreColor', false, this.value)" />
<input type="button" value="源码" onclick="HtmlEditorSource('<%= ClientID %>')" />
</div>
<div id="HtmlEdit" runat="server" contenteditable="true"></div>
<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" />
<script type="text/javascript">ObriLin_$('<%= ClientID %>_HtmlEdit').innerHTML = ObriLin_$('<%= ClientID %>_txtContent').value;</script>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="user_chat_default" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>在线聊天</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Literal ID="LitTitle" runat="server" /></h3>
<asp:TextBox ID="txtUserName" runat="server" style="display:none" /><asp:TextBox ID="txtUserId" runat="server" style="display:none" />
<table>
<tr><td valign="top"><asp:Literal ID="LitUserInfo" runat="server" /><asp:ImageButton ID="Logout" runat="server" OnClick="Logout_Click" AlternateText="退出聊天" />
<div>聊天对象</div><div id="ChatList"></div><div>在线会员</div><div id="OnlineList"></div></td>
<td valign="top"><div>与 <span id="ChatWith">（点选左边的会员）</span> 聊天</div>
<asp:Literal ID="LitInsertchat" runat="server" />
<textarea id="ChatContent" rows="4" cols="60" onkeydown="if(event.ctrlKey&&event.keyCode==13)SendChat()"></textarea><br />
<asp:Literal ID="LitBut" runat="server" /></td></tr>
</table>
<script type="text/javascript">
var uid = ObriLin_$('txtUserId').value, receiveId = 0, lastId = 0, first = true;
function ChatBox(id) {
    var d = ObriLin_$('Insertchat_' + id);
    if (!d) { d = document.createElement('div'); d.id = 'Insertchat_' + id; d.style.display = 'none'; ObriLin_$('Insertchat').appendChild(d); }
    return d;
}
function OpenChat(id, name) {
    if (receiveId != 0) ChatBox(receiveId).style.display = 'none';
    receiveId = id;
    ObriLin_$('ChatWith').innerHTML = name;
    ChatBox(id).style.display = '';
}
function SendChat() {
    var c = ObriLin_$('ChatContent');
    if (receiveId == 0) { alert('请先点选聊天对象'); return; }
    if (c.value == '') return;
    D.Chat.BLL.B_Chat.SendChat(receiveId, c.value, function (r) { if (r.error) alert(r.error.Message); else { c.value = ''; GetChat(); } });
}
function ClearChat() { if (receiveId != 0) ChatBox(receiveId).innerHTML = ''; }
function GetChat() {
    D.Chat.BLL.B_Chat.GetChat(lastId, function (r) {
        if (!r.value) return;
        if (first) { var ds = ObriLin_$('Insertchat').getElementsByTagName('div'); for (var k = 0; k < ds.length; k++) ds[k].innerHTML = ''; first = false; }
        for (var i = 0; i < r.value.length; i++) {
            var m = r.value[i], mine = m.SendId == uid, other = mine ? m.ReceiveId : m.SendId;
            lastId = m.Id;
            var name = String(m.SendName).replace(/&/g, '&amp;').replace(/</g, '&lt;');
            ChatBox(other).innerHTML += '<table cellpadding="0" cellspacing="0" border="0" width="99%"><tr><td class="Name"><span>' + (mine ? '我' : name) + '</span><span>' + m.Time + '</span></td></tr><tr><td>' + m.Content + '</td></tr><tr><td height="10"></td></tr></table>';
            if (receiveId == 0 && !mine) OpenChat(other, name);
        }
    });
}
function ShowUserList(v, id) {
    var x = new XMLHttpRequest();
    x.open('POST', 'ShowUserList.aspx', true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) ObriLin_$(id).innerHTML = x.responseText; };
    x.send('sendUserId=' + uid + '&v=' + v);
}
function Poll() { GetChat(); ShowUserList(1, 'ChatList'); ShowUserList(0, 'OnlineList'); }
Poll();
setInterval(Poll, 3000);
</script>
</form>
</body>
</html>

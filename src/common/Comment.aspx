<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Comment.aspx.cs" Inherits="common_Comment" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>发表评论</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../js/ObriLin.js"></script>
<asp:Literal ID="LitJs" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<div style="display:none"><asp:TextBox ID="txtModelId" runat="server" /><asp:TextBox ID="txtColId" runat="server" /><asp:TextBox ID="txtInfoId" runat="server" /><asp:TextBox ID="txtEditorType" runat="server" /><asp:TextBox ID="txtEditor" runat="server" /></div>
<div id="UserLogin" runat="server" style="display:none">
发表评论请先 <a href="../user/login.aspx" target="_top">登录</a>：用户名 <input type="text" id="txtCommentUserName" /> 密码 <input type="password" id="txtCommentPassWord" />
<span id="DivCode" runat="server">验证码 <input type="text" id="txtLoginCode" size="6" /> <asp:Image ID="imgVerify" runat="server" AlternateText="验证码" /></span>
<input type="button" id="Button2" value="登录" />
</div>
<div id="AddComment" runat="server" style="display:none">
<div id="Text" runat="server">评论内容为纯文本</div><div id="Html" runat="server">评论内容可用 HTML</div><div id="Ubb" runat="server">评论内容可用 UBB 代码</div>
<textarea id="ObriLin_Content" runat="server" rows="6" cols="60"></textarea>
<asp:Literal ID="LitContent" runat="server" />
<div>立场：<label><input type="radio" name="Position" value="1" checked="checked" />我支持</label> <label><input type="radio" name="Position" value="2" />我中立</label> <label><input type="radio" name="Position" value="3" />我反对</label>
评分：<select id="Star"><option value="5">5</option><option value="4">4</option><option value="3">3</option><option value="2">2</option><option value="1">1</option><option value="0">0</option></select></div>
<div id="CommentVer" runat="server">验证码 <input type="text" id="txtCommentCode" size="6" /> <asp:Image ID="imgVerify2" runat="server" AlternateText="验证码" /></div>
<input type="button" value="发表评论" onclick="CommentSubmit()" /> <span id="CommentMsg"></span>
</div>
<asp:Literal ID="LitMd5Pwd" runat="server" />
<script type="text/javascript">
function CommentSubmit() {
    var content = window.CKEDITOR && CKEDITOR.instances.ObriLin_Content ? CKEDITOR.instances.ObriLin_Content.getData() : ObriLin_$('ObriLin_Content').value;
    var position = 1, radios = document.getElementsByName('Position');
    for (var i = 0; i < radios.length; i++) if (radios[i].checked) position = radios[i].value;
    var code = ObriLin_$('txtCommentCode') ? ObriLin_$('txtCommentCode').value : '';
    D.BLL.B_Comment.AddComment(ObriLin_$('txtModelId').value, ObriLin_$('txtColId').value, ObriLin_$('txtInfoId').value, content, position, ObriLin_$('Star').value, code, function (r) {
        ObriLin_$('CommentMsg').innerHTML = r.error ? r.error.Message : r.value;
    });
}
</script>
</form>
</body>
</html>

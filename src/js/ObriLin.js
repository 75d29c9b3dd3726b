// ObriLin 后台公共脚本：对话框、选项卡记录、折叠菜单
function ObriLin_$(id) { return document.getElementById(id) || (window.opener && window.opener != window && window.opener.ObriLin_$ ? window.opener.ObriLin_$(id) : null); }

// 打开对话框页面（标题, 地址, 宽, 高, 皮肤）
function WinOpenLhgDialog(title, url, width, height, css) {
    var w = window.open(url, '_blank', 'width=' + width + ',height=' + height + ',resizable=yes,scrollbars=yes');
    if (w) w.document.title = title;
    return false;
}

// 左侧菜单的选项卡折叠/展开
function ObriLin_Toggle(id) {
    var o = ObriLin_$(id);
    if (o) o.style.display = o.style.display == 'none' ? '' : 'none';
}

// 选项卡：最近打开的功能（记在 localStorage，iframe/Link.aspx 显示）
function history_list() {
    try { return JSON.parse(localStorage.getItem('ObriLinHistory') || '[]'); } catch (e) { return []; }
}
function history_add(text, url) {
    var list = history_list(), i;
    for (i = list.length - 1; i >= 0; i--) if (list[i].url == url) list.splice(i, 1);
    list.unshift({ text: text, url: url });
    localStorage.setItem('ObriLinHistory', JSON.stringify(list.slice(0, 10)));
    try { if (top.frames['mainFrame'] && top.frames['mainFrame'].frames['Link']) top.frames['mainFrame'].frames['Link'].history_show(); } catch (e) { }
}
function history_show() {
    var list = history_list(), html = '', i;
    for (i = 0; i < list.length; i++)
        html += '<a href="' + list[i].url + '" target="InfoFrame">' + list[i].text.replace(/</g, '&lt;') + '</a> ';
    var o = ObriLin_$('history');
    if (o) o.innerHTML = html;
}

// 选择窗口：把值写回打开它的页面的输入框
function ObriLin_SetOpener(id, value) {
    if (window.opener && window.opener.document.getElementById(id)) window.opener.document.getElementById(id).value = value;
}

// 单选列表（RadioButtonList，name 为其 ID）选中的值
function ObriLin_Checked(name) {
    var list = document.getElementsByName(name), i;
    for (i = 0; i < list.length; i++) if (list[i].checked) return list[i].value;
    return '';
}

// 字段类型：只显示所选类型（FieldData）的设置 <tbody id="Type_类型">
function SelFieldType() {
    var type = ObriLin_Checked('FieldData'), list = document.getElementsByTagName('tbody'), i;
    for (i = 0; i < list.length; i++)
        if (list[i].id.indexOf('Type_') == 0) list[i].style.display = list[i].id == 'Type_' + type ? '' : 'none';
}

// 多行文本：HTML 编辑器（Multiple_IsHtml 为 1）显示 Multiple_1 的设置，纯文本显示 Multiple_0 的
function SelMultiple() {
    var html = ObriLin_Checked('Multiple_IsHtml') == '1';
    if (ObriLin_$('Multiple_1')) ObriLin_$('Multiple_1').style.display = html ? '' : 'none';
    if (ObriLin_$('Multiple_0')) ObriLin_$('Multiple_0').style.display = html ? 'none' : '';
}

// 标签对话框的结果插入当前输入框（WinOpenLhgFocusDialog 记下的，默认 txtHtml）的光标处
function ObriLin_InsertText(text) {
    var o = ObriLin_$(window.ObriLin_FocusId || 'txtHtml');
    if (!o) return;
    var i = o.selectionStart != null ? o.selectionStart : o.value.length;
    o.value = o.value.substring(0, i) + text + o.value.substring(o.selectionEnd != null ? o.selectionEnd : i);
}

// 上传对话框：上传目录和大小限制（FilePicPath，"目录|KB"）取打开它的页面的 FilePicPath
function ObriLin_FilePicPath() {
    var o = window.opener || window.parent;
    try { if (o != window && o.document.getElementById('FilePicPath')) ObriLin_$('FilePicPath').value = o.document.getElementById('FilePicPath').value; } catch (e) { }
}

// 对话框页面的脚本按 lhgdialog 写（window.parent.ObriLin_$ 找打开它的页面的控件，frameElement.api.close() 关闭）：
// 在 WinOpenLhgDialog 打开的窗口中，ObriLin_$ 找不到的控件到打开它的页面中找，frameElement.api.close() 关闭该窗口
try { if (!window.frameElement && window.opener) Object.defineProperty(window, 'frameElement', { value: { api: { close: function () { window.close(); } } } }); } catch (e) { }

// 标签、样式页：打开向导对话框，它返回的文本插入本页的 focusId 文本框
function WinOpenLhgFocusDialog(focusId, title, url, width, height, css) {
    window.ObriLin_FocusId = focusId;
    return WinOpenLhgDialog(title, url, width, height, css);
}

// 把 text 插入文本框 id 的光标处
function CreateRange(id, text) {
    window.ObriLin_FocusId = id;
    ObriLin_InsertText(text);
}

// 标签页的下拉菜单（id 为 "Href" + 名称 的层）
function ShowDiv(name) { var o = ObriLin_$('Href' + name); if (o) o.style.display = ''; }
function HiddenDiv(name) { var o = ObriLin_$('Href' + name); if (o) o.style.display = 'none'; }

// 图片预览（common/Picinfo.aspx）：按宽高缩小到 120 像素内显示
function DrawImage(img) { var s = Math.min(1, 120 / Math.max(img.width, img.height, 1)); img.width = img.width * s; }
function PreviewImg(url, w, h) { var s = Math.min(1, 120 / Math.max(w, h, 1)); document.write('<img src="' + url + '" width="' + Math.round(w * s) + '" height="' + Math.round(h * s) + '" />'); }

// 编辑器（common/HtmlEditor.ascx）：id 为控件的 ClientID；可视区的内容随时抄到提交的文本框，“源码”在两者之间切换
function CloneText(id) { ObriLin_$(id + '_txtContent').value = ObriLin_$(id + '_HtmlEdit').innerHTML; }
function OnMouseUp(id) { }
function HtmlEditorSource(id) {
    var edit = ObriLin_$(id + '_HtmlEdit'), text = ObriLin_$(id + '_txtContent'), source = text.style.display == 'none';
    if (source) CloneText(id); else edit.innerHTML = text.value;
    text.style.display = source ? '' : 'none';
    edit.style.display = source ? 'none' : '';
}

// UBB 编辑框（ubb.ascx）：在文本框 id 的选区两边加上标签 tag（如 [color=red]）与它的结束标签
function ubbTag(id, tag) {
    var t = ObriLin_$(id), end = '[/' + tag.replace(/^\[(\w+).*$/, '$1') + ']', s = t.selectionStart || 0, e = t.selectionEnd || 0;
    t.value = t.value.substring(0, s) + tag + t.value.substring(s, e) + end + t.value.substring(e);
}

// 音乐试听（PlaySong.aspx）：模型 modelId 中编号 ids（逗号分开）的音乐的列表与播放器
function LoadPlayList(modelId, ids) {
    D.Music.B_Common.GetPlayList(modelId, ids, function (r) { ObriLin_$('PlayList').innerHTML = r.value || ''; });
}
// 会员页面的脚本用 $.md5 把密码换成 MD5（jQuery 与 blueimp-md5 由 npm 装到 js/）
if (window.jQuery && window.md5) jQuery.md5 = function (s) { return md5(s); };

// lhgdialog 的 loadinndlg()（打开对话框的页面）和 cancel()（关闭对话框）：在 WinOpenLhgDialog 打开的窗口中为本窗口
// （其 ObriLin_$ 到打开它的页面中找控件）和关闭本窗口
function loadinndlg() { return window; }
function cancel() { window.close(); }
// 顶踩（common/Dig.aspx、DigGroup.aspx）：投一票，loading 为 1 时更新页面上的票数，否则刷新页面；不能投时提示原因
function ShowDig(span, loading, r) {
    if (!/^\d+$/.test(r.value || '')) { alert(r.value || (r.error && r.error.Message)); return; }
    if (loading == '1' && span) span.innerHTML = r.value; else location.reload();
}
function SetDig(modelId, id, fieldName, loading, path) {
    D.BLL.B_Dig.SetDig(modelId, id, fieldName, function (r) { ShowDig(ObriLin_$('ObriLin_Dig_' + modelId + '_' + id + '_' + fieldName), loading, r); });
}
function SetGroupDig(modelId, id, fieldName, groupName, loading, path) {
    D.BLL.B_Dig.SetGroupDig(modelId, id, fieldName, groupName, function (r) { ShowDig(ObriLin_$('ObriLin_DigGroup_' + modelId + '_' + id + '_' + fieldName), loading, r); });
}
// 登录框（common/Login/V.aspx、Login_H.aspx）：AjaxPro 登录，成功后显示已登录的链接，否则显示原因
function UserLogin() {
    D.BLL.B_User.AjaxLogin(ObriLin_$('txtUserName').value, ObriLin_$('txtPassWord').value, ObriLin_$('txtCode').value, function (r) {
        if (r.value == '') { ObriLin_$('AjaxLogin').style.display = 'none'; ObriLin_$('AjaxLogin2').style.display = ''; }
        else ObriLin_$('LoginMsg').innerHTML = r.value;
    });
}
// 列表中“是/否”字段的格子（admin/info、admin/user 的列表传主键名，admin/form 的以 Id 为主键）：点击取反，显示新值
function setBitField(tableName, keyName, id, fieldName) {
    if (fieldName === undefined) { fieldName = id; id = keyName; keyName = 'Id'; }
    D.BLL.B_InfoModel.SetBitField(tableName, keyName, String(id), fieldName, function (r) { if (r.value) ObriLin_$('bitfield_' + fieldName + '_' + id).innerHTML = r.value; });
}
// 商品的规格（商品页 shop/content.html）：user/shop/ajaxguige.aspx 列出的规格组合写进 guige 层（没有规格时不写），点一行选中它为 Guige
function ShowGuige(path, guige, content) {
    if (!guige) return;
    var x = new XMLHttpRequest();
    x.open('GET', path + '/user/shop/ajaxguige.aspx?guige=' + guige + '&guigecontent=' + content, true);
    x.onreadystatechange = function () {
        if (x.readyState != 4 || x.status != 200) return;
        ObriLin_$('guige').innerHTML = x.responseText;
        var rows = ObriLin_$('guige').getElementsByTagName('tr'), i;
        for (i = 0; i < rows.length; i++) rows[i].onclick = function () {
            for (var j = 0; j < rows.length; j++) rows[j].style.background = rows[j] == this ? '#ddd' : '';
            ObriLin_$('Guige').value = this.cells[0].innerText;
        };
    };
    x.send();
}
// 购买按钮（商品页，admin/style/Shop.aspx 写的 addCart(网站根路径, 模型, 栏目, 信息)）：把数量框 Number 的数量和选中的规格 Guige
// 放入购物车（user/shop/addCart.aspx），显示其回答 "1$提示$购物车中的商品种数"（失败时为 0）
function addCart(path, modelId, colId, id) {
    var x = new XMLHttpRequest(), n = ObriLin_$('Number'), g = ObriLin_$('Guige');
    x.open('POST', path + '/user/shop/addCart.aspx', true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        var r = x.responseText.split('$');
        alert(r[1] + (r[0] == '1' ? '，购物车中有 ' + r[2] + ' 种商品' : ''));
    };
    x.send('ModelId=' + modelId + '&ColId=' + colId + '&Id=' + id + '&Number=' + (n ? n.value : 1) + '&Guige=' + encodeURIComponent(g ? g.value : ''));
}

<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="SetField.aspx.cs" Inherits="admin_field_SetField" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>字段</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 模型字段
<table>
<tr><td>字段别名</td><td><asp:TextBox ID="Alias" runat="server" /> <input type="button" id="btnPinYin" runat="server" value="取拼音" onclick="ObriLin_$('Name').value=D.BLL.B_CHS2PinYin.GetPinYin(ObriLin_$('Alias').value).value" /></td></tr>
<tr><td>字段名</td><td><asp:TextBox ID="Name" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="Description" runat="server" /></td></tr>
<tr><td>必填</td><td><asp:RadioButtonList ID="IsNotNull" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>验证规则</td><td><asp:DropDownList ID="DropRegex" runat="server"><asp:ListItem Value="0">不验证</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>字段图片</td><td><asp:DropDownList ID="dropFieldImage" runat="server"><asp:ListItem Value="0">不显示为图片</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>字段类型</td><td><asp:RadioButtonList ID="FieldData" runat="server" RepeatDirection="Horizontal" RepeatColumns="6" onclick="SelFieldType()"><asp:ListItem Value="Text" Selected="True">单行文本</asp:ListItem><asp:ListItem Value="Multiple">多行文本</asp:ListItem><asp:ListItem Value="Radio">单选/下拉</asp:ListItem><asp:ListItem Value="ListBox">多选</asp:ListItem><asp:ListItem Value="Date">日期时间</asp:ListItem><asp:ListItem Value="File">文件</asp:ListItem><asp:ListItem Value="Radom">随机字符</asp:ListItem><asp:ListItem Value="Index">索引编号</asp:ListItem><asp:ListItem Value="ErLink">二级联动</asp:ListItem><asp:ListItem Value="SanLink">三级联动</asp:ListItem><asp:ListItem Value="Bit">是/否</asp:ListItem><asp:ListItem Value="Table">关联表格</asp:ListItem><asp:ListItem Value="Pic">图片</asp:ListItem><asp:ListItem Value="PicCut">缩略图</asp:ListItem><asp:ListItem Value="Color">颜色</asp:ListItem><asp:ListItem Value="QueryString">网址参数</asp:ListItem><asp:ListItem Value="Image">图集</asp:ListItem><asp:ListItem Value="Soft">软件</asp:ListItem><asp:ListItem Value="Dig">顶踩投票</asp:ListItem><asp:ListItem Value="Int">数字</asp:ListItem><asp:ListItem Value="Movie">视频</asp:ListItem><asp:ListItem Value="pdf2swf">PDF转SWF</asp:ListItem><asp:ListItem Value="Decimal">小数</asp:ListItem><asp:ListItem Value="System">系统字段</asp:ListItem><asp:ListItem Value="Tag">标签</asp:ListItem><asp:ListItem Value="Form">表单</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<table>
<tbody id="Type_Text">
<tr><td>文本框长度</td><td><asp:TextBox ID="Text_TextLength" runat="server" Text="300px" /></td></tr>
<tr><td>密码框</td><td><asp:RadioButtonList ID="Text_IsPassWord" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="text" Selected="True">否</asp:ListItem><asp:ListItem Value="password">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>默认值</td><td><asp:TextBox ID="Text_DefaultValue" runat="server" /></td></tr>
<tr><td>值不能重复</td><td><asp:RadioButtonList ID="Text_Exists" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_Multiple" style="display:none">
<tr><td>HTML 编辑器</td><td><asp:RadioButtonList ID="Multiple_IsHtml" runat="server" RepeatDirection="Horizontal" onclick="SelMultiple()"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>编辑器</td><td><asp:DropDownList ID="Multiple_IsEditor" runat="server"><asp:ListItem Value="1">完整</asp:ListItem><asp:ListItem Value="2">简洁</asp:ListItem></asp:DropDownList></td></tr>
<tr id="Multiple_1"><td>编辑器宽×高</td><td><asp:TextBox ID="Multiple_1_Width" runat="server" Text="715px" /><asp:TextBox ID="Multiple_1_Height" runat="server" Text="400px" /><asp:CheckBox ID="Multiple_1_SavePic" runat="server" Text="保存远程图片" /><asp:CheckBox ID="Multiple_1_SaveSwf" runat="server" Text="保存SWF" /><asp:CheckBox ID="Multiple_1_SaveFile" runat="server" Text="保存文件" /><asp:CheckBox ID="Multiple_1_SaveZip" runat="server" Text="保存ZIP" /><asp:CheckBox ID="Multiple_1_SaveMp3" runat="server" Text="保存MP3" /><asp:CheckBox ID="Multiple_1_SaveMp4" runat="server" Text="保存MP4" /></td></tr>
<tr id="Multiple_0" style="display:none"><td>文本框宽×高</td><td><asp:TextBox ID="Multiple_0_Width" runat="server" Text="500px" /><asp:TextBox ID="Multiple_0_Height" runat="server" Text="150px" /></td></tr>
</tbody>
<tbody id="Type_Radio" style="display:none">
<tr><td>选项（栏目/字典）</td><td><asp:TextBox ID="RadioType_Name" runat="server" /><asp:TextBox ID="RadioType_Id" runat="server" Text="0" style="display:none" /><asp:TextBox ID="RadioType_Class" runat="server" Text="1" style="display:none" /> <input type="button" value="选择栏目" onclick="ObriLin_$('RadioType_Class').value='1';WinOpenLhgDialog('选择栏目','../../common/SelectColumn.aspx?ControlId=RadioType_Name&amp;ValueId=RadioType_Id',550,500)" /> <input type="button" value="选择字典" onclick="ObriLin_$('RadioType_Class').value='2';WinOpenLhgDialog('选择字典','../../common/SelectDictionary.aspx?ControlId=RadioType_Name&amp;ValueId=RadioType_Id',550,500)" /></td></tr>
<tr><td>默认值</td><td><asp:TextBox ID="RadioType_Default" runat="server" Text="0" /></td></tr>
<tr><td>默认文字</td><td><asp:TextBox ID="RadioType_DefaultText" runat="server" Text="请选择" /></td></tr>
<tr><td>排列</td><td><asp:RadioButtonList ID="RadioType_Direction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>列数</td><td><asp:TextBox ID="RadioType_Columns" runat="server" Text="1" /></td></tr>
<tr><td>显示为</td><td><asp:RadioButtonList ID="RadioType_Type" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">单选按钮</asp:ListItem><asp:ListItem Value="2" Selected="True">下拉列表</asp:ListItem><asp:ListItem Value="3">下拉列表（多级）</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_ListBox" style="display:none">
<tr><td>选项（栏目/字典）</td><td><asp:TextBox ID="ListBoxType_SelectName" runat="server" /><asp:TextBox ID="ListBoxType_Id" runat="server" Text="0" style="display:none" /><asp:TextBox ID="ListBoxType_Class" runat="server" Text="1" style="display:none" /> <input type="button" value="选择栏目" onclick="WinOpenLhgDialog('选择栏目','../../common/SelectColumn.aspx?ControlId=ListBoxType_SelectName&amp;ValueId=ListBoxType_Id',550,500)" /></td></tr>
<tr><td>排列</td><td><asp:RadioButtonList ID="ListBoxType_Direction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>列数</td><td><asp:TextBox ID="ListBoxType_Columns" runat="server" Text="1" /></td></tr>
<tr><td>显示为</td><td><asp:RadioButtonList ID="ListBoxType_Type" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">复选框</asp:ListItem><asp:ListItem Value="2">多选列表</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_Date" style="display:none">
<tr><td>数据类型</td><td><asp:RadioButtonList ID="Date_Data" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="datetime" Selected="True">日期时间</asp:ListItem><asp:ListItem Value="nvarchar">文本</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>格式</td><td><asp:RadioButtonList ID="Date_GeShi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="yyyy-MM-dd HH:mm:ss" Selected="True">yyyy-MM-dd HH:mm:ss</asp:ListItem><asp:ListItem Value="yyyy-MM-dd">yyyy-MM-dd</asp:ListItem><asp:ListItem Value="HH:mm:ss">HH:mm:ss</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>默认偏移（天）</td><td><asp:TextBox ID="txtDateNumber" runat="server" Text="0" /></td></tr>
<tr><td>默认值</td><td><asp:RadioButtonList ID="radDateType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">当前时间</asp:ListItem><asp:ListItem Value="0">空</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_File" style="display:none">
<tr><td>上传方式</td><td><asp:RadioButtonList ID="radFile" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">单个文件</asp:ListItem><asp:ListItem Value="2">多个文件</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_Radom" style="display:none">
<tr><td>字符类型</td><td><asp:RadioButtonList ID="RadRadomType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">数字</asp:ListItem><asp:ListItem Value="2">字母</asp:ListItem><asp:ListItem Value="3">数字和字母</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>位数</td><td><asp:TextBox ID="txtRadomRange" runat="server" Text="8" /></td></tr>
</tbody>
<tbody id="Type_Index" style="display:none">
<tr><td>编号规则</td><td><asp:TextBox ID="txtIndexRule" runat="server" Text="{yyyy}{MM}{dd}" /></td></tr>
<tr><td>位数</td><td><asp:TextBox ID="txtIndexNumber" runat="server" Text="4" /></td></tr>
</tbody>
<tbody id="Type_ErLink" style="display:none">
<tr><td>一级分类（栏目）</td><td><asp:TextBox ID="ErLinkage_Value" runat="server" /><asp:TextBox ID="ErLinkage_Id" runat="server" Text="0" style="display:none" /><asp:TextBox ID="ErLinkage_Class" runat="server" Text="1" style="display:none" /> <input type="button" value="选择栏目" onclick="WinOpenLhgDialog('选择栏目','../../common/SelectColumn.aspx?ControlId=ErLinkage_Value&amp;ValueId=ErLinkage_Id',550,500)" /></td></tr>
<tr><td>二级分类别名</td><td><asp:TextBox ID="ErLinkage_Er_Alias" runat="server" /></td></tr>
<tr><td>二级分类字段名</td><td><asp:TextBox ID="ErLinkage_Er_Name" runat="server" /></td></tr>
<tr><td>默认文字</td><td><asp:TextBox ID="ErLinkage_DefaultText" runat="server" Text="请选择" /></td></tr>
<tr><td>显示</td><td><asp:CheckBox ID="erShowOneClass" runat="server" Text="一级" Checked="True" /><asp:CheckBox ID="erShowTwoClass" runat="server" Text="二级" Checked="True" /></td></tr>
</tbody>
<tbody id="Type_SanLink" style="display:none">
<tr><td>一级分类（栏目）</td><td><asp:TextBox ID="SanLinkage_Value" runat="server" /><asp:TextBox ID="SanLinkage_Id" runat="server" Text="0" style="display:none" /><asp:TextBox ID="SanLinkage_Class" runat="server" Text="1" style="display:none" /> <input type="button" value="选择栏目" onclick="WinOpenLhgDialog('选择栏目','../../common/SelectColumn.aspx?ControlId=SanLinkage_Value&amp;ValueId=SanLinkage_Id',550,500)" /></td></tr>
<tr><td>二级分类别名</td><td><asp:TextBox ID="SanLinkage_Er_Alias" runat="server" /></td></tr>
<tr><td>二级分类字段名</td><td><asp:TextBox ID="SanLinkage_Er_Name" runat="server" /></td></tr>
<tr><td>三级分类别名</td><td><asp:TextBox ID="SanLinkage_San_Alias" runat="server" /></td></tr>
<tr><td>三级分类字段名</td><td><asp:TextBox ID="SanLinkage_San_Name" runat="server" /></td></tr>
<tr><td>默认文字</td><td><asp:TextBox ID="SanLinkage_DefaultText" runat="server" Text="请选择" /></td></tr>
<tr><td>显示</td><td><asp:CheckBox ID="sanShowOneClass" runat="server" Text="一级" Checked="True" /><asp:CheckBox ID="sanShowTwoClass" runat="server" Text="二级" Checked="True" /><asp:CheckBox ID="sanShowThreeClass" runat="server" Text="三级" Checked="True" /></td></tr>
</tbody>
<tbody id="Type_Bit" style="display:none">
<tr><td>排列</td><td><asp:RadioButtonList ID="BitType_Direction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示为</td><td><asp:RadioButtonList ID="Bit_GeShi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="checkbox" Selected="True">复选框</asp:ListItem><asp:ListItem Value="radio">单选按钮</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示标签</td><td><asp:RadioButtonList ID="Bit_Label" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>默认值</td><td><asp:RadioButtonList ID="radBitDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>是/否的文字</td><td><asp:TextBox ID="bitTrueTxt" runat="server" Text="是" /><asp:TextBox ID="bitFalseTxt" runat="server" Text="否" /></td></tr>
</tbody>
<tbody id="Type_Table" style="display:none">
<tr><td>查询语句</td><td><asp:TextBox ID="txtLinkTable" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /> <input type="button" value="选择表" onclick="WinOpenLhgDialog('关联表','../common/SelectLinkTable.aspx?ControlId=txtLinkTable',600,400)" /></td></tr>
<tr><td>列标题</td><td><asp:TextBox ID="txtTableTitleText" runat="server" Text="Value值|Text值" /></td></tr>
<tr><td>窗口大小</td><td><asp:TextBox ID="txtTableWindowSize" runat="server" Text="600|500" /></td></tr>
<tr><td>默认值</td><td><asp:TextBox ID="TableType_Default" runat="server" /></td></tr>
<tr><td>排列</td><td><asp:RadioButtonList ID="TableType_Direction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>列数</td><td><asp:TextBox ID="TableType_Columns" runat="server" Text="1" /></td></tr>
<tr><td>显示为</td><td><asp:RadioButtonList ID="TableType_Type" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">单选按钮</asp:ListItem><asp:ListItem Value="2">下拉列表</asp:ListItem><asp:ListItem Value="3" Selected="True">弹出窗口</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_Pic" style="display:none">
<tr><td>显示方式</td><td><asp:RadioButtonList ID="RadPicMoShi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">上传</asp:ListItem><asp:ListItem Value="2">上传或选择</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>自动水印</td><td><asp:RadioButtonList ID="IsAutoWaterMark" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>大图尺寸</td><td><asp:RadioButton ID="RadPicSet0" runat="server" GroupName="PicSet" Text="原图" Checked="True" /><asp:RadioButton ID="RadPicSet1" runat="server" GroupName="PicSet" Text="按比例" /><asp:TextBox ID="txtBiLi" runat="server" Text="50" /><asp:RadioButton ID="RadPicSet2" runat="server" GroupName="PicSet" Text="按宽高" /><asp:TextBox ID="txtPicWidth" runat="server" Text="0" /><asp:TextBox ID="txtPicHeight" runat="server" Text="0" /><asp:RadioButton ID="RadPicSet3" runat="server" GroupName="PicSet" Text="裁剪" /></td></tr>
<tr><td>图片编辑</td><td><asp:RadioButtonList ID="IsPicEdit" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>自动缩略图</td><td><asp:CheckBox ID="CheckPicAutoSmall" runat="server" Text="生成缩略图" /></td></tr>
<tr><td>缩略图尺寸</td><td><asp:RadioButton ID="RadPicSet20" runat="server" GroupName="PicSet2" Text="原图" Checked="True" /><asp:RadioButton ID="RadPicSet21" runat="server" GroupName="PicSet2" Text="按比例" /><asp:TextBox ID="txtBiLi2" runat="server" Text="50" /><asp:RadioButton ID="RadPicSet22" runat="server" GroupName="PicSet2" Text="按宽高" /><asp:TextBox ID="txtPicWidth2" runat="server" Text="0" /><asp:TextBox ID="txtPicHeight2" runat="server" Text="0" /><asp:RadioButton ID="RadPicSet23" runat="server" GroupName="PicSet2" Text="裁剪" /></td></tr>
<tr><td>显示图片</td><td><asp:RadioButtonList ID="IsAddShowPic" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_PicCut" style="display:none">
<tr><td>显示方式</td><td><asp:RadioButtonList ID="RadPicCutMoShi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">上传</asp:ListItem><asp:ListItem Value="2">上传或选择</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>自动水印</td><td><asp:RadioButtonList ID="IsPicCutAutoWaterMark" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>尺寸</td><td><asp:RadioButton ID="RadPicCutSet1" runat="server" GroupName="PicCutSet" Text="按比例" Checked="True" /><asp:TextBox ID="txtPicCutBiLi" runat="server" Text="50" /><asp:RadioButton ID="RadPicCutSet2" runat="server" GroupName="PicCutSet" Text="按宽高" /><asp:TextBox ID="txtPicCutWidth" runat="server" Text="0" /><asp:TextBox ID="txtPicCutHeight" runat="server" Text="0" /><asp:RadioButton ID="RadPicCutSet3" runat="server" GroupName="PicCutSet" Text="裁剪" /></td></tr>
<tr><td>图片编辑</td><td><asp:RadioButtonList ID="IsPicCutEdit" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>多个尺寸</td><td><asp:TextBox ID="txtPicCutMorePic" runat="server" /></td></tr>
<tr><td>裁剪方式</td><td><asp:RadioButtonList ID="RadPicCutFangShi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">手动</asp:ListItem><asp:ListItem Value="2">自动</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示图片</td><td><asp:RadioButtonList ID="IsAddShowPicCut" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_Color" style="display:none">
<tr><td>默认颜色</td><td><asp:TextBox ID="Color_DefaultColor" runat="server" Text="#000000" /></td></tr>
<tr><td>宽度</td><td><asp:TextBox ID="Color_Width" runat="server" Text="80px" /></td></tr>
</tbody>
<tbody id="Type_QueryString" style="display:none">
<tr><td>参数名</td><td><asp:TextBox ID="QueryString_Name" runat="server" /></td></tr>
<tr><td>数据类型</td><td><asp:RadioButtonList ID="QueryString_DataType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="nvarchar" Selected="True">文本</asp:ListItem><asp:ListItem Value="int">数字</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_Image" style="display:none">
<tr><td>自动水印</td><td><asp:RadioButtonList ID="IsImageAutoWaterMark" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>尺寸</td><td><asp:RadioButton ID="RadImageSet1" runat="server" GroupName="ImageSet" Text="按比例" Checked="True" /><asp:TextBox ID="txtImageBiLi" runat="server" Text="50" /><asp:RadioButton ID="RadImageSet2" runat="server" GroupName="ImageSet" Text="按宽高" /><asp:TextBox ID="txtImageWidth" runat="server" Text="0" /><asp:TextBox ID="txtImageHeight" runat="server" Text="0" /><asp:RadioButton ID="RadImageSet3" runat="server" GroupName="ImageSet" Text="裁剪" /></td></tr>
<tr><td>图片编辑</td><td><asp:RadioButtonList ID="IsImageEdit" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示代码</td><td><asp:TextBox ID="txtImageHtml" runat="server" Text="{D_F_Image}" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>代码2</td><td><asp:TextBox ID="txtImageHtml2" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>代码3</td><td><asp:TextBox ID="txtImageHtml3" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>代码4</td><td><asp:TextBox ID="txtImageHtml4" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>分页代码</td><td><asp:TextBox ID="txtPageCode" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>每页数</td><td><asp:TextBox ID="txtPageNum" runat="server" Text="1" /></td></tr>
<tr><td>索引数</td><td><asp:TextBox ID="txtIndexNum" runat="server" Text="5" /></td></tr>
<tr><td>显示图片数</td><td><asp:TextBox ID="txtShowPicNum" runat="server" Text="0" /></td></tr>
</tbody>
<tbody id="Type_Soft" style="display:none">
<tr><td>软件地址代码</td><td><asp:TextBox ID="txtSoftHtml" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>代码2</td><td><asp:TextBox ID="txtSoftHtml2" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>代码3</td><td><asp:TextBox ID="txtSoftHtml3" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
</tbody>
<tbody id="Type_Dig" style="display:none">
<tr><td>投票限制</td><td><asp:DropDownList ID="DropVoteLimit" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>加载</td><td><asp:RadioButtonList ID="RadLoading" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">Ajax</asp:ListItem><asp:ListItem Value="0">直接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>数量</td><td><asp:RadioButtonList ID="RadDigNum" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">一项</asp:ListItem><asp:ListItem Value="2">两项</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="VoteGroup1" runat="server"><td>投票组</td><td><asp:RadioButtonList ID="IsVoteGroup" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="VoteGroup2" runat="server"><td>投票组名</td><td><asp:TextBox ID="txtVoteGroupName" runat="server" /></td></tr>
<tr id="VoteGroup3" runat="server"><td>代码</td><td><asp:TextBox ID="txtDig" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><asp:TextBox ID="txtDig2" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
</tbody>
<tbody id="Type_Int" style="display:none">
<tr><td>文本框长度</td><td><asp:TextBox ID="txtInt" runat="server" Text="100px" /></td></tr>
</tbody>
<tbody id="Type_Movie" style="display:none">
<tr><td>显示代码</td><td><asp:TextBox ID="txtMovieHtml" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>列数</td><td><asp:TextBox ID="txtMovieColumns" runat="server" Text="1" /></td></tr>
<tr><td>宽×高</td><td><asp:TextBox ID="txtMovieWidth" runat="server" Text="400" /><asp:TextBox ID="txtMovieHeight" runat="server" Text="300" /></td></tr>
</tbody>
<tbody id="Type_Decimal" style="display:none">
<tr><td>小数位</td><td><asp:RadioButtonList ID="RadDecimal" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="2" Selected="True">两位</asp:ListItem><asp:ListItem Value="4">四位</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_Tag" style="display:none">
<tr><td>文本框长度</td><td><asp:TextBox ID="Tag_TextLength" runat="server" Text="200px" /></td></tr>
<tr><td>取词字段</td><td><asp:TextBox ID="Tag_FieldName" runat="server" Text="Title" /></td></tr>
</tbody>
<tbody id="Type_Form" style="display:none">
<tr><td>表单字段</td><td><asp:TextBox ID="txtFormField" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>代码1</td><td><asp:TextBox ID="txtFormHtml1" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>代码2</td><td><asp:TextBox ID="txtFormHtml2" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
</tbody>
</table>
<table>
<tr><td>过滤敏感词</td><td><asp:RadioButtonList ID="IsFilterWord" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>内链</td><td><asp:RadioButtonList ID="IsInsideLink" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>列表显示</td><td><asp:CheckBox ID="IsList" runat="server" Text="后台列表" /><asp:CheckBox ID="IsUserList" runat="server" Text="会员列表" /></td></tr>
<tr><td>列表搜索</td><td><asp:RadioButtonList ID="IsListSearch" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>可排序</td><td><asp:RadioButtonList ID="IsOrder" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>会员可录入</td><td><asp:RadioButtonList ID="IsUserInsert" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Excel 导入</td><td><asp:RadioButtonList ID="IsExcel" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Literal ID="LitMsg" runat="server" />
</form>
</body>
</html>

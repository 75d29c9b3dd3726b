/*
 * Adds or edits one ad inside an ad zone. Page_Load reads the zone Id (ParentId) and the ad Id
 * from the query, shows the zone name and fills default start and end times, and for a non-zero ad
 * Id it loads the ad through GetShow. Button1_Click runs Exists, copies the form into modelAd,
 * packs the fields for the chosen show type into one Content string, and then adds or updates the
 * record. GetShow unpacks Content using the same field order, so the packing in Button1_Click and
 * the split indices in GetShow must change together.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_ad_Setad : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();

    private int ParentId;       //当前广告位Id
    private int Id;             //当前广告Id

    private B_AdZone bllAdZone = new B_AdZone();
    private M_AdZone modelAdZone = new M_AdZone();

    private B_Ad bllAd = new B_Ad();
    private M_Ad modelAd = new M_Ad();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                this.ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                this.Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            modelAdZone = bllAdZone.GetModel(ParentId);
            // Literal1 is set only when GetModel returns an object.
            if (modelAdZone != null)
                Literal1.Text = modelAdZone.Name;
            // New ads default to a window from now to one month later. GetShow overwrites these
            // values when editing. DateTime.ToString here and DateTime.Parse in Button1_Click both
            // use the current culture, so the text reads back correctly.
            txtStartTime.Text = DateTime.Now.ToString();
            txtEndTime.Text = DateTime.Now.AddMonths(1).ToString();
            //修改
            if (this.Id != 0)
                GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists runs before the parsing below, because it checks the fields that the chosen show
        // type needs.
        Exists();

        modelAd.ParentId = ParentId;
        modelAd.Name = txtName.Text;
        modelAd.ShowType = int.Parse(RadioShowType.SelectedValue);
        modelAd.Priority = int.Parse(txtPriority.Text);
        // IsTimeLimit's item values must parse with bool.Parse, meaning "true" or "false" in any
        // case. GetShow selects them as "True" or "False".
        modelAd.IsTimeLimit = bool.Parse(IsTimeLimit.SelectedValue);
        modelAd.StartTime = DateTime.Parse(txtStartTime.Text);
        modelAd.EndTime = DateTime.Parse(txtEndTime.Text);
        modelAd.Auditing = int.Parse(RadioAuditing.SelectedValue);
        modelAd.AddTime = DateTime.Now;
        modelAd.UpdateTime = DateTime.Now;
        modelAd.ShowNum = int.Parse(txtShowNum.Text);
        // Click is set to 0 here, and this same modelAd goes to Update as well as to Add.
        modelAd.Click = 0;

        // Content layout by show type, joined with '|'. Type 1 is image|link|width|height|memo,
        // for example "a.gif|/go|120|60|note". Type 2 is flash|width|height|transparent|menu. Type
        // 3 is text|link|class. Type 4 is the HTML-encoded code with no separator.
        StringBuilder s = new StringBuilder();
        switch (RadioShowType.SelectedValue)
        {
            case "1":
                s.Append(txtImage.Text.Trim() + "|");
                s.Append(txtImageUrl.Text.Trim() + "|");
                s.Append(txtImageWidth.Text.Trim() + "|");
                s.Append(txtImageHeight.Text.Trim() + "|");
                s.Append(txtImageMemo.Text.Trim());
                break;
            case "2":
                s.Append(txtFlash.Text + "|");
                s.Append(txtFlashWidth.Text.Trim() + "|");
                s.Append(txtFlashHeight.Text.Trim() + "|");
                s.Append(RadioTransparent.SelectedValue + "|");
                s.Append(RadioMenu.SelectedValue);
                break;
            case "3":
                s.Append(txtText.Text.Trim() + "|");
                s.Append(txtTextUrl.Text.Trim() + "|");
                s.Append(txtTextClass.Text.Trim());
                break;
            case "4":
                // Encoded on save and decoded in GetShow, so the text box shows the code as it was
                // typed.
                s.Append(Function.HtmlEncode(txtCode.Text));
                break;
        }
        modelAd.Content = s.ToString();
        //添加
        if (this.Id == 0)
        {
            // Add returns the new Id, which is used in the "modify" link of the message.
            this.Id = bllAd.Add(modelAd);
            Function.AdminMsg(1, "<li>成功添加广告</li><li><a href='ad/adlist.aspx?ParentId=" + ParentId + "'>返回广告列表</a> <a href='ad/setad.aspx?ParentId=" + ParentId + "&Id=" + Id + "'>修改广告</a> <a href='ad/setad.aspx?ParentId=" + ParentId + "'>继续添加</a></li>");
        }
        else
        {
            //修改
            modelAd.Id = Id;
            bllAd.Update(modelAd);
            Function.AdminMsg(1, "<li>成功修改广告</li><li><a href='ad/adlist.aspx?ParentId=" + ParentId + "'>返回广告列表</a> <a href='ad/setad.aspx?ParentId=" + ParentId + "&Id=" + Id + "'>修改广告</a> <a href='ad/setad.aspx?ParentId=" + ParentId + "'>继续添加</a></li>");
        }
    }

    //验证
    private void Exists()
    {
        // Each check reports through Function.AdminMsg with code 0 and a back link. The name is
        // required for every show type.
        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入广告名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Type-specific checks: images and Flash need a file plus a width and height that pass
        // Function.CheckNumber, text needs its text, and code needs its code.
        switch (RadioShowType.SelectedValue)
        {
            case "1":
                if (txtImage.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请上传广告图片</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtImageWidth.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入图片宽度</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckNumber(txtImageWidth.Text.Trim()))
                    Function.AdminMsg(0, "<li>图片宽度必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtImageHeight.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入图片高度</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckNumber(txtImageHeight.Text.Trim()))
                    Function.AdminMsg(0, "<li>图片高度必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "2":
                if (txtFlash.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请上传Flash文件</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtFlashWidth.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入Flash宽度</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckNumber(txtFlashWidth.Text.Trim()))
                    Function.AdminMsg(0, "<li>Flash宽度必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtFlashHeight.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入Flash高度</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckNumber(txtFlashHeight.Text.Trim()))
                    Function.AdminMsg(0, "<li>Flash高度必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "3":
                if (txtText.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入文字内容</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "4":
                if (txtCode.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入广告内容代码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
        }
    }

    private void GetShow()
    {
        // ClearCache is called before GetModel reads the ad.
        bllAd.ClearCache();
        modelAd = bllAd.GetModel(this.Id);
        txtName.Text = modelAd.Name;
        // Setting SelectedValue to a value missing from the list throws
        // ArgumentOutOfRangeException. So the stored ShowType, IsTimeLimit ("True"/"False") and
        // Auditing values must exist as items.
        RadioShowType.SelectedValue = modelAd.ShowType.ToString();
        txtPriority.Text = modelAd.Priority.ToString();
        IsTimeLimit.SelectedValue = modelAd.IsTimeLimit.ToString();
        txtStartTime.Text = modelAd.StartTime.ToString();
        txtEndTime.Text = modelAd.EndTime.ToString();
        txtShowNum.Text = modelAd.ShowNum.ToString();
        RadioAuditing.SelectedValue = modelAd.Auditing.ToString();
        // Indices follow the layout built in Button1_Click. For "a.gif|/go|120|60|note", index 2
        // gives width 120 and index 4 gives the memo "note".
        switch (modelAd.ShowType)
        {
            case 1:
                txtImage.Text = modelAd.Content.Split('|')[0];
                txtImageUrl.Text = modelAd.Content.Split('|')[1];
                txtImageWidth.Text = modelAd.Content.Split('|')[2];
                txtImageHeight.Text = modelAd.Content.Split('|')[3];
                txtImageMemo.Text = modelAd.Content.Split('|')[4];
                break;
            case 2:
                txtFlash.Text = modelAd.Content.Split('|')[0];
                txtFlashWidth.Text = modelAd.Content.Split('|')[1];
                txtFlashHeight.Text = modelAd.Content.Split('|')[2];
                RadioTransparent.SelectedValue = modelAd.Content.Split('|')[3];
                RadioMenu.SelectedValue = modelAd.Content.Split('|')[4];
                break;
            case 3:
                txtText.Text = modelAd.Content.Split('|')[0];
                txtTextUrl.Text = modelAd.Content.Split('|')[1];
                txtTextClass.Text = modelAd.Content.Split('|')[2];
                break;
            case 4:
                txtCode.Text = Function.HtmlDecode(modelAd.Content);
                break;
        }
        // Emits a script tag that calls the client-side SelType function once the page loads.
        LitMsg.Text = "<script>SelType();</script>";
    }
}

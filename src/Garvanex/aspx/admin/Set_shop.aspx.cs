/*
 * Creates or edits one product record in the D_Shop_shop1 table from an admin form. Page_Load
 * checks login and permissions, reads Id and ColId from the query string, and on the first load
 * binds the user-group price and specification repeaters; for an edit it then fills the form
 * through GetShow. Button1_Click packs the form into a name/value/type DataTable and either
 * inserts or updates it. The packed RealPrice and Specifications strings are parsed back by
 * GetShow and RepSpecifications_ItemDataBound, so the write and read formats must change together.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;

public partial class Garvanex_aspx_admin_Set_shop : System.Web.UI.Page
{
    private D.BLL.B_Column bllColumn = new D.BLL.B_Column(); //引用栏目别名
    private D.BLL.B_Model bllModel = new D.BLL.B_Model(); //引用表操作别名
    private D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary(); //引用表操作别名
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord();
    private D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
    /// <summary>
    /// Set only when the stored row has a column or a ColId is given, so it can be null in other
    /// requests.
    /// </summary>
    private D.Model.M_Column modelColumn;

    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    private D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    private D.BLL.B_Tag bllTag = new D.BLL.B_Tag();
    private D.Model.M_Tag modelTag = new D.Model.M_Tag();
    private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    private D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    private D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
    private D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    private D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    private D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
    private D.BLL.B_AutoCreate bllAutoCreate = new D.BLL.B_AutoCreate();
    private D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();
    private D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
    private D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();
    private D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();
    private D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();

    /// <summary>
    /// Filled from the model's UploadPath in Page_Load.
    /// </summary>
    private string DownFilePicPath = String.Empty;
    /// <summary>
    /// Decoded from the query string. Null tests in Page_Load substitute the info list URL, and
    /// SafeReferrer filters it before use in a link.
    /// </summary>
    private string UrlReferrer = String.Empty;

    /// <summary>
    /// Zero means add mode and any other value means edit mode. Button1_Click replaces it with the
    /// new record's Id after an insert.
    /// </summary>
    private int Id;
    private int ColId;
    private int PowerId;
    /// <summary>
    /// Loaded only when Id is non-zero. GetShow, Button1_Click and the specification binding read
    /// it only in edit mode.
    /// </summary>
    private DataRow RowInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        // A custom per-admin power id replaces the group id for the model permission checks made
        // through bllPowerGroup.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower) PowerId = modelAdmin.PowerId;

        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);

        // A non-numeric value is swallowed and leaves Id at 0, so "Id=abc" opens the page in add
        // mode.
        if (!String.IsNullOrEmpty(Request.QueryString["Id"])) { try { Id = int.Parse(Request.QueryString["Id"]); } catch { } }
        if (!String.IsNullOrEmpty(Request.QueryString["ColId"])) { try { ColId = int.Parse(Request.QueryString["ColId"]); } catch { } }

        modelInfoModel = bllInfoModel.GetModel("D_Shop_shop1");
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();

        DownFilePicPath = modelInfoModel.UploadPath;

        if (Id != 0)//修改信息
        {
            RowInfo = bllInfo.GetInfo("D_Shop_shop1", "Id", Id);
            if (RowInfo == null) D.Common.Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

            if (UrlReferrer == null) UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;

            // The column-level edit check passes GroupId, not PowerId, so custom power ids do not
            // affect it.
            if (bllCreate.CheckColumn(RowInfo, "Col"))
            {
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit")) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }

        if (ColId != 0)
        {
            if (UrlReferrer == null) UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            modelColumn = bllColumn.GetModel(ColId);
            // The insert check on the column applies only in add mode. In edit mode the column
            // check above has already run.
            if (Id == 0 && !bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert")) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        // Binding happens only on the first load. Rebinding on postback would recreate the
        // repeater rows and discard the values the user typed into them.
        if (!this.Page.IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
            if (Id == 0) //添加信息
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                // Permission code 1 is insert and 2 is edit, which matches the ternary in
                // Button1_Click.
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1)) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2)) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                LitSetName.Text = "编辑信息";
            }

            // Holds the upload path and size joined as "path|size".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;

            DataTable dtRealPrice = new DataTable();
            // Produces one repeater row per user group. The id and price text boxes of these rows
            // are read by Button1_Click and GetShow.
            dtRealPrice = bllUserGroup.GetAll();
            RepObriLin_RealPrice.DataSource = dtRealPrice;
            RepObriLin_RealPrice.DataBind();

            //规格
            D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();
            DataTable dtSpecifications = bllSpecifications.GetList();
            RepSpecifications.DataSource = dtSpecifications;
            RepSpecifications.DataBind();
            // GetShow must run after the binds above, because it writes into the repeater rows and
            // finds none before DataBind.
            if (Id != 0)
            {
                GetShow();
            }
        }
    }


    /// 添加一条数据 
    protected void Button1_Click(object sender, EventArgs e)
    {

        // Permission is checked again on submit, because the first-load check does not run on
        // postback.
        if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2)) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        Exists();
        //获取栏目Url不重写路径
        string InsertWeb = "set_shop.aspx";
        // In edit mode, InsertWeb, AddTime, Click and Tag are copied from the stored row, so
        // editing does not reset them. Only UpdateTime always takes the current time.
        if (Id != 0) InsertWeb = RowInfo["InsertWeb"].ToString();


        //获取系统时间
        DateTime dt = System.DateTime.Now;
        DateTime d = dt.AddDays(0);
        // The date is formatted by DateTime.ToString with the server's current culture.
        string AddTime = d.ToString();
        if (Id != 0) AddTime = RowInfo["AddTime"].ToString();

        //添加时的系统日期
        DateTime sj = System.DateTime.Now;
        string UpdateTime = sj.ToString();

        //获取点击数
        string Click = "0";
        if (Id != 0) Click = RowInfo["Click"].ToString();

        //获取Tag标签
        string Tag = "";
        if (Id != 0) Tag = RowInfo["Tag"].ToString();

        //获取字段值
        string Name = D.Common.Function.Encode(ObriLin_Name.Text.Trim());
        string Unit = D.Common.Function.Encode(ObriLin_Unit.Text.Trim());
        string Weight = D.Common.Function.Encode(ObriLin_Weight.Text.Trim());
        string Picture = ObriLin_Picture.Text.Trim();
        string Picture_small = ObriLin_Picture_small.Text.Trim();
        // An empty small picture falls back to the main picture path.
        if (Picture_small.Length == 0) Picture_small = Picture;
        string MarketPrice = D.Common.Function.Encode(ObriLin_MarketPrice.Text.Trim());
        string RetailPrice = D.Common.Function.Encode(ObriLin_RetailPrice.Text.Trim());

        //自定义:零售价格设置;第一项:价格类型(1固定,2用户自定义,3用户组差价设置);第二项:金额;第三项:各用户组差价(用户组Id=金额|...)


        StringBuilder ObriLin_RealPrice = new StringBuilder();
        if (ObriLin_RealPrice1.Checked == true)
        {
            ObriLin_RealPrice.Append("1,");
        }
        else if (ObriLin_RealPrice2.Checked == true)
        {
            ObriLin_RealPrice.Append("2,");
        }
        else
        {
            // Type 3 is chosen whenever neither of the first two radios is checked, including when
            // none is checked.
            ObriLin_RealPrice.Append("3,");
        }


        // A comma inside the typed amount would shift the parts that GetShow gets from Split(',').
        ObriLin_RealPrice.Append(txtObriLin_RealPriceUserRealPrice.Text.Trim() + ",");
        if (RepObriLin_RealPrice.Items.Count > 0)
        {
            for (int mn = 0; mn < RepObriLin_RealPrice.Items.Count; mn++)
            {
                ObriLin_RealPrice.Append(((TextBox)RepObriLin_RealPrice.Items[mn].FindControl("txtObriLin_RealPriceUserGroupId")).Text + "=" + ((TextBox)RepObriLin_RealPrice.Items[mn].FindControl("txtObriLin_RealPriceUserGroupRealPrice")).Text + "|");
            }
        }
        // Only the final pipe is removed. With no user groups the string ends as "1,99," and its
        // third part is empty.
        if (ObriLin_RealPrice.ToString().EndsWith("|")) ObriLin_RealPrice.Remove(ObriLin_RealPrice.Length - 1, 1);


        // Non-numeric or empty stock input is stored as 0.
        int Kucun = 0; try { Kucun = int.Parse(ObriLin_Kucun.Text); }
        catch { }


        //规格
        string Specifications_Id = txtSpecificationsId.Text;
        string Specifications = txtSpecificationsContent.Text;
        // Only one trailing "$" or "☂" is removed from each string. The hidden text boxes hold the
        // ids and contents built on the page.
        if (Specifications_Id.EndsWith("$")) Specifications_Id = Specifications_Id.Substring(0, Specifications_Id.Length - 1);
        if (Specifications.EndsWith("☂")) Specifications = Specifications.Substring(0, Specifications.Length - 1);


        //定义字段列表
        DataTable dt1 = new DataTable();
        dt1.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt1.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt1.Columns.Add(new DataColumn("FieldData", typeof(string)));

        DataRow dr1 = null;

        //录入主表字段
        dr1 = dt1.NewRow();
        dr1[0] = "InsertWeb";
        dr1[1] = InsertWeb;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "AddTime";
        dr1[1] = AddTime;
        dr1[2] = "Date";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "UpdateTime";
        dr1[1] = UpdateTime;
        dr1[2] = "Date";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Click";
        dr1[1] = Click;
        dr1[2] = "Integer";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Tag";
        dr1[1] = Tag;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Name";
        dr1[1] = Name;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Unit";
        dr1[1] = Unit;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Weight";
        dr1[1] = Weight;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Picture";
        dr1[1] = Picture;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Picture_small";
        dr1[1] = Picture_small;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "MarketPrice";
        dr1[1] = MarketPrice;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "RetailPrice";
        dr1[1] = RetailPrice;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "RealPrice";
        dr1[1] = ObriLin_RealPrice.ToString();
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Kucun";
        dr1[1] = Kucun;
        dr1[2] = "Integer";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Specifications";
        dr1[1] = Specifications;
        dr1[2] = "LongVarChar";
        dt1.Rows.Add(dr1);
        dr1 = dt1.NewRow();
        dr1[0] = "Specifications_Id";
        dr1[1] = Specifications_Id;
        dr1[2] = "VarChar";
        dt1.Rows.Add(dr1);



        //修改信息时向数据通道传递主键
        if (Id != 0)
        {
            dr1 = dt1.NewRow();
            dr1[0] = "Id";
            dr1[1] = Id;
            dr1[2] = "Integer";
            dt1.Rows.Add(dr1);
        }





        //录入信息时
        if (Id == 0)
        {
            // Id now holds the new record's id, which is used by Create and by the edit link in
            // the message.
            Id = bllModel.AddInfoModel("D_Shop_shop1", dt1);
            bllAutoCreate.Create(modelInfoModel, Id);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_shop.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_shop.aspx'>继续添加信息</a></li>");
        }
        //修改信息时
        else
        {
            // This runs before UpdateInfoModel, so it receives the row as it was stored before the
            // edit.
            bllInfoModel.ExistsIntegralAndPoint("D_Shop_shop1", RowInfo, 2);      //在编辑信息前检测是否增加或扣除积分和点券        
            bllModel.UpdateInfoModel("D_Shop_shop1", dt1, "Id");
            bllInfoModel.ContributeHortation("D_Shop_shop1", 0, Id);
            bllAutoCreate.Create(modelInfoModel, Id);
            // The list link goes through SafeReferrer. The edit link carries the raw referrer
            // again, URL-encoded as a query value.
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + SafeReferrer() + "'>返回信息列表</a> <a href='info/Set_shop.aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_shop.aspx'>继续添加信息</a></li>");
        }
    }

    //返回列表链接:仅限本站地址
    private string SafeReferrer()
    {
        // Falls back to the model's info list when the referrer is empty or not local. Otherwise
        // the referrer is HTML-attribute-encoded so it can sit inside an href.
        return string.IsNullOrEmpty(UrlReferrer) || !D.Common.Function.IsLocalUrl(UrlReferrer) ? "infolist.aspx?ModelId=" + modelInfoModel.ModelId : HttpUtility.HtmlAttributeEncode(UrlReferrer);
    }

    //判断录入信息前操作
    private void Exists()
    {
    }
    //获取显示数据
    private void GetShow()
    {

        // Reverses the Encode applied in Button1_Click. The picture fields were stored as typed
        // and are shown as stored.
        ObriLin_Name.Text = D.Common.Function.Decode(RowInfo["Name"].ToString());
        ObriLin_Unit.Text = D.Common.Function.Decode(RowInfo["Unit"].ToString());
        ObriLin_Weight.Text = D.Common.Function.Decode(RowInfo["Weight"].ToString());
        ObriLin_Picture.Text = RowInfo["Picture"].ToString();
        ObriLin_Picture_small.Text = RowInfo["Picture_small"].ToString();
        ObriLin_MarketPrice.Text = D.Common.Function.Decode(RowInfo["MarketPrice"].ToString());
        ObriLin_RetailPrice.Text = D.Common.Function.Decode(RowInfo["RetailPrice"].ToString());



        //自定义:零售价格设置;第一项:价格类型(1固定,2用户自定义,3用户组差价设置);第二项:金额;第三项:各用户组差价(用户组Id=金额|...)
        if (RowInfo["RealPrice"].ToString().Length > 0)
        {
            string[] RealPriceNode = RowInfo["RealPrice"].ToString().Split(',');
            switch (RealPriceNode[0])
            {
                case "1":
                    ObriLin_RealPrice1.Checked = true;
                    break;
                case "2":
                    ObriLin_RealPrice2.Checked = true;
                    break;
                case "3":
                    // Clearing the inline style reveals the per-group price block, which is used
                    // only for type 3.
                    DivObriLin_RealPrice.Style.Value = "";
                    ObriLin_RealPrice3.Checked = true;
                    break;
            }
            txtObriLin_RealPriceUserRealPrice.Text = RealPriceNode[1];
            string[] RealPriceUserNode = RealPriceNode[2].Split('|');
            if (RepObriLin_RealPrice.Items.Count > 0)
            {
                for (int i2 = 0; i2 < RepObriLin_RealPrice.Items.Count; i2++)
                {
                    // Each repeater row is matched to the first stored pair with the same group
                    // id. Groups added after the record was saved find no pair and keep an empty
                    // box.
                    for (int j2 = 0; j2 < RealPriceUserNode.Length; j2++)
                    {
                        if (RealPriceUserNode[j2].Split('=')[0] == ((TextBox)RepObriLin_RealPrice.Items[i2].FindControl("txtObriLin_RealPriceUserGroupId")).Text)
                        {
                            ((TextBox)RepObriLin_RealPrice.Items[i2].FindControl("txtObriLin_RealPriceUserGroupRealPrice")).Text = RealPriceUserNode[j2].Split('=')[1];
                            break;
                        }
                    }
                }
            }
        }

        ObriLin_Kucun.Text = RowInfo["Kucun"].ToString();


        // The raw stored strings go back into the hidden boxes, so saving without changes writes
        // them back in the same form.
        txtSpecificationsId.Text = RowInfo["Specifications_Id"].ToString();
        txtSpecificationsContent.Text = RowInfo["Specifications"].ToString();
        // The stored ids and contents are rendered back to HTML by GetHtml for display.
        LitSpecificationsHTML.Text = bllSpecifications.GetHtml(RowInfo["Specifications_Id"].ToString(), RowInfo["Specifications"].ToString());
    }

    protected void RepSpecifications_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows are handled, so header, footer and separator templates are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow drv = ((DataRowView)e.Item.DataItem).Row;
            string Content = drv["Content"].ToString();
            int RepId = int.Parse(drv["Id"].ToString());
            int RepShowType = int.Parse(drv["ShowType"].ToString());
            // Content is a comma-separated list of options, each written as "label|image", with
            // the image part used when ShowType is 2.
            string[] cContent = Content.Split(',');
            // A hidden input carrying the application root path starts every item's HTML.
            string hl = "<input type=\"hidden\" id=\"guigeparam\" value=\"" + D.Common.Param.ApplicationRootPath + "\">";
            string j = string.Empty;
            for (int i2 = 0; i2 < cContent.Length; i2++)
            {
                j = cContent[i2].Split('|')[0];

                // For RepId 4 and option "Red|red.png" at index 0, the checkbox gets id "c_4_0"
                // and value "4…Red". The value form "RepId…label" is what GetCheckSpecifications
                // looks for in the stored Specifications_Id.
                hl = hl + "<span style=\"border:1px solid #cccccc;display:block;float:left;margin-right:5px;\"><input id=\"c_" + RepId + "_" + i2 + "\" value=\"" + RepId + "…" + j + "\" name=\"guige\" type=\"checkbox\" class=\"guigecheck\"";

                // Boxes are pre-checked only in edit mode, by matching against the record's stored
                // Specifications_Id.
                if (Id != 0 && bllSpecifications.GetCheckSpecifications(RepId + "…" + j, RowInfo["Specifications_Id"].ToString()))
                {
                    hl += "checked=\"checked\"";
                }
                hl += " style=\"float:left;height:15px;width:15px;\"/>";

                // ShowType 2 adds an image, which requires a "|" part in each option. A path
                // starting with "/" or "http" is used as is and emits no label. Any other path is
                // placed under the site upload folder's user directory.
                if (RepShowType == 2)
                {
                    string str2 = cContent[i2].Split('|')[1];
                    if (str2.StartsWith("/") || str2.StartsWith("http"))
                    {
                        hl = hl + "<img src=\"" + str2 + "\" width=\"10\" height=\"10\">";
                    }
                    else
                    {
                        hl = hl + "<img src=\"" + D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/user/" + str2 + "\" width=\"15\" height=\"15\" style=\"float:left;margin-top:3px;margin-right:2px;\">";
                        hl = hl + "<label for=\"c_" + RepId + "_" + i2 + "\" style=\"height:18px;line-height:20px;float:left;margin-right:5px;\">" + j + "</label>";
                    }
                }
                else
                {
                    // Types other than 2 show only the text label, linked to its checkbox through
                    // the for attribute.
                    hl = hl + "<label for=\"c_" + RepId + "_" + i2 + "\" style=\"float:left;height:16px;line-height:20px;margin-right:5px;\">" + j + "</label>";
                }

                hl += "</span>";
            }
            ((Literal)e.Item.FindControl("LitSpecifications")).Text = hl;
        }
    }
}

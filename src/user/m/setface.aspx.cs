/*
 * Lets a logged-in mobile user see and replace their avatar. On the first load, the stored face
 * value is turned into a URL, a display size is worked out from the image file, and the image is
 * shown. On submit, the posted file is uploaded and the previous uploaded file is deleted. The new
 * path is then saved on the user and a success message is shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;

public partial class user_m_setface : System.Web.UI.Page
{
    #region 用户属性
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();
    #endregion

    #region 加载
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLoginToMobile();
        //取得用户信息
        modelUser = bllUser.GetLoginModel();
        if (!Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();
            this.Page.Title = "修改头像-" + modelSite.SiteName;
            string picImg = modelUser.UserFace;
            // Example: "abc/x.jpg" becomes root/UploadFolder/userface/abc/x.jpg, and "x.jpg"
            // becomes root/user/images/userface/x.jpg. Values that start with http and contain "/"
            // are kept unchanged.
            if (picImg.IndexOf("/") != -1 && !picImg.StartsWith("http"))
                picImg = D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/userface/" + picImg;
            else if (picImg.IndexOf("/") == -1)
                picImg = D.Common.Param.ApplicationRootPath + "/user/images/userface/" + picImg;

            //实例化一张图片
            try
            {
                // If the image can't be mapped or loaded, the empty catch leaves the control at
                // its default size, but ImageUrl is still set below.
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath(picImg)))
                {

                //声明一个结构体
                Size objSize;
                //将生成图片的宽度，高度，原图宽度，原图高度传入方法，获取结构体
                objSize = new Size();
                // The target box is 180 wide by 220 high, followed by the original width and
                // height.
                objSize = D.BLL.B_UpLoadPic.NewSize(180, 220, img.Width, img.Height);
                //设置页面控件图片的宽度
                UserFace.Width = objSize.Width;
                UserFace.Height = objSize.Height;
                }
            }
            catch { }

            UserFace.ImageUrl = picImg;
        }
    }
    #endregion

    #region 提交
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        Exists();
        #region 修改头像
        string picImgUrl = string.Empty;
        // When no file is chosen, picImgUrl stays empty.
        if (ObriLin_ImageText.PostedFile.FileName.Length > 0)
            picImgUrl = bllUploadPic.GetUpLoadPicPath(ObriLin_ImageText.PostedFile, "userface", false, false, 0, 0, false, 0, false, 0, "");

        // With nothing uploaded, UserMsg shows an error with a back link.
        if (picImgUrl.Length == 0)
            D.Common.Function.UserMsg(0, "<li>请选择您的头像</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        //删除之前已经存在的上传文件
        string Pic = modelUser.UserFace;
        // Bare file names point to the built-in images and are never deleted. Values that contain
        // "..", or that start with http, are skipped as well.
        if (Pic.IndexOf("/") != -1 && Pic.IndexOf("..") == -1 && !Pic.StartsWith("http"))
        {
            string sFile = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/userface/" + Pic);
            if (System.IO.File.Exists(sFile)) System.IO.File.Delete(sFile);
        }

        // The old file is removed before the new path is stored.
        bllUser.UpdateUserFace(modelUser.UserId, picImgUrl);
        #endregion
        D.Common.Function.MobileMsg(1, "<li>成功修改头像</li><li><a href='main.aspx'>返回后台首页</a></li>");
    }
    #endregion

    #region 存在判断
    private void Exists()
    {

    }
    #endregion

}

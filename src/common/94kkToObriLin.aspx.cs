/*
 * Migrates data from an old Access-based forum into this site and its forum. The button handlers
 * read users, boards and posts from the Access file through AccHelper. They write them out through
 * the business layer, the forum API session, or direct SQL against the target forum database.
 * Board import walks the old board tree depth-first: it creates each forum, then its topics, then
 * each topic's replies, so the new forum and topic ids exist before the children that need them
 * are written. After the boards are imported, SwitchImage turns upload tags in the imported posts
 * into attachment records. Many per-row failures are swallowed, so one bad row does not stop a
 * batch.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using D.API;
using D.API.Discuz;
using D.BLL;
using D.Common;
using D.Conn;
using D.Model;

public partial class common_94kkToObriLin : System.Web.UI.Page
{
    //access数据库地址
    public string connString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}{1};Jet OLEDB:Database Password={2}", AppDomain.CurrentDomain.BaseDirectory, "/App_Data/#pxokbbs.asp", string.Empty);

    /// <summary>
    /// Connection string for the target forum's SQL Server database. ReTopic, SwitchImage, GetImage
    /// and Button6_Click use it to write the dnt_ tables directly instead of going through the
    /// forum API.
    /// </summary>
    public string sqlconn = "Server=(local);uid=sa;pwd=YOUR_PASSWORD;Database=ObriLin_sample_bbs";
    /// <summary>
    /// Used only by the single-argument MoveUser, which registers each user with the forum.
    /// </summary>
    B_Bbs bllBbs = new B_Bbs();

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// 导用户
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Every old user is loaded in one query, in id order, and the whole table is handed to
        // whichever import the clicked button selects.
        string sqlstring = "select * from [KK_User] order by id";
        DataTable dt = AccHelper.ExecuteTable(CommandType.Text, sqlstring, connString);
        // The same handler serves three buttons, which are told apart by the sender's control ID.
        // Button1 and Button2 both go to the site-user import, and Button3 goes to forum
        // registration.
        string type = ((Button)sender).ID;
        switch (type)
        {
            case "Button1":
                MoveUser(dt, 0);
                break;
            case "Button2":
                MoveUser(dt, 1);
                break;
            case "Button3":
                MoveUser(dt);
                break;
            default:
                break;
        }
        // The success message is shown even if the switch matched no known button.
        Function.UserMsg(1, "<li>成功转换用户</li><li><a href='/common/94kkToObriLin.aspx'>返回转换页面</a></li>");
    }

    /// <summary>
    /// Creates site users from the old rows. It uses the registration defaults of the site's
    /// default BBS model and the user group tied to that model. If the model or the group cannot be
    /// found, the method returns without importing anyone.
    /// </summary>
    private void MoveUser(DataTable dtUser, int t)
    {
        M_User model = new M_User();
        B_User usermgr = new B_User();
        M_Site mSite = new M_Site();
        B_Site bllSite = new B_Site();
        M_UserModel mUM = new M_UserModel();
        B_UserModel bllUM = new B_UserModel();
        M_UserGroup mUG = new M_UserGroup();
        B_UserGroup bllUG = new B_UserGroup();
        B_Model bllModel = new B_Model();
        B_UserFriend bllUF = new B_UserFriend();
        B_UserAccount bllUA = new B_UserAccount();
        string uName = string.Empty;
        string pwd = string.Empty;
        string eMail = string.Empty;

        //获取默认模型
        mSite = bllSite.GetModel();
        // The model id is also stored on each user. Its TableName selects the table that
        // AddInfoModel fills with the extra profile fields.
        int ModelId = mSite.BbsRegDefaultModle;
        mUM = bllUM.GetModel(ModelId);
        if (mUM != null)
        {
            mUG = bllUG.GetModel(mUM.UserGroupId);
            if (mUG != null)
            {

                #region 获取会员组权限
                //注册赠送积分
                int RegIntegral = int.Parse(bllUG.GroupPower("RegIntegral", 0, mUG.GroupPower));
                //注册赠送点券
                decimal RegPoint = decimal.Parse(bllUG.GroupPower("RegPoint", 0, mUG.GroupPower));
                //注册赠送天数Expire
                int RegExpire = int.Parse(bllUG.GroupPower("RegExpire", 0, mUG.GroupPower));
                #endregion

                #region 赋值
                // A single M_User instance is filled once with these shared defaults and then
                // reused for every row. Only the fields assigned inside the loop change between
                // users.
                model.Integral = RegIntegral;
                model.Point = RegPoint;
                // Expiry is counted from the moment of import, for example RegExpire 30 gives now
                // plus 30 days. Login time, registration time and login IP are also taken from the
                // current request rather than from the old data.
                model.Expire = System.DateTime.Now.AddDays(RegExpire);
                model.Money = 0;
                model.LoginNum = 1;
                model.IsLock = false;
                model.LastLoginIP = HttpContext.Current.Request.UserHostAddress;
                model.LastLoginTime = System.DateTime.Now;
                model.RegTime = System.DateTime.Now;
                model.ErrorNum = 0;
                model.ErrorTime = System.DateTime.Now;
                model.RegConfirm = Guid.NewGuid().ToString(); ;
                int Status = int.Parse(bllUG.GroupPower("Status", 0, mUG.GroupPower));
                model.Status = Status;
                model.UserGroupId = mUM.UserGroupId;
                model.ModelId = ModelId;
                model.UserFace = "1.gif";
                for (int i = 0; i < dtUser.Rows.Count; i++)
                {
                    uName = dtUser.Rows[i]["Name"].ToString();
                    pwd = dtUser.Rows[i]["Password"].ToString();
                    eMail = dtUser.Rows[i]["Mail"].ToString();
                    // The old password text is copied as it is, and the user name doubles as the
                    // nickname.
                    model.UserName = uName;
                    model.PassWord = pwd;
                    model.Question = dtUser.Rows[i]["Clue"].ToString();
                    model.Answer = dtUser.Rows[i]["Answer"].ToString();
                    model.NickName = uName;
                    model.Email = eMail;

                    #region 写入模型数据表
                    // Add returns the new user's id. The profile row, the friend group and the
                    // account written below all key off this id, so they must come after it.
                    int UserId = usermgr.Add(model);
                    // The profile data goes to AddInfoModel as rows of field name, value and SQL
                    // type. UserId ties the profile row to the user, and Birthday and QQ are
                    // copied from the old row as text.
                    DataTable dtParams = new DataTable();
                    dtParams.Columns.Add(new DataColumn("FieldName", Type.GetType("System.String")));
                    dtParams.Columns.Add(new DataColumn("FieldValue", Type.GetType("System.String")));
                    dtParams.Columns.Add(new DataColumn("FieldData", Type.GetType("System.String")));

                    DataRow row = dtParams.NewRow();
                    row = dtParams.NewRow();
                    row[0] = "UserId";
                    row[1] = UserId;
                    row[2] = "Integer";
                    dtParams.Rows.Add(row);

                    row = dtParams.NewRow();
                    row[0] = "Birthday";
                    row[1] = dtUser.Rows[i]["Birthday"].ToString();
                    row[2] = "VarChar";
                    dtParams.Rows.Add(row);

                    row = dtParams.NewRow();
                    row[0] = "QQ";
                    row[1] = dtUser.Rows[i]["qq"].ToString();
                    row[2] = "VarChar";
                    dtParams.Rows.Add(row);
                    bllModel.AddInfoModel(mUM.TableName, dtParams);
                    #endregion

                    #region 添加个人工作间用户列表
                    bllUF.AddFriendGroup(UserId);
                    #endregion

                    #region 添加用户积分资金帐户
                    // The starting account is seeded with the registration integral and points,
                    // each passed twice, along with the expiry days and a registration reason.
                    bllUA.AddLoginAccount(UserId, uName, RegIntegral, RegIntegral, RegPoint, RegPoint, 0, 0, RegExpire, "注册赠送", "Reg", System.DateTime.Now);
                    #endregion
                }
                #endregion
            }
        }
    }
    /// <summary>
    /// Registers each old user with the forum using the old name, password and mail.
    /// </summary>
    private void MoveUser(DataTable dtUser)
    {
        string userName = string.Empty;
        string pwd = string.Empty;
        string eMail = string.Empty;
        for (int i = 0; i < dtUser.Rows.Count; i++)
        {
            userName = dtUser.Rows[i]["Name"].ToString();
            pwd = dtUser.Rows[i]["Password"].ToString();
            eMail = dtUser.Rows[i]["Mail"].ToString();

            //写入论坛数据库
            try
            {
                try
                {
                    bllBbs.Register(userName, pwd, eMail, true);
                }
                catch
                {
                    // If the first registration throws, typically because of a bad or duplicate
                    // mail, it is retried with a generated mailbox name at a fixed mail domain. If
                    // the retry also fails, the outer catch skips the user silently.
                    string email = Function.GetFileName();
                    bllBbs.Register(userName, pwd, email + "@qq.com", true);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// 导主版块
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button4_Click(object sender, EventArgs e)
    {
        // Only top-level boards, those with ParentId 0, are read here. Their sub-boards are
        // reached recursively through ExecSmall.
        string sqlstring = "select * from [KK_Board] where ParentId=0 order by rootid,orders";
        DataTable dt = AccHelper.ExecuteTable(CommandType.Text, sqlstring, connString);
        // One forum API session is fetched here. The helper methods below each fetch their own
        // session.
        DiscuzSession session = DiscuzSessionHelper.GetSession();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Pauses one second before each forum is created, so a large import takes at least one
            // second per board.
            System.Threading.Thread.Sleep(1000);
            Forum parentForum = new Forum();
            parentForum.AllowBbcode = 1;
            parentForum.AllowEditRules = 0;
            parentForum.AllowImgcode = 1;
            parentForum.AllowRss = 1;
            parentForum.AllowSmilies = 1;
            parentForum.AllowTag = 0;
            parentForum.AllowThumbnail = 0;
            parentForum.AutoClose = 0;
            parentForum.Description = dt.Rows[i]["Introduce"].ToString();
            parentForum.DisableWatermark = 0;
            parentForum.Icon = "";
            parentForum.InheritedMod = 0;
            parentForum.Jammer = 0;
            // Old moderator lists are separated by "|" and the forum expects commas, so "a|b"
            // becomes "a,b".
            parentForum.Moderators = dt.Rows[i]["BoardAdmin"].ToString().Replace("|", ",");
            parentForum.ModNewPosts = 0;
            parentForum.Name = dt.Rows[i]["BoardName"].ToString();
            parentForum.ParentId = 0;
            parentForum.RecycleBin = 0;
            parentForum.RewriteName = string.Empty;
            parentForum.Rules = string.Empty;
            parentForum.SeoDescription = string.Empty;
            parentForum.SeoKeywords = string.Empty;
            parentForum.Status = 1;
            parentForum.TemplateId = 0;

            CreateForumResponse tf = new CreateForumResponse();
            tf = session.ForumCreate(parentForum);
            // Topics are imported before the sub-boards, using the new forum id returned by
            // ForumCreate. The old BoardID is used to find the source rows.
            CreateTopic(int.Parse(dt.Rows[i]["BoardID"].ToString()), tf.Fid);
            ExecSmall(int.Parse(dt.Rows[i]["BoardID"].ToString()), tf.Fid);
        }
        //开始切换进图片格式
        SwitchImage();
        Function.UserMsg(1, "<li>操作成功</li><li><a href='/common/94kkToObriLin.aspx'>返回转换页面</a></li>");
    }

    //插入子版块
    private void ExecSmall(int oldParentId, int newParentId)
    {
        // Loads the direct children of one old board and recreates each one under newParentId. It
        // then imports the child's topics and recurses into its own children, so the whole subtree
        // is copied depth-first.
        string sqlstring = "select * from [KK_Board] where ParentId=" + oldParentId + " order by rootid,orders";
        DataTable dt1 = AccHelper.ExecuteTable(CommandType.Text, sqlstring, connString);
        DiscuzSession session = DiscuzSessionHelper.GetSession();
        for (int j = 0; j < dt1.Rows.Count; j++)
        {
            // Same one-second pause per forum as in the top-level loop.
            System.Threading.Thread.Sleep(1000);
            Forum cf = new Forum();
            cf.AllowBbcode = 1;
            cf.AllowEditRules = 0;
            cf.AllowImgcode = 1;
            cf.AllowRss = 1;
            cf.AllowSmilies = 1;
            cf.AllowTag = 0;
            cf.AllowThumbnail = 0;
            cf.AutoClose = 0;
            cf.Description = dt1.Rows[j]["Introduce"].ToString();
            cf.DisableWatermark = 0;
            cf.Icon = "";
            cf.InheritedMod = 0;
            cf.Jammer = 0;
            cf.Moderators = dt1.Rows[j]["BoardAdmin"].ToString().Replace("|", ",");
            cf.ModNewPosts = 0;
            cf.Name = dt1.Rows[j]["BoardName"].ToString();
            cf.ParentId = newParentId;
            cf.RecycleBin = 0;
            cf.RewriteName = string.Empty;
            cf.Rules = string.Empty;
            cf.SeoDescription = string.Empty;
            cf.SeoKeywords = string.Empty;
            cf.Status = 1;
            cf.TemplateId = 0;
            CreateForumResponse cfForum = new CreateForumResponse();
            cfForum = session.ForumCreate(cf);
            CreateTopic(int.Parse(dt1.Rows[j]["BoardID"].ToString()), cfForum.Fid);
            ExecSmall(int.Parse(dt1.Rows[j]["BoardID"].ToString()), cfForum.Fid);
        }
    }


    /// <summary>
    /// 导版块的主帖子
    /// </summary>
    /// <param name="oldFid"></param>
    /// <param name="newFid"></param>
    private void CreateTopic(int oldFid, int newFid)
    {
        // Reads the undeleted top-level posts of the old board (ReplyTopicID 0) in bbsid order.
        // Each one becomes a new topic created through the API.
        string sqlstring = "select * from [KK_bbs1] where BoardId=" + oldFid + " and ReplyTopicID=0 and Isdel=0 order by bbsid";
        DataTable dt = AccHelper.ExecuteTable(CommandType.Text, sqlstring, connString);
        DiscuzSession session = DiscuzSessionHelper.GetSession();
        string subject = string.Empty;
        string message = string.Empty;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            try
            {
                // A poster name the forum cannot resolve falls back to user id 1.
                int uid = 1;
                try
                {
                    uid = session.GetUserID(dt.Rows[i]["Name"].ToString());
                }
                catch { }
                subject = dt.Rows[i]["caption"].ToString();
                message = dt.Rows[i]["Content"].ToString();
                // The topic is created through the API so the forum keeps its own topic
                // bookkeeping. The replies are then written by ReTopic straight into the database,
                // linked by the returned topic id.
                TopicCreateResponse topicId = session.CreateTopic(uid, subject, newFid, message, 0, string.Empty, 0);
                // Any exception here, including one thrown inside ReTopic, lands in the empty
                // catch. The rest of that topic's replies are skipped and the loop continues with
                // the next topic.
                ReTopic(oldFid, newFid, int.Parse(dt.Rows[i]["TopicID"].ToString()), topicId.Topicid);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// 导回复的帖子
    /// </summary>
    /// <param name="oldFid"></param>
    /// <param name="newFid"></param>
    /// <param name="oldTid"></param>
    /// <param name="newTid"></param>
    private void ReTopic(int oldFid, int newFid, int oldTid, int newTid)
    {
        // Loads the undeleted replies to one old topic, in bbsid order.
        string sqlstring = "select * from [KK_bbs1] where BoardId=" + oldFid + " and ReplyTopicID=" + oldTid + " and Isdel=0 order by bbsid";
        DataTable dt = AccHelper.ExecuteTable(CommandType.Text, sqlstring, connString);
        // The old hit and reply counts are copied onto the new topic row. If the old topic record
        // is missing, the counts are left as the API set them.
        sqlstring = "select hits,replynum from [KK_Topic] where topicid=" + oldTid + "";
        DataTable dtCount = AccHelper.ExecuteTable(CommandType.Text, sqlstring, connString);
        sqlstring = "update [dnt_topics] set views=@views,replies=@replies where tid=" + newTid + "";
        if (dtCount.Rows.Count > 0)
            OutSqlHelper.ExecuteNonQuery(CommandType.Text, sqlstring, sqlconn, new SqlParameter[] {
                new SqlParameter("@views", dtCount.Rows[0][0].ToString()),
                new SqlParameter("@replies", dtCount.Rows[0][1].ToString()) });
        DiscuzSession session = DiscuzSessionHelper.GetSession();
        string conbase = string.Empty;
        string nickName = "admin";
        int userId = 1;
        int newpid = 1;
        string sqlstrBase = string.Empty;
        for (int j = 0; j < dt.Rows.Count; j++)
        {
            // Each reply needs a post id. The next one is taken as the current maximum pid in
            // dnt_postid plus one, and a row is inserted to claim it. For example, a maximum of 57
            // gives newpid 58. If dnt_postid is empty, the maximum is null and int.Parse throws;
            // that error is not caught here and ends this topic's replies in CreateTopic's catch.
            sqlstrBase = "select max(pid) as c from [dnt_postid]";
            DataTable dt1 = OutSqlHelper.ExecuteTable(CommandType.Text, sqlstrBase, sqlconn);
            newpid = int.Parse(dt1.Rows[0][0].ToString()) + 1;
            sqlstrBase = "insert into [dnt_postid](postdatetime)values(@postdatetime)";
            OutSqlHelper.ExecuteNonQuery(CommandType.Text, sqlstrBase, sqlconn, new SqlParameter[] {
                new SqlParameter("@postdatetime", System.DateTime.Now) });
            try
            {
                // On a failed user lookup, both the id and the name are reset to the admin
                // fallback. This keeps a previous reply's poster from carrying over to this one.
                userId = session.GetUserID(dt.Rows[j]["Name"].ToString());
                nickName = dt.Rows[j]["Name"].ToString();
            }
            catch
            {
                userId = 1;
                nickName = "admin";
            }
            try
            {
                // Replies are written straight to dnt_posts1 at layer 1, with parentid equal to
                // their own pid. The post time is the time of import, not the original posting
                // time. A failed insert is ignored, but its claimed pid has already been used up.
                conbase = "insert into dnt_posts1 (pid,fid,tid,parentid,layer,poster,posterid,title,postdatetime,message,ip) values (" + newpid + "," + newFid + "," + newTid + "," + newpid + ",1,@poster," + userId + ",@title,@postdatetime,@message,@ip)";
                OutSqlHelper.ExecuteNonQuery(CommandType.Text, conbase, sqlconn, new SqlParameter[] {
                    new SqlParameter("@poster", nickName),
                    new SqlParameter("@title", dt.Rows[j]["caption"].ToString()),
                    new SqlParameter("@postdatetime", System.DateTime.Now),
                    new SqlParameter("@message", dt.Rows[j]["Content"].ToString()),
                    new SqlParameter("@ip", dt.Rows[j]["ip"].ToString()) });
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// 转换图片格式
    /// </summary>
    private void SwitchImage()
    {
        // Scans every post in dnt_posts1 and only rewrites those whose message still contains an
        // upload tag. Converted posts no longer match, so running this again only touches posts
        // that are still unconverted.
        string sqlstring = "select * from [dnt_posts1] order by pid asc";
        DataTable dt = OutSqlHelper.ExecuteTable(CommandType.Text, sqlstring, sqlconn);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            try
            {
                string sqlstrBase = string.Empty;
                sqlstrBase = dt.Rows[i]["message"].ToString();
                MatchCollection uploadMatch = Regex.Matches(sqlstrBase, @"\[UPLOAD=(.*?)\](.*?)\[/UPLOAD\]", RegexOptions.IgnoreCase);
                if (uploadMatch.Count > 0)
                {
                    // GetImage creates one attachment record per tag and returns the message with
                    // the tags replaced. The post is then saved with attachment set to 2.
                    sqlstrBase = GetImage(int.Parse(dt.Rows[i]["posterid"].ToString()), int.Parse(dt.Rows[i]["tid"].ToString()), int.Parse(dt.Rows[i]["pid"].ToString()), sqlstrBase);
                    string runsql = "update [dnt_posts1] set message=@message,attachment=2 where pid=" + int.Parse(dt.Rows[i]["pid"].ToString()) + "";
                    OutSqlHelper.ExecuteNonQuery(CommandType.Text, runsql, sqlconn, new SqlParameter[] {
                        new SqlParameter("@message", sqlstrBase) });
                }
            }
            catch { }
        }
        Function.UserMsg(1, "<li>操作成功</li><li><a href='/common/94kkToObriLin.aspx'>返回转换页面</a></li>");
    }
    /// <summary>
    /// Turns each upload tag into a dnt_attachments row and replaces the tag with an attachimg tag
    /// holding the new attachment id. The tag's attribute is a comma list whose fields 0, 1, 3 and
    /// 4 are used as the extension, the size in KB, the width and the height.
    /// </summary>
    private string GetImage(int uid, int tid, int pid, string content)
    {
        int aid = 0;
        string sqlstrBase = string.Empty;
        string filename = string.Empty;
        string attachment = string.Empty;
        string filetype = string.Empty;
        int filesize = 0;
        MatchCollection uploadMatch = Regex.Matches(content, @"\[UPLOAD=(.*?)\](.*?)\[/UPLOAD\]", RegexOptions.IgnoreCase);
        if (uploadMatch.Count > 0)
        {
            foreach (Match mc in uploadMatch)
            {
                attachment = mc.Groups[1].Value;
                // The stored file path is a fixed folder prefix plus the file name from the tag
                // body.
                filename = "2010\\09\\25\\1\\" + mc.Groups[2].Value;
                //处理文件类型及大小
                switch (attachment.Split(',')[0].ToLower())
                {
                    case "jpg":
                        filetype = "image/jpeg";
                        break;
                    case "gif":
                        filetype = "image/gif";
                        break;
                }
                // The size is given in KB and stored in bytes, rounded. For example,
                // "jpg,12.5,x,640,480" gives 12.5 × 1024 = 12800.
                filesize = int.Parse((decimal.Parse(attachment.Split(',')[1].ToString()) * 1024).ToString("0"));

                sqlstrBase = "INSERT INTO dnt_attachments(uid,tid,pid,postdatetime,readperm,filename,description,filetype,filesize,attachment,downloads,width,height,attachprice)values(" + uid + "," + tid + "," + pid + ",@postdatetime,'0',@filename,@description,@filetype,'" + filesize + "',@attachment,'0',@width,@height,'0')";
                // ExecuteReturnId supplies the new attachment id that the replacement tag points
                // to. An attribute with fewer than five fields throws here, and the whole post is
                // then skipped by SwitchImage.
                aid = OutSqlHelper.ExecuteReturnId(CommandType.Text, sqlstrBase, sqlconn, new SqlParameter[] {
                    new SqlParameter("@postdatetime", System.DateTime.Now),
                    new SqlParameter("@filename", filename),
                    new SqlParameter("@description", attachment.Split(',')[0]),
                    new SqlParameter("@filetype", filetype),
                    new SqlParameter("@attachment", mc.Groups[2].Value),
                    new SqlParameter("@width", attachment.Split(',')[3]),
                    new SqlParameter("@height", attachment.Split(',')[4]) });
                // Replace swaps every identical copy of this tag at once, so a repeated tag
                // becomes one attachment reference.
                content = content.Replace(mc.Value, "[attachimg]" + aid + "[/attachimg]");
            }
        }
        return content;
    }

    /// <summary>
    /// Runs only the upload-tag conversion, without importing boards again.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        SwitchImage();
    }

    /// <summary>
    /// Rewrites a fixed old file-view link prefix in every post to the local upload folder that the
    /// attachment paths use. Attachment is set to 2 on every post, whether or not the message
    /// changed.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        string sqlstring = "select * from [dnt_posts1] order by pid asc";
        DataTable dt = OutSqlHelper.ExecuteTable(CommandType.Text, sqlstring, sqlconn);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            try
            {
                string sqlstrBase = string.Empty;
                // Replace is a plain, case-sensitive substring swap, so links written in other
                // letter cases are left unchanged.
                sqlstrBase = dt.Rows[i]["message"].ToString().Replace("http://oldforum.example/ViewFile.asp?FileName=", "/upload/2010/09/25/1/");

                string runsql = "update [dnt_posts1] set message=@message,attachment=2 where pid=" + int.Parse(dt.Rows[i]["pid"].ToString()) + "";
                OutSqlHelper.ExecuteNonQuery(CommandType.Text, runsql, sqlconn, new SqlParameter[] {
                    new SqlParameter("@message", sqlstrBase) });
            }
            catch { }
        }
        Function.UserMsg(1, "<li>操作成功</li><li><a href='/common/94kkToObriLin.aspx'>返回转换页面</a></li>");
    }
}

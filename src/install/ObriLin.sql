CREATE TABLE [D_Site] ([SiteId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SiteName] nvarchar(200) NULL DEFAULT (N'ObriLin'), [SiteUrl] nvarchar(200) NULL DEFAULT (N'http://127.0.0.1:8080/'), [Domain] nvarchar(200) NULL DEFAULT (N'http://127.0.0.1:8080'), [LogoURL] nvarchar(200) NULL DEFAULT (N'/images/logo.gif'), [BannerURL] nvarchar(200) NULL DEFAULT (N''), [CopyRight] ntext NULL, [HomeTemplate] nvarchar(200) NULL DEFAULT (N'default.html'), [MobileHomeTemplate] nvarchar(200) NULL DEFAULT (N'mobile/default.html'), [WeiXinTemplate] nvarchar(200) NULL DEFAULT (N'weixin/default.html'), [HomePostfix] nvarchar(200) NULL DEFAULT (N'html'), [FilePostfix] nvarchar(200) NULL DEFAULT (N'html|htm|shtml|aspx'), [HomeKeyWords] nvarchar(200) NULL DEFAULT (N''), [HomeDescription] ntext NULL, [ColumnDir] nvarchar(200) NULL DEFAULT (N'/'), [Editor] nvarchar(200) NULL DEFAULT (N'CKEditor'), [ImageDomain] nvarchar(200) NULL DEFAULT (N''), [UpLoadPic] nvarchar(200) NULL DEFAULT (N'.jpg|.jpeg|.gif|.png|.bmp'), [UpLoadVideo] nvarchar(200) NULL DEFAULT (N'.flv|.mp4|.swf|.avi|.wmv'), [UpLoadAudio] nvarchar(200) NULL DEFAULT (N'.mp3|.wav|.wma|.mid'), [UpLoadSoft] nvarchar(200) NULL DEFAULT (N'.rar|.zip|.7z|.exe'), [UpLoadOther] nvarchar(200) NULL DEFAULT (N'.doc|.docx|.xls|.xlsx|.ppt|.pdf|.txt'), [SingleInfoTitle] ntext NULL, [EmailServerAddress] nvarchar(200) NULL DEFAULT (N'127.0.0.1'), [EmailServerUserName] nvarchar(200) NULL DEFAULT (N''), [EmailServerUserPass] nvarchar(200) NULL DEFAULT (N''), [EmailSubject] nvarchar(200) NULL DEFAULT (N''), [EmailTemplate] ntext NULL, [WaterMarkStr] nvarchar(200) NULL DEFAULT (N'ObriLin'), [WaterMarkFontName] nvarchar(200) NULL DEFAULT (N'DejaVu Sans'), [WaterMarkFontColor] nvarchar(200) NULL DEFAULT (N'#FFFFFF'), [WaterMarkPath] nvarchar(200) NULL DEFAULT (N'images/watermark.png'), [AdminFolder] nvarchar(200) NULL DEFAULT (N'admin'), [UploadFolder] nvarchar(200) NULL DEFAULT (N'upload'), [UploadFolderToPath] nvarchar(200) NULL DEFAULT (N''), [UploadFolderToDomain] nvarchar(200) NULL DEFAULT (N''), [HtmlFolderToPath] nvarchar(200) NULL DEFAULT (N''), [TemplateFolder] nvarchar(200) NULL DEFAULT (N'template'), [HtmlFolder] nvarchar(200) NULL DEFAULT (N'html'), [TagFolder] nvarchar(200) NULL DEFAULT (N'tag'), [SpecialFolder] nvarchar(200) NULL DEFAULT (N'special'), [VerCode] nvarchar(200) NULL DEFAULT (N'23456789ABCDEFGHJKMNPQRSTUVWXYZ'), [PageClick] nvarchar(200) NULL DEFAULT (N'True|True|True|True'), [PageMeta] nvarchar(200) NULL DEFAULT (N'True|True|True|True|True'), [PageCommonJs] nvarchar(200) NULL DEFAULT (N'True|True|True|True|True|True'), [PageXmlhttpJs] nvarchar(200) NULL DEFAULT (N'True|True|True|True|True|True'), [BbsType] nvarchar(200) NULL DEFAULT (N'discuz'), [HttpModuleExt] nvarchar(200) NULL DEFAULT (N'aspx'), [QQLoginAppId] nvarchar(200) NULL DEFAULT (N''), [QQLoginKey] nvarchar(200) NULL DEFAULT (N''), [SinaLoginAppKey] nvarchar(200) NULL DEFAULT (N''), [SinaLoginAppSercet] nvarchar(200) NULL DEFAULT (N''), [TaoBaoLoginAppKey] nvarchar(200) NULL DEFAULT (N''), [TaoBaoLoginAppSecret] nvarchar(200) NULL DEFAULT (N''), [RenRenLoginAppKey] nvarchar(200) NULL DEFAULT (N''), [RenRenLoginAppSecret] nvarchar(200) NULL DEFAULT (N''), [DouBanLoginAppKey] nvarchar(200) NULL DEFAULT (N''), [DouBanLoginAppSecret] nvarchar(200) NULL DEFAULT (N''), [TQQLoginAppKey] nvarchar(200) NULL DEFAULT (N''), [TQQLoginAppSecret] nvarchar(200) NULL DEFAULT (N''), [CreatePath] int NOT NULL DEFAULT (0), [EmailServerPort] int NOT NULL DEFAULT (2525), [WaterMarkType] int NOT NULL DEFAULT (0), [WaterMarkFontSize] int NOT NULL DEFAULT (14), [WaterMarkLight] int NOT NULL DEFAULT (60), [WaterMarkPos] int NOT NULL DEFAULT (4), [InfoCreateNum] int NOT NULL DEFAULT (100), [SearchTime] int NOT NULL DEFAULT (5), [PageSize] int NOT NULL DEFAULT (20), [AdminIpLimit] int NOT NULL DEFAULT (0), [VerCodeLength] int NOT NULL DEFAULT (4), [VerCodeFontSize] int NOT NULL DEFAULT (18), [BbsRegDefaultModle] int NOT NULL DEFAULT (1), [ExpandTable] int NOT NULL DEFAULT (10), [ServerThread] int NOT NULL DEFAULT (0), [QQLoginUserModel] int NOT NULL DEFAULT (1), [SinaLoginUserModel] int NOT NULL DEFAULT (1), [TaoBaoLoginUserModel] int NOT NULL DEFAULT (1), [RenRenLoginUserModel] int NOT NULL DEFAULT (1), [DouBanLoginUserModel] int NOT NULL DEFAULT (1), [TQQLoginUserModel] int NOT NULL DEFAULT (1), [ImagePath] int NOT NULL DEFAULT (0), [ShopAreaId] int NOT NULL DEFAULT (1), [IsOpenCertCode] bit NOT NULL DEFAULT (0), [IsOpenMobile] bit NOT NULL DEFAULT (0), [IsHtml] bit NOT NULL DEFAULT (1), [WaterMarkIsBold] bit NOT NULL DEFAULT (0), [SaveEmailAddress] bit NOT NULL DEFAULT (0), [IsURLRewriting] bit NOT NULL DEFAULT (0), [UploadAutoName] bit NOT NULL DEFAULT (1), [DelInfoImage] bit NOT NULL DEFAULT (1), [DelInfoHtml] bit NOT NULL DEFAULT (1), [IsBbsLogin] bit NOT NULL DEFAULT (0), [EditorWaterMark] bit NOT NULL DEFAULT (0), [IsOpenWeiXin] bit NOT NULL DEFAULT (0), [HttpModule] bit NOT NULL DEFAULT (0), [HttpModulePageLog] bit NOT NULL DEFAULT (0))
GO
INSERT INTO [D_Site] ([SiteName],[SiteUrl],[IsOpenCertCode]) VALUES (N'ObriLin',N'http://127.0.0.1:8080/',0)
GO
CREATE TABLE [D_PowerGroup] ([PowerId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [GroupName] nvarchar(50) NULL, [GroupDesc] nvarchar(500) NULL, [PowerGroupStr] ntext NULL, [InfoStr] ntext NULL, [FormStr] ntext NULL, [ShopPower] ntext NULL, [OaPower] ntext NULL, [ExamPower] ntext NULL, [IframeId] int NOT NULL DEFAULT (1), [FengGe] int NOT NULL DEFAULT (1), [IsSystem] bit NOT NULL DEFAULT (0), [AdminId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_PowerGroup] ([GroupName],[GroupDesc],[PowerGroupStr],[IframeId],[FengGe],[IsSystem],[AdminId],[AddTime],[UpdateTime]) VALUES (N'超级管理员',N'拥有全部权限',N'',1,1,1,0,GETDATE(),GETDATE())
GO
CREATE TABLE [D_Admin] ([AdminId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserName] nvarchar(50) NULL, [PassWord] nvarchar(50) NULL, [TrueName] nvarchar(50) NULL, [GroupId] int NOT NULL DEFAULT (0), [PowerId] int NOT NULL DEFAULT (0), [IsCustomPower] bit NOT NULL DEFAULT (0), [IsLock] bit NOT NULL DEFAULT (0), [LoginNum] int NOT NULL DEFAULT (0), [LastLoginTime] datetime NULL, [LastLoginIp] nvarchar(50) NULL, [AddTime] datetime NULL, [GroupName] nvarchar(50) NULL DEFAULT (N'超级管理员'), [Email] nvarchar(100) NULL, [AddGroup] int NOT NULL DEFAULT (0), [IsMyData] int NOT NULL DEFAULT (0), [ParentId] int NOT NULL DEFAULT (0), [Portrait] nvarchar(200) NULL, [Session] nvarchar(100) NULL, [Department] nvarchar(50) NULL, [DepartmentId] int NOT NULL DEFAULT (0), [Post] nvarchar(50) NULL, [PostId] int NOT NULL DEFAULT (0), [Sex] nvarchar(10) NULL, [Number] nvarchar(50) NULL, [WorkTel] nvarchar(50) NULL, [Fax] nvarchar(50) NULL, [Birthday] datetime NULL, [Mobile] nvarchar(50) NULL, [Address] nvarchar(200) NULL, [Zipcode] nvarchar(20) NULL, [Education] nvarchar(20) NULL, [Positional] nvarchar(50) NULL, [IsPost] int NOT NULL DEFAULT (0), [IsLogin] bit NOT NULL DEFAULT (1))
GO
CREATE TABLE [D_UserModel] ([ModelId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ModelName] nvarchar(50) NULL, [TableName] nvarchar(50) NULL, [ModelDesc] nvarchar(500) NULL, [IsValidate] bit NOT NULL DEFAULT (0), [Template] nvarchar(200) NULL, [AdminTemplate] nvarchar(200) NULL, [IsHtml] bit NOT NULL DEFAULT (0), [IsReg] bit NOT NULL DEFAULT (1), [Html] ntext NULL, [UserHtml] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_InfoModel] ([ModelId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ModelName] nvarchar(255) NULL, [ModelEnName] nvarchar(255) NULL, [TableName] nvarchar(255) NULL, [ModelUnit] nvarchar(255) NULL, [ModelDesc] nvarchar(255) NULL, [ModelType] int NOT NULL DEFAULT (1), [UploadPath] nvarchar(255) NULL, [UploadSize] int NOT NULL DEFAULT (1024), [OrderId] int NOT NULL DEFAULT (0), [Charge] ntext NULL, [KeyWords] nvarchar(255) NULL, [Click] int NOT NULL DEFAULT (0), [ColId] int NOT NULL DEFAULT (0), [HomeTemplate] nvarchar(255) NULL, [ColumnTemplate] nvarchar(255) NULL, [InfoTemplate] nvarchar(255) NULL, [CommentTemplate] nvarchar(255) NULL, [MovieTemplate] nvarchar(255) NULL, [MobileHomeTemplate] nvarchar(255) NULL, [MobileColumnTemplate] nvarchar(255) NULL, [MobileInfoTemplate] nvarchar(255) NULL, [WeiXinHomeTemplate] nvarchar(255) NULL, [WeiXinColumnTemplate] nvarchar(255) NULL, [WeiXinInfoTemplate] nvarchar(255) NULL, [IsCreate] bit NOT NULL DEFAULT (0), [IsCreateHtml] bit NOT NULL DEFAULT (0), [InfoSaveDir] int NOT NULL DEFAULT (0), [FileUsingType] int NOT NULL DEFAULT (0), [ModelExpandName] nvarchar(50) NULL, [InfoExpandName] nvarchar(50) NULL, [InfoPager] nvarchar(255) NULL, [InsertNum] ntext NULL, [Manuscript] ntext NULL, [BackManuscript] ntext NULL, [AcceptManuscript] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_AdminLog] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [AdminId] int NOT NULL DEFAULT (0), [UserName] nvarchar(50) NULL, [LogType] nvarchar(20) NULL, [Content] nvarchar(500) NULL, [Ip] nvarchar(50) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_AdminIpLimit] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ClassId] int NOT NULL DEFAULT (1), [Ip] nvarchar(100) NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_UserLog] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(50) NULL, [LogType] nvarchar(20) NULL, [Content] nvarchar(500) NULL, [Integral] int NOT NULL DEFAULT (0), [Ip] nvarchar(50) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_Form] ([FormId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [FormName] nvarchar(50) NULL, [TableName] nvarchar(50) NULL, [AdminHtml] ntext NULL, [UserHtml] ntext NULL, [HtmlHtml] ntext NULL, [IsAutoAdminHtml] bit NOT NULL DEFAULT (1), [IsAutoUserHtml] bit NOT NULL DEFAULT (1), [IsAutoHtmlHtml] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL)
GO
CREATE TABLE [D_Iframe] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [ParentId] int NOT NULL DEFAULT (0), [OrderId] int NOT NULL DEFAULT (0), [Images] nvarchar(200) NULL, [IsDefault] bit NOT NULL DEFAULT (0), [IsLink] bit NOT NULL DEFAULT (0), [Url] nvarchar(200) NULL, [Url2] nvarchar(200) NULL, [UrlId] int NOT NULL DEFAULT (0), [LinkText] nvarchar(50) NULL, [UrlId2] int NOT NULL DEFAULT (0), [Name2] nvarchar(50) NULL, [LinkText2] nvarchar(50) NULL, [IsLink2] bit NOT NULL DEFAULT (0), [ShowType] int NOT NULL DEFAULT (0), [Aspxcs] int NOT NULL DEFAULT (0), [Template] ntext NULL, [Fa] nvarchar(50) NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (1,N'默认方案',0,1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (4,N'系统设置',1,1,N'fa-cog')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (5,N'内容管理',1,2,N'fa-file-text')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (6,N'模型管理',1,3,N'fa-cubes')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (7,N'模板管理',1,4,N'fa-code')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (8,N'会员管理',1,5,N'fa-users')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (9,N'生成发布',1,6,N'fa-refresh')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (10,N'商城管理',1,7,N'fa-shopping-cart')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Fa]) VALUES (11,N'扩展功能',1,8,N'fa-puzzle-piece')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (2,N'管理员',4,1,1,N'fa-user')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (3,N'系统安全',4,2,1,N'fa-lock')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (12,N'管理员列表',2,1,N'images/user.gif',1,N'user/AdminList.aspx',2,N'管理员列表',N'添加',N'user/SetAdmin.aspx',3,N'添加管理员',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (13,N'管理员组',2,2,N'images/user_green.gif',1,N'user/PowerGroupList.aspx',4,N'管理员组',N'添加',N'user/PowerGroup.aspx',5,N'添加管理员组',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (14,N'修改密码',2,3,N'images/key.gif',1,N'user/UpdateAdminPass.aspx',6,N'修改密码',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (15,N'管理员日志',2,4,N'images/Report.gif',1,N'user/AdminLogList.aspx',7,N'管理员日志',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (16,N'会员日志',2,5,N'images/Report.gif',1,N'user/LogList.aspx',8,N'会员日志',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (17,N'后台IP限制',3,1,N'images/world.gif',1,N'other/AdminIpLimitList.aspx',9,N'后台IP限制',N'添加',N'other/SetAdminIpLimit.aspx',10,N'添加IP限制',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (18,N'后台布局方案',3,2,N'images/layout_content.gif',1,N'iframe/ProgramList.aspx',11,N'后台布局方案',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (19,N'清除缓存',3,3,N'images/database_refresh.gif',0,N'iframe/clearcache.aspx',12,N'清除缓存',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
CREATE TABLE [D_IframeUrl] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [Url] nvarchar(200) NULL)
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (2,N'管理员列表',N'user/AdminList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (3,N'添加管理员',N'user/SetAdmin.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (4,N'管理员组',N'user/PowerGroupList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (5,N'添加管理员组',N'user/PowerGroup.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (6,N'修改密码',N'user/UpdateAdminPass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (7,N'管理员日志',N'user/AdminLogList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (8,N'会员日志',N'user/LogList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (9,N'后台IP限制',N'other/AdminIpLimitList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (10,N'添加IP限制',N'other/SetAdminIpLimit.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (11,N'后台布局方案',N'iframe/ProgramList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (12,N'清除缓存',N'iframe/clearcache.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_Special] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ParentId] int NOT NULL DEFAULT (0), [CnName] nvarchar(100) NULL, [EnName] nvarchar(100) NULL, [Image] nvarchar(255) NULL, [Tips] nvarchar(255) NULL, [Memo] ntext NULL, [Keywords] ntext NULL, [Description] ntext NULL, [ExpandName] nvarchar(50) NULL, [SaveDir] int NOT NULL DEFAULT (0), [Template] nvarchar(255) NULL, [CreatePage] bit NOT NULL DEFAULT (1), [ExpandField1] int NOT NULL DEFAULT (0), [ExpandField2] int NOT NULL DEFAULT (0), [ExpandField3] ntext NULL, [ExpandField4] ntext NULL, [ExpandField5] ntext NULL, [OrderId] int NOT NULL DEFAULT (0), [Click] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Column] ([ColId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ParentId] int NOT NULL DEFAULT (0), [ModelId] int NOT NULL DEFAULT (0), [CnName] nvarchar(100) NULL, [EnName] nvarchar(100) NULL, [Image] nvarchar(255) NULL, [IsOut] bit NOT NULL DEFAULT (1), [OutURL] nvarchar(255) NULL, [KeyWords] nvarchar(255) NULL, [Description] ntext NULL, [OrderId] int NOT NULL DEFAULT (0), [Click] int NOT NULL DEFAULT (0), [IsColumnTemplate] bit NOT NULL DEFAULT (1), [ColumnTemplate] nvarchar(255) NULL, [InfoTemplate] nvarchar(255) NULL, [MobileColumnTemplate] nvarchar(255) NULL, [MobileInfoTemplate] nvarchar(255) NULL, [WeiXinColumnTemplate] nvarchar(255) NULL, [WeiXinInfoTemplate] nvarchar(255) NULL, [IsCreate] bit NOT NULL DEFAULT (0), [IsCreateInfo] bit NOT NULL DEFAULT (0), [ColumnSaveDir] int NOT NULL DEFAULT (0), [ColumnExpandName] nvarchar(50) NULL, [InfoSaveDir] int NOT NULL DEFAULT (0), [InfoExpandName] nvarchar(50) NULL, [IsAddData] bit NOT NULL DEFAULT (0), [Charge] ntext NULL, [UserAddData] ntext NULL, [AdminAddData] ntext NULL, [ExpandField1] int NOT NULL DEFAULT (0), [ExpandField2] int NOT NULL DEFAULT (0), [ExpandField3] ntext NULL, [ExpandField4] ntext NULL, [ExpandField5] ntext NULL, [ExpandField6] ntext NULL, [ExpandField7] ntext NULL, [ExpandField8] ntext NULL, [ExpandField9] ntext NULL, [ExpandField10] ntext NULL, [IsExpandHtml] bit NOT NULL DEFAULT (0), [IsParentExpand] bit NOT NULL DEFAULT (0), [InsertWebId] nvarchar(255) NULL, [ExpandField] ntext NULL, [AdminExpandHtml] ntext NULL, [UserExpandHtml] ntext NULL, [IsDel] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_ExpandField] ([FieldId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ColId] int NOT NULL DEFAULT (0), [Alias] nvarchar(50) NULL, [Description] nvarchar(500) NULL, [IsNotNull] bit NOT NULL DEFAULT (0), [RegexId] int NOT NULL DEFAULT (0), [FieldData] nvarchar(20) NULL, [Content] ntext NULL, [AddDate] datetime NULL)
GO
CREATE TABLE [D_Regex] ([RegexId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [Value] nvarchar(500) NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_Regex] ([Name],[Value],[AddTime],[UpdateTime]) VALUES (N'数字',N'^[0-9]+$',GETDATE(),GETDATE())
INSERT INTO [D_Regex] ([Name],[Value],[AddTime],[UpdateTime]) VALUES (N'邮箱',N'^[\w.+-]+@[\w-]+(\.[\w-]+)+$',GETDATE(),GETDATE())
INSERT INTO [D_Regex] ([Name],[Value],[AddTime],[UpdateTime]) VALUES (N'手机号码',N'^1[3-9][0-9]{9}$',GETDATE(),GETDATE())
INSERT INTO [D_Regex] ([Name],[Value],[AddTime],[UpdateTime]) VALUES (N'网址',N'^https?://[^\s]+$',GETDATE(),GETDATE())
GO

CREATE TABLE [D_SiteUser] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [IsUserOnline] bit NOT NULL DEFAULT (1), [IsReg] bit NOT NULL DEFAULT (1), [IsEmailVer] bit NOT NULL DEFAULT (0), [IsEmailOne] bit NOT NULL DEFAULT (1), [IsRegVer] bit NOT NULL DEFAULT (1), [IsLoginVer] bit NOT NULL DEFAULT (1), [IsQuestion] bit NOT NULL DEFAULT (0), [IsRegEmail] bit NOT NULL DEFAULT (0), [IsInvite] bit NOT NULL DEFAULT (0), [IsCommentVer] bit NOT NULL DEFAULT (0), [IsAnonymityComment] bit NOT NULL DEFAULT (1), [IsAuditingComment] bit NOT NULL DEFAULT (0), [IsExpandInfo] bit NOT NULL DEFAULT (0), [OpenLink] bit NOT NULL DEFAULT (0), [IsURLRewriting] bit NOT NULL DEFAULT (0), [SpaceDomain] bit NOT NULL DEFAULT (0), [LoginErrorNum] int NOT NULL DEFAULT (5), [EnjoinTime] int NOT NULL DEFAULT (30), [LoginAddIntegral] int NOT NULL DEFAULT (1), [DayLoginNum] int NOT NULL DEFAULT (1), [UserNameStartLength] int NOT NULL DEFAULT (3), [UserNameEndLength] int NOT NULL DEFAULT (20), [LoginAddPoint] int NOT NULL DEFAULT (0), [RegLogin] int NOT NULL DEFAULT (1), [CommonIntegral] int NOT NULL DEFAULT (0), [CommonPoint] int NOT NULL DEFAULT (0), [PassWordModel] int NOT NULL DEFAULT (0), [Question] ntext NULL, [EditorType] nvarchar(255) NULL DEFAULT (N'CKEditor'), [EmailVerContent] ntext NULL, [EmailBackPassContent] ntext NULL, [UserNameDisabled] ntext NULL, [PointName] nvarchar(255) NULL DEFAULT (N'点券'), [PointUnit] nvarchar(255) NULL DEFAULT (N'个'), [MoneyPoint] nvarchar(255) NULL DEFAULT (N'1$1'), [MoneyExpire] nvarchar(255) NULL DEFAULT (N'1$1'), [IntegralPoint] nvarchar(255) NULL DEFAULT (N'1$1'), [IntegralExpire] nvarchar(255) NULL DEFAULT (N'1$1'), [SpaceTemplateFolder] nvarchar(255) NULL DEFAULT (N'userspace'), [SpaceFileFolder] nvarchar(255) NULL DEFAULT (N'userspace'), [CommentTitle] ntext NULL, [DomainDisabled] ntext NULL)
GO
INSERT INTO [D_SiteUser] ([Question],[EmailVerContent],[EmailBackPassContent],[UserNameDisabled],[CommentTitle],[DomainDisabled]) VALUES (N'你的出生地是哪里？,你最喜欢的颜色是什么？',N'',N'',N'admin,system',N'',N'www,admin')
GO
CREATE TABLE [D_Dictionary] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ParentId] int NOT NULL DEFAULT (0), [Text] nvarchar(255) NULL, [Value] nvarchar(255) NULL, [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Dictionary] ON
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (1,0,N'地区',N'',1,GETDATE(),GETDATE())
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (2,1,N'北京',N'',1,GETDATE(),GETDATE())
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (3,1,N'广东',N'',2,GETDATE(),GETDATE())
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (4,2,N'北京市',N'',1,GETDATE(),GETDATE())
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (5,3,N'广州',N'',1,GETDATE(),GETDATE())
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (6,3,N'深圳',N'',2,GETDATE(),GETDATE())
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (7,5,N'天河区',N'',1,GETDATE(),GETDATE())
SET IDENTITY_INSERT [D_Dictionary] OFF
GO
CREATE TABLE [D_TemplateProgram] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [FolderName] nvarchar(255) NULL, [Image] nvarchar(255) NULL, [Content] ntext NULL, [IsUse] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_TemplateProgram] ([Name],[FolderName],[Image],[Content],[IsUse],[AddTime],[UpdateTime]) VALUES (N'默认方案',N'default',N'',N'',1,GETDATE(),GETDATE())
GO
CREATE TABLE [D_Style] ([StyleId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [TableName] nvarchar(255) NULL, [ClassId] int NOT NULL DEFAULT (0), [UseType] int NOT NULL DEFAULT (0), [Html] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Field] ([FieldId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [TableName] nvarchar(255) NULL, [Name] nvarchar(255) NULL, [Alias] nvarchar(255) NULL, [Description] nvarchar(255) NULL, [FieldData] nvarchar(255) NULL, [DataType] nvarchar(255) NULL, [Content] ntext NULL, [IsNotNull] bit NOT NULL DEFAULT (0), [RegexId] int NOT NULL DEFAULT (0), [IsList] bit NOT NULL DEFAULT (0), [IsListSearch] bit NOT NULL DEFAULT (0), [IsOrder] bit NOT NULL DEFAULT (0), [IsUserInsert] bit NOT NULL DEFAULT (1), [IsUserList] bit NOT NULL DEFAULT (0), [IsExcel] bit NOT NULL DEFAULT (0), [IsFilterWord] bit NOT NULL DEFAULT (0), [IsInsideLink] bit NOT NULL DEFAULT (0), [FieldImage] int NOT NULL DEFAULT (0), [OrderId] int NOT NULL DEFAULT (0), [AddDate] datetime NULL)
GO
CREATE TABLE [D_SiteShop] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [IsGuestBuy] bit NOT NULL DEFAULT (1), [BuyOperation] int NOT NULL DEFAULT (1), [TaxRateType] int NOT NULL DEFAULT (0), [TaxRate] int NOT NULL DEFAULT (0), [CartSaveDate] int NOT NULL DEFAULT (7), [OrderPrefixNum] nvarchar(255) NULL DEFAULT (N'DD'), [OnlinePayPrefixNum] nvarchar(255) NULL DEFAULT (N'ZF'), [IsPicture] bit NOT NULL DEFAULT (1), [PictureWidth] int NOT NULL DEFAULT (80), [PictureHeight] int NOT NULL DEFAULT (80), [Country] int NOT NULL DEFAULT (1), [Province] int NOT NULL DEFAULT (0), [City] int NOT NULL DEFAULT (0), [Area] int NOT NULL DEFAULT (0), [IsWeight] bit NOT NULL DEFAULT (0), [CartTemplate] nvarchar(255) NULL DEFAULT (N'shop/cart.html'), [CheckOutTemplate] nvarchar(255) NULL DEFAULT (N'shop/checkout.html'), [JieSuan] int NOT NULL DEFAULT (1), [SuccessTemplate] nvarchar(255) NULL DEFAULT (N'shop/success.html'), [BuyAddNumber] int NOT NULL DEFAULT (1), [Iskucun] int NOT NULL DEFAULT (0), [WuLiuKey] nvarchar(255) NULL)
GO
INSERT INTO [D_SiteShop] ([WuLiuKey]) VALUES (N'')
GO
CREATE TABLE [D_SiteTitle] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ReadInfoNoUserGroup] ntext NULL, [DownFileNoUserGroup] ntext NULL, [ReadInfoNoLogin] ntext NULL, [DownFileNoLogin] ntext NULL, [ExpireReadInfoNum] ntext NULL, [ExpireDownFileNum] ntext NULL, [ExpireDayReadInfoNum] ntext NULL, [ExpireDayDownFileNum] ntext NULL, [ReadInfoNoExpire] ntext NULL, [DownFileNoExpire] ntext NULL, [ReadInfoNoPoint] ntext NULL, [DownFileNoPoint] ntext NULL, [Page] ntext NULL, [ReadMyselfinfo] ntext NULL, [DownMyselfFile] ntext NULL)
GO
INSERT INTO [D_SiteTitle] ([ReadInfoNoUserGroup],[DownFileNoUserGroup],[ReadInfoNoLogin],[DownFileNoLogin],[ExpireReadInfoNum],[ExpireDownFileNum],[ExpireDayReadInfoNum],[ExpireDayDownFileNum],[ReadInfoNoExpire],[DownFileNoExpire],[ReadInfoNoPoint],[DownFileNoPoint],[Page],[ReadMyselfinfo],[DownMyselfFile]) VALUES (N'您所在的会员组没有阅读本信息的权限',N'您所在的会员组没有下载本文件的权限',N'请先登录再阅读本信息',N'请先登录再下载本文件',N'您今天阅读的信息已达上限',N'您今天下载的文件已达上限',N'您的阅读天数已到期',N'您的下载天数已到期',N'您的会员已过期，不能阅读本信息',N'您的会员已过期，不能下载本文件',N'您的点券不足，不能阅读本信息',N'您的点券不足，不能下载本文件',N'user/Msg.aspx',N'这是您自己发布的信息',N'这是您自己上传的文件')
GO
CREATE TABLE [D_Domain] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Domain] nvarchar(255) NULL, [OtherDomain] ntext NULL, [ClassName] nvarchar(255) NULL, [ClassId] int NOT NULL DEFAULT (0), [SitePath] nvarchar(255) NULL, [KeyWords] nvarchar(255) NULL, [Description] ntext NULL, [Folder] nvarchar(255) NULL, [Leixing] nvarchar(255) NULL, [Port] nvarchar(255) NULL, [Datasource] nvarchar(255) NULL, [DataName] nvarchar(255) NULL, [DataUsername] nvarchar(255) NULL, [DataPassword] nvarchar(255) NULL, [IsData] bit NOT NULL DEFAULT (0), [IsUser] bit NOT NULL DEFAULT (0), [Databasepath] nvarchar(255) NULL, [Letter] nvarchar(255) NULL, [Province] nvarchar(255) NULL, [ProvinceId] int NOT NULL DEFAULT (0), [City] nvarchar(255) NULL, [CityId] int NOT NULL DEFAULT (0), [Area] nvarchar(255) NULL, [AreaId] int NOT NULL DEFAULT (0), [Files] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Sitemap] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [TableName] nvarchar(255) NULL, [InfoNum] int NOT NULL DEFAULT (100), [Type] nvarchar(255) NULL DEFAULT (N'google'), [XML] ntext NULL, [FileName] nvarchar(255) NULL, [Path] nvarchar(255) NULL, [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_SiteLucene] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [IndexPath] nvarchar(255) NULL DEFAULT (N'App_Data/lucene'), [FilePath] nvarchar(255) NULL DEFAULT (N'search'), [FileName] nvarchar(255) NULL DEFAULT (N'search.aspx'), [Template] nvarchar(255) NULL DEFAULT (N'search.html'), [CssName] nvarchar(255) NULL, [PagerId] int NOT NULL DEFAULT (0), [ItemHtml] ntext NULL, [IsAspxcs] int NOT NULL DEFAULT (0), [PageSize] int NOT NULL DEFAULT (20), [InfoModel] ntext NULL)
GO
INSERT INTO [D_SiteLucene] ([CssName],[ItemHtml],[InfoModel]) VALUES (N'',N'<li><a href="{Url}">{Title}</a><p>{Content}</p></li>',N'')
GO
CREATE TABLE [D_Pager] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [FirstPage] nvarchar(255) NULL, [PrevPage] nvarchar(255) NULL, [PageNum] nvarchar(255) NULL, [NextPage] nvarchar(255) NULL, [LastPage] nvarchar(255) NULL, [TatalPage] nvarchar(255) NULL, [TatalCount] nvarchar(255) NULL, [PageSize] nvarchar(255) NULL, [Html] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_Pager] ([Name],[FirstPage],[PrevPage],[PageNum],[NextPage],[LastPage],[TatalPage],[TatalCount],[PageSize],[Html],[AddTime],[UpdateTime]) VALUES (N'默认分页',N'☂',N'☂',N'☂',N'☂',N'☂',N'',N'',N'',N'',GETDATE(),GETDATE())
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (100,N'网站设置',4,3,1,N'fa-globe')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (101,N'网站参数',100,1,N'images/page.gif',1,N'site/siteinfo.aspx',100,N'网站参数',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (102,N'会员参数',100,2,N'images/page.gif',1,N'site/SiteUser.aspx',101,N'会员参数',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (103,N'商店参数',100,3,N'images/page.gif',1,N'site/siteshop.aspx',102,N'商店参数',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (104,N'提示内容',100,4,N'images/page.gif',1,N'site/siteTitle.aspx',103,N'提示内容',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (105,N'全文检索',100,5,N'images/page.gif',1,N'site/sitelucene.aspx',104,N'全文检索',N'创建索引',N'site/createluceneindex.aspx',105,N'创建索引',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (106,N'站点导出',100,6,N'images/page.gif',1,N'site/ExportSite.aspx',106,N'站点导出',N'导入',N'site/InSite.aspx',107,N'导入',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (107,N'后台首页',100,7,N'images/page.gif',1,N'site/createdefault.aspx',108,N'后台首页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (108,N'子站点',100,8,N'images/page.gif',1,N'siteweb/sitelist.aspx',109,N'子站点',N'添加',N'siteweb/setsite.aspx',110,N'添加',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (109,N'Sitemap',100,9,N'images/page.gif',1,N'sitemap/SitemapList.aspx',111,N'Sitemap',N'添加',N'sitemap/SetSitemap.aspx',112,N'添加',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (100,N'网站参数',N'site/siteinfo.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (101,N'会员参数',N'site/SiteUser.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (102,N'商店参数',N'site/siteshop.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (103,N'提示内容',N'site/siteTitle.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (104,N'全文检索',N'site/sitelucene.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (105,N'创建索引',N'site/createluceneindex.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (106,N'站点导出',N'site/ExportSite.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (107,N'导入',N'site/InSite.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (108,N'后台首页',N'site/createdefault.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (109,N'子站点',N'siteweb/sitelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (110,N'添加',N'siteweb/setsite.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (111,N'Sitemap',N'sitemap/SitemapList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (112,N'添加',N'sitemap/SetSitemap.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_Label] ([LabelId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Html] ntext NULL, [ClassId] int NOT NULL DEFAULT (0), [TypeId] int NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_VSLabel] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ClassId] int NOT NULL DEFAULT (0), [LinkType] int NOT NULL DEFAULT (1), [OutUrl] nvarchar(255) NULL, [IsHtml] bit NOT NULL DEFAULT (0), [Content] ntext NULL, [DataSourceId] int NOT NULL DEFAULT (0), [Control] nvarchar(50) NULL, [ControlId] nvarchar(255) NULL, [IsDefault] bit NOT NULL DEFAULT (1), [IsPage] bit NOT NULL DEFAULT (0), [PageSize] int NOT NULL DEFAULT (10), [HeaderHtml] ntext NULL, [ItemHtml] ntext NULL, [TextField] nvarchar(255) NULL, [ValueField] nvarchar(255) NULL, [Template] nvarchar(255) NULL, [IsGarvanex] bit NOT NULL DEFAULT (0), [GarvanexHtml] ntext NULL, [Value] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (300,N'模板管理',7,1,1,N'fa-code')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (301,N'模板方案',300,1,N'images/layout.gif',1,N'template/ProgramList.aspx',300,N'模板方案',N'添加',N'template/SetProgram.aspx',301,N'添加模板方案',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (302,N'模板文件',300,2,N'images/page_code.gif',1,N'template/FolderList.aspx',302,N'模板文件',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (303,N'上传文件管理',300,3,N'images/folder.gif',1,N'template/UploadList.aspx',303,N'上传文件管理',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (304,N'在线模板',300,4,N'images/world.gif',1,N'template/onlinemuban.aspx',304,N'在线模板',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (305,N'下载模板',300,5,N'images/page_white_get.gif',1,N'template/downmuban.aspx',305,N'下载模板',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (300,N'模板方案',N'template/ProgramList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (301,N'添加模板方案',N'template/SetProgram.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (302,N'模板文件',N'template/FolderList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (303,N'上传文件管理',N'template/UploadList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (304,N'在线模板',N'template/onlinemuban.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (305,N'下载模板',N'template/downmuban.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_Class] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ParentId] int NOT NULL DEFAULT (0), [Name] nvarchar(255) NULL, [Type] nvarchar(50) NULL, [OrderId] int NOT NULL DEFAULT (0), [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_Class] ([ParentId],[Name],[Type],[OrderId],[AddTime],[UpdateTime]) VALUES (0,N'专题样式',N'style',1,GETDATE(),GETDATE())
GO
CREATE TABLE [D_UserGroup] ([UserGroupId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [GroupName] nvarchar(50) NULL, [ModelId] int NOT NULL DEFAULT (0), [GroupPower] ntext NULL, [InsertPower] ntext NULL, [AddTime] datetime NULL)
GO
INSERT INTO [D_UserGroup] ([GroupName],[ModelId],[GroupPower],[InsertPower],[AddTime]) VALUES (N'注册会员',0,N'',N'',GETDATE())
GO
CREATE TABLE [D_InsertWeb] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(100) NULL, [ModelName] nvarchar(100) NULL, [TableName] nvarchar(100) NULL, [Alias] nvarchar(255) NULL, [Html] ntext NULL, [Template] nvarchar(255) NULL, [IsDefault] bit NOT NULL DEFAULT (0), [IsUse] int NOT NULL DEFAULT (1), [IsEnabled] bit NOT NULL DEFAULT (1), [IsSystem] bit NOT NULL DEFAULT (0), [IsGuest] bit NOT NULL DEFAULT (0), [Aspxcs] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (200,N'栏目专题',5,1,1,N'fa-sitemap')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (201,N'栏目管理',200,1,N'images/folder.gif',1,N'column/ColumnList.aspx',200,N'栏目管理',N'添加',N'column/SetColumn.aspx',201,N'添加栏目',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (202,N'批量添加栏目',200,2,N'images/folder.gif',1,N'column/BatchColumn.aspx',202,N'批量添加栏目',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (203,N'批量设置栏目',200,3,N'images/folder.gif',1,N'column/BatchUpdateColumn.aspx',203,N'批量设置栏目',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (204,N'批量移动栏目',200,4,N'images/folder.gif',1,N'column/BatchMoveColumn.aspx',204,N'批量移动栏目',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (205,N'栏目回收站',200,5,N'images/folder.gif',1,N'column/Revert.aspx',205,N'栏目回收站',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (206,N'专题管理',200,6,N'images/folder.gif',1,N'special/specialList.aspx',206,N'专题管理',N'添加',N'Special/SetSpecial.aspx',207,N'添加专题',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (207,N'专题样式',200,7,N'images/folder.gif',1,N'special/style.aspx',208,N'添加专题样式',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (208,N'生成专题',200,8,N'images/folder.gif',1,N'special/CreateSpecial.aspx',209,N'生成专题',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (200,N'栏目管理',N'column/ColumnList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (201,N'添加栏目',N'column/SetColumn.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (202,N'批量添加栏目',N'column/BatchColumn.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (203,N'批量设置栏目',N'column/BatchUpdateColumn.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (204,N'批量移动栏目',N'column/BatchMoveColumn.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (205,N'栏目回收站',N'column/Revert.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (206,N'专题管理',N'special/specialList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (207,N'添加专题',N'Special/SetSpecial.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (208,N'添加专题样式',N'special/style.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (209,N'生成专题',N'special/CreateSpecial.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_Excel] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ModelName] nvarchar(255) NULL, [TableName] nvarchar(255) NULL, [Template] nvarchar(255) NULL, [Sheet] nvarchar(255) NULL, [ImportType] int NOT NULL DEFAULT (1), [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (600,N'Excel导入',11,1,1,N'fa-file-excel-o')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (601,N'Excel导入',600,1,N'images/folder.gif',1,N'excel/ImportList.aspx',600,N'Excel导入',N'添加',N'excel/SetImport.aspx',601,N'添加Excel导入',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (600,N'Excel导入',N'excel/ImportList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (601,N'添加Excel导入',N'excel/SetImport.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_FilterWord] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SourceWord] nvarchar(255) NULL, [TargetWord] nvarchar(255) NULL, [Priority] int NOT NULL DEFAULT (0), [IsEnabled] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_InsideLink] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SourceWord] nvarchar(255) NULL, [Title] nvarchar(255) NULL, [URL] nvarchar(255) NULL, [Priority] int NOT NULL DEFAULT (0), [ReplaceNum] int NOT NULL DEFAULT (1), [OpenType] nvarchar(255) NULL DEFAULT (N'_blank'), [IsEnabled] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Tag] ([TagId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Hits] int NOT NULL DEFAULT (0), [LastUseTime] datetime NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Link] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SiteName] nvarchar(255) NULL, [Url] nvarchar(255) NULL, [Info] ntext NULL, [OrderId] int NOT NULL DEFAULT (0), [Linktype] int NOT NULL DEFAULT (1), [LogoUrl] nvarchar(255) NULL, [IsRecommend] bit NOT NULL DEFAULT (0), [Status] int NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_InfoIpClass] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Type] int NOT NULL DEFAULT (1), [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_InfoIpLimit] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ClassId] int NOT NULL DEFAULT (0), [Ip] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Notandum] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Title] nvarchar(255) NULL, [Content] ntext NULL, [Date] datetime NULL, [Day] int NOT NULL DEFAULT (0), [AdminId] int NOT NULL DEFAULT (0), [UserId] int NOT NULL DEFAULT (0), [IsRead] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (700,N'辅助功能',11,1,1,N'fa-wrench')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (701,N'数据字典',700,1,N'images/folder.gif',1,N'other/DictionaryList.aspx',700,N'数据字典',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (702,N'字符过滤',700,2,N'images/folder.gif',1,N'other/FilterWordList.aspx',701,N'字符过滤',N'添加',N'other/SetFilterWord.aspx',702,N'添加字符过滤',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (703,N'站内链接',700,3,N'images/folder.gif',1,N'other/InsideLinkList.aspx',703,N'站内链接',N'添加',N'other/SetInsideLink.aspx',704,N'添加站内链接',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (704,N'关键字',700,4,N'images/folder.gif',1,N'other/TagList.aspx',705,N'关键字',N'添加',N'other/SetTag.aspx',706,N'添加关键字',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (705,N'友情链接',700,5,N'images/folder.gif',1,N'other/LinkList.aspx',707,N'友情链接',N'添加',N'other/SetLink.aspx',708,N'添加友情链接',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (706,N'正则表达式',700,6,N'images/folder.gif',1,N'other/RegexList.aspx',709,N'正则表达式',N'添加',N'other/SetRegex.aspx',710,N'添加正则表达式',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (707,N'IP限制分类',700,7,N'images/folder.gif',1,N'other/InfoIpClassList.aspx',711,N'IP限制分类',N'添加',N'other/SetInfoIpClass.aspx',712,N'添加IP限制分类',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (708,N'信息IP限制',700,8,N'images/folder.gif',1,N'other/InfoIpLimitList.aspx',713,N'信息IP限制',N'添加',N'other/SetInfoIpLimit.aspx',714,N'添加信息IP限制',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (709,N'备忘录',700,9,N'images/folder.gif',1,N'other/NotandumList.aspx',715,N'备忘录',N'添加',N'other/SetNotandum.aspx',716,N'添加备忘录',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (710,N'到期备忘录',700,10,N'images/folder.gif',1,N'other/NotandumMaturity.aspx',717,N'到期备忘录',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (711,N'URL重写',700,11,N'images/folder.gif',1,N'other/URLRewriting.aspx',718,N'URL重写',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (700,N'数据字典',N'other/DictionaryList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (701,N'字符过滤',N'other/FilterWordList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (702,N'添加字符过滤',N'other/SetFilterWord.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (703,N'站内链接',N'other/InsideLinkList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (704,N'添加站内链接',N'other/SetInsideLink.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (705,N'关键字',N'other/TagList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (706,N'添加关键字',N'other/SetTag.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (707,N'友情链接',N'other/LinkList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (708,N'添加友情链接',N'other/SetLink.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (709,N'正则表达式',N'other/RegexList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (710,N'添加正则表达式',N'other/SetRegex.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (711,N'IP限制分类',N'other/InfoIpClassList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (712,N'添加IP限制分类',N'other/SetInfoIpClass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (713,N'信息IP限制',N'other/InfoIpLimitList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (714,N'添加信息IP限制',N'other/SetInfoIpLimit.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (715,N'备忘录',N'other/NotandumList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (716,N'添加备忘录',N'other/SetNotandum.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (717,N'到期备忘录',N'other/NotandumMaturity.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (718,N'URL重写',N'other/URLRewriting.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_FieldImage] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Width] int NOT NULL DEFAULT (60), [Height] int NOT NULL DEFAULT (20), [FontName] nvarchar(255) NULL DEFAULT (N'Arial'), [FontSize] int NOT NULL DEFAULT (12), [FontBold] bit NOT NULL DEFAULT (0), [FontColor] nvarchar(255) NULL DEFAULT (N'#000000'), [BgColor] nvarchar(255) NULL DEFAULT (N'#FFFFFF'), [IsBorder] bit NOT NULL DEFAULT (0), [BorderColor] nvarchar(255) NULL DEFAULT (N'#000000'), [FontXY] int NOT NULL DEFAULT (0), [Pen] bit NOT NULL DEFAULT (0), [PenNum] int NOT NULL DEFAULT (0), [RandomColor] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Aspxcs] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [TypeId] int NOT NULL DEFAULT (0), [TableId] int NOT NULL DEFAULT (0), [Code] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_VoteLimit] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [IsUnlockTime] bit NOT NULL DEFAULT (0), [StartTime] datetime NULL, [EndTime] datetime NULL, [IsGuest] bit NOT NULL DEFAULT (1), [Type] int NOT NULL DEFAULT (1), [GroupIdStr] nvarchar(255) NULL, [IsReset] bit NOT NULL DEFAULT (0), [Minutes] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (400,N'模型管理',6,1,1,N'fa-cubes')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (401,N'内容模型',400,1,N'images/folder.gif',1,N'model/InfoModelList.aspx',400,N'内容模型',N'添加',N'model/SetInfoModel.aspx',401,N'添加内容模型',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (402,N'导入模型',400,2,N'images/folder.gif',1,N'model/Import.aspx',402,N'导入模型',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (403,N'字段图片',400,3,N'images/folder.gif',1,N'field/fieldimagelist.aspx',403,N'字段图片',N'添加',N'field/setfieldimage.aspx',404,N'添加字段图片',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (404,N'录入界面',400,4,N'images/folder.gif',1,N'model/InsertWeb.aspx',405,N'录入界面',N'添加',N'model/SetInsertWeb.aspx',406,N'添加录入界面',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (405,N'模型搜索',400,5,N'images/folder.gif',1,N'model/SearchList.aspx',407,N'模型搜索',N'添加',N'model/Search.aspx',408,N'添加搜索',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (406,N'更多条件',400,6,N'images/folder.gif',1,N'model/morewherelist.aspx',409,N'更多条件',N'添加',N'model/setmorewhere.aspx',410,N'添加更多条件',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (407,N'管理员投稿统计',400,7,N'images/folder.gif',1,N'model/tongjiadminsubmit.aspx',411,N'管理员投稿统计',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (408,N'会员投稿统计',400,8,N'images/folder.gif',1,N'model/tongjiusersubmit.aspx',412,N'会员投稿统计',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (400,N'内容模型',N'model/InfoModelList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (401,N'添加内容模型',N'model/SetInfoModel.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (402,N'导入模型',N'model/Import.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (403,N'字段图片',N'field/fieldimagelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (404,N'添加字段图片',N'field/setfieldimage.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (405,N'录入界面',N'model/InsertWeb.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (406,N'添加录入界面',N'model/SetInsertWeb.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (407,N'模型搜索',N'model/SearchList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (408,N'添加搜索',N'model/Search.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (409,N'更多条件',N'model/morewherelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (410,N'添加更多条件',N'model/setmorewhere.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (411,N'管理员投稿统计',N'model/tongjiadminsubmit.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (412,N'会员投稿统计',N'model/tongjiusersubmit.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_Search] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ModelName] nvarchar(255) NULL, [TableName] nvarchar(255) NULL, [FileName] nvarchar(255) NULL, [FilePath] nvarchar(255) NULL, [Template] nvarchar(255) NULL, [Column] int NOT NULL DEFAULT (1), [Method] nvarchar(255) NULL DEFAULT (N'get'), [Direction] nvarchar(255) NULL DEFAULT (N'Horizontal'), [Layout] nvarchar(255) NULL DEFAULT (N'Repeater'), [CssName] nvarchar(255) NULL, [HeaderHtml] ntext NULL, [HeaderStyle] nvarchar(255) NULL, [ItemHtml] ntext NULL, [ItemStyle] nvarchar(255) NULL, [FormHtml] ntext NULL, [PagerId] int NOT NULL DEFAULT (0), [Aspxcs] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_MoreWhere] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ModelName] nvarchar(255) NULL, [TableName] nvarchar(255) NULL, [SearchName] nvarchar(255) NULL, [FieldValue] ntext NULL, [BuXian] nvarchar(255) NULL, [MoRenHtml] ntext NULL, [XuanZhongHtml] ntext NULL, [URLRewriter] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_DataSource] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ClassId] int NOT NULL DEFAULT (0), [Type] int NOT NULL DEFAULT (0), [Conn] nvarchar(255) NULL, [HostTable] nvarchar(255) NULL, [HostTableField] ntext NULL, [GuestTable] nvarchar(255) NULL, [GuestTableField] ntext NULL, [InnerJoin] nvarchar(255) NULL, [Where] ntext NULL, [Order] nvarchar(255) NULL, [TopNum] int NOT NULL DEFAULT (0), [Sql] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_LabelParam] ([ParamId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ParamName] nvarchar(255) NULL, [ParamType] nvarchar(255) NULL, [ParamSource] int NOT NULL DEFAULT (1), [Content] ntext NULL, [ClassId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Outdatabase] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Type] nvarchar(255) NULL, [Server] nvarchar(255) NULL, [Port] nvarchar(255) NULL, [Database] nvarchar(255) NULL, [UserId] nvarchar(255) NULL, [PassWord] nvarchar(255) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_LabelToFile] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [LabelId] int NOT NULL DEFAULT (0), [Name] nvarchar(255) NULL, [FileName] nvarchar(255) NULL, [FilePath] nvarchar(255) NULL, [ExpandName] nvarchar(255) NULL, [Encoding] nvarchar(255) NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_AdZone] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ClassId] int NOT NULL DEFAULT (0), [ShowType] int NOT NULL DEFAULT (1), [IsEnabled] bit NOT NULL DEFAULT (1), [Memo] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Vote] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [VoteType] int NOT NULL DEFAULT (1), [VoteLimitId] int NOT NULL DEFAULT (0), [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Weather] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Html] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Purpose] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Pic] nvarchar(255) NULL, [Image] ntext NULL, [Page] nvarchar(255) NULL, [jsCode] ntext NULL, [htmlCode] ntext NULL, [Encoding] nvarchar(255) NULL DEFAULT (N'utf-8'), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_UserPowerInfo] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [TableName] nvarchar(255) NULL)
GO
CREATE TABLE [D_ExamClass] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ParentId] int NOT NULL DEFAULT (0), [CnName] nvarchar(255) NULL, [OrderId] int NOT NULL DEFAULT (0))
GO
CREATE TABLE [D_FormInfo] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [TableName] nvarchar(255) NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (500,N'标签样式',7,2,1,N'fa-tags')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (501,N'标签管理',500,1,N'images/tag_blue.gif',1,N'label/labelList.aspx',501,N'标签列表',N'添加',N'label/SetLabel.aspx',510,N'添加标签',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (502,N'样式管理',500,2,N'images/style.gif',1,N'style/StyleList.aspx',502,N'样式列表',N'添加',N'style/styleclass.aspx',511,N'添加样式分类',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (503,N'数据源',500,3,N'images/database.gif',1,N'label/datasourcelist.aspx',503,N'数据源列表',N'添加',N'label/datasource.aspx',512,N'添加数据源',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (504,N'标签参数',500,4,N'images/page_code.gif',1,N'label/outparamlist.aspx',504,N'标签参数',N'添加',N'label/outparam.aspx',513,N'添加参数',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (505,N'VS标签',500,5,N'images/tag_green.gif',1,N'label/vslabellist.aspx',505,N'VS标签',N'添加',N'label/vslabel.aspx',514,N'添加VS标签',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (506,N'标签生成文件',500,6,N'images/page_white_code.gif',1,N'label/LabelToFileList.aspx',506,N'标签生成文件',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (507,N'外部数据库',500,7,N'images/database_connect.gif',1,N'label/SetOutdatabase.aspx',507,N'外部数据库',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (508,N'标签导入',500,8,N'images/page_white_get.gif',1,N'label/ImportLabel.aspx',508,N'标签导入',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (509,N'标签导出',500,9,N'images/page_white_put.gif',1,N'label/ExportLabel.aspx',509,N'标签导出',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (501,N'标签列表',N'label/labelList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (502,N'样式列表',N'style/StyleList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (503,N'数据源列表',N'label/datasourcelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (504,N'标签参数',N'label/outparamlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (505,N'VS标签',N'label/vslabellist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (506,N'标签生成文件',N'label/LabelToFileList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (507,N'外部数据库',N'label/SetOutdatabase.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (508,N'标签导入',N'label/ImportLabel.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (509,N'标签导出',N'label/ExportLabel.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (510,N'添加标签',N'label/SetLabel.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (511,N'添加样式分类',N'style/styleclass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (512,N'添加数据源',N'label/datasource.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (513,N'添加参数',N'label/outparam.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (514,N'添加VS标签',N'label/vslabel.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_Collection_Item] ([ItemId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ModelName] nvarchar(255) NULL, [ModelId] int NOT NULL DEFAULT (0), [WebSite] nvarchar(255) NULL, [Url] nvarchar(255) NULL, [CodeType] nvarchar(255) NULL DEFAULT (N'UTF-8'), [IsCreate] bit NOT NULL DEFAULT (0), [Order] int NOT NULL DEFAULT (0), [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL, [IsHistory] bit NOT NULL DEFAULT (1), [IsRepeat] bit NOT NULL DEFAULT (0), [InfoCode] nvarchar(255) NULL DEFAULT (N'UTF-8'), [ClassId] int NOT NULL DEFAULT (0), [ColId] nvarchar(255) NULL, [JianGeTime] int NOT NULL DEFAULT (0), [FieldNull] nvarchar(255) NULL)
GO
CREATE TABLE [D_Collection_List] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ItemId] int NOT NULL DEFAULT (0), [ListBeginCode] ntext NULL, [ListEndCode] ntext NULL, [LinkBeginCode] ntext NULL, [LinkEndCode] ntext NULL, [PageType] int NOT NULL DEFAULT (0), [PageCodeUrlBegin] ntext NULL, [PageCodeUrlEnd] ntext NULL, [DesignatedUrl] nvarchar(255) NULL, [ScopeBegin] int NOT NULL DEFAULT (0), [ScopeEnd] int NOT NULL DEFAULT (0), [UrlList] ntext NULL, [LinkOldCode] nvarchar(255) NULL, [LinkNewCode] nvarchar(255) NULL)
GO
CREATE TABLE [D_Collection_Field] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ItemId] int NOT NULL DEFAULT (0), [FieldId] int NOT NULL DEFAULT (0), [SetValue] int NOT NULL DEFAULT (1), [Value] ntext NULL, [BeginCode] ntext NULL, [EndCode] ntext NULL, [PublicFilter] nvarchar(255) NULL, [PrivateFilter] nvarchar(255) NULL, [PageType] int NOT NULL DEFAULT (0), [PageCodeUrlBegin] ntext NULL, [PageCodeUrlEnd] ntext NULL, [DesignatedUrl] nvarchar(255) NULL, [ScopeBegin] int NOT NULL DEFAULT (0), [ScopeEnd] int NOT NULL DEFAULT (0), [UrlList] ntext NULL, [PaingBegin] ntext NULL, [PaingEnd] ntext NULL, [LinkBegin] ntext NULL, [LinkEnd] ntext NULL)
GO
CREATE TABLE [D_Collection_Filter] ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Type] int NOT NULL DEFAULT (1), [BeginCode] ntext NULL, [EndCode] ntext NULL, [Replace] ntext NULL)
GO
CREATE TABLE [D_Collection_History] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ItemId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [Url] nvarchar(255) NULL, [Result] int NOT NULL DEFAULT (0), [Msg] nvarchar(255) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_Collection_ListData] ([ItemId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ModelId] int NOT NULL DEFAULT (0), [ModelName] nvarchar(255) NULL, [WebSite] nvarchar(255) NULL, [Url] nvarchar(255) NULL, [ClassId] int NOT NULL DEFAULT (0), [CodeType] nvarchar(255) NULL DEFAULT (N'UTF-8'), [IsCreate] bit NOT NULL DEFAULT (0), [ColId] nvarchar(255) NULL, [OrderId] int NOT NULL DEFAULT (0), [Content] ntext NULL, [ListBeginCode] ntext NULL, [ListEndCode] ntext NULL, [RowBeginCode] ntext NULL, [RowEndCode] ntext NULL, [JianGeCode] nvarchar(255) NULL, [PageType] int NOT NULL DEFAULT (0), [PageCodeUrlBegin] ntext NULL, [PageCodeUrlEnd] ntext NULL, [DesignatedUrl] nvarchar(255) NULL, [ScopeBegin] int NOT NULL DEFAULT (0), [ScopeEnd] int NOT NULL DEFAULT (0), [UrlList] ntext NULL, [FieldContent] ntext NULL, [FieldName] nvarchar(255) NULL, [IsRepeat] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1000,N'采集管理',11,3,1,N'fa-download')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1001,N'采集项目',1000,1,N'images/folder.gif',1,N'collection/CollectionList.aspx',1000,N'采集项目',N'添加',N'collection/SetCollection.aspx',1001,N'添加采集项目',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1002,N'采集分类',1000,2,N'images/folder.gif',1,N'collection/collectionclass.aspx',1002,N'添加采集分类',N'',N'',0,N'',0,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1003,N'采集过滤',1000,3,N'images/folder.gif',1,N'collection/CollectionFilterList.aspx',1003,N'采集过滤',N'添加',N'collection/SetCollectionFilter.aspx',1004,N'添加采集过滤',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1004,N'列表数据',1000,4,N'images/folder.gif',1,N'collection/listdata.aspx',1005,N'采集列表数据',N'添加',N'collection/setlistdata.aspx',1006,N'添加列表数据',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1005,N'采集进度',1000,5,N'images/folder.gif',1,N'collection/Collection.aspx',1007,N'查看采集进度',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1006,N'采集历史',1000,6,N'images/folder.gif',1,N'collection/CollectionHistoryList.aspx',1008,N'采集历史记录',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1000,N'采集项目',N'collection/CollectionList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1001,N'添加采集项目',N'collection/SetCollection.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1002,N'添加采集分类',N'collection/collectionclass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1003,N'采集过滤',N'collection/CollectionFilterList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1004,N'添加采集过滤',N'collection/SetCollectionFilter.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1005,N'采集列表数据',N'collection/listdata.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1006,N'添加列表数据',N'collection/setlistdata.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1007,N'查看采集进度',N'collection/Collection.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1008,N'采集历史记录',N'collection/CollectionHistoryList.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
SET IDENTITY_INSERT [D_Style] ON
INSERT INTO [D_Style] ([StyleId],[Name],[TableName],[Html],[AddTime],[UpdateTime]) VALUES (900,N'信息列表',N'D_U_Article',N'<div><a href="{D_F_InfoUrl}">{D_F_Title}</a> {D_F_AddTime#FormatTime(yyyy-MM-dd)}</div>',GETDATE(),GETDATE())
INSERT INTO [D_Style] ([StyleId],[Name],[TableName],[Html],[AddTime],[UpdateTime]) VALUES (901,N'栏目导航',N'D_Column',N'<a href="{D_F_ColUrl}">{D_F_CnName}</a> ',GETDATE(),GETDATE())
INSERT INTO [D_Style] ([StyleId],[Name],[TableName],[Html],[AddTime],[UpdateTime]) VALUES (902,N'内容页',N'D_U_Article',N'<h1>{D_F_Title}</h1><div>{D_F_Content}</div>',GETDATE(),GETDATE())
SET IDENTITY_INSERT [D_Style] OFF
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (900,N'生成发布',5,2,1,N'fa-refresh')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (901,N'生成首页',900,1,N'images/folder.gif',1,N'create/CreateIndex.aspx',901,N'生成首页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (902,N'生成栏目页',900,2,N'images/folder.gif',1,N'create/CreateColumn.aspx',902,N'生成栏目页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (903,N'生成内容页',900,3,N'images/folder.gif',1,N'create/CreateInfo.aspx',903,N'生成内容页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (904,N'生成栏目内容',900,4,N'images/folder.gif',1,N'create/CreateColumnInfo.aspx',904,N'生成栏目内容',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (905,N'生成模型页',900,5,N'images/folder.gif',1,N'create/CreateModel.aspx',905,N'生成模型页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (906,N'生成状态',900,6,N'images/folder.gif',1,N'create/Create.aspx',906,N'生成状态',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (907,N'生成日志',900,7,N'images/folder.gif',1,N'create/CreateLog.aspx',907,N'生成日志',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (901,N'生成首页',N'create/CreateIndex.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (902,N'生成栏目页',N'create/CreateColumn.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (903,N'生成内容页',N'create/CreateInfo.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (904,N'生成栏目内容',N'create/CreateColumnInfo.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (905,N'生成模型页',N'create/CreateModel.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (906,N'生成状态',N'create/Create.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (907,N'生成日志',N'create/CreateLog.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_Count] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Count] int NOT NULL DEFAULT (0))
GO
INSERT INTO [D_Count] ([Count]) VALUES (0)
GO
CREATE TABLE [D_Comment] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ModelId] int NOT NULL DEFAULT (0), [ColId] int NOT NULL DEFAULT (0), [InfoId] int NOT NULL DEFAULT (0), [UserId] int NOT NULL DEFAULT (0), [NickName] nvarchar(255) NULL, [Content] ntext NULL, [Ip] nvarchar(255) NULL, [Position] int NOT NULL DEFAULT (0), [Star] int NOT NULL DEFAULT (0), [Auditing] bit NOT NULL DEFAULT (0), [IsCommend] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL)
GO
-- 工具模块：广告
CREATE TABLE [D_Ad] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ParentId] int NOT NULL DEFAULT (0), [Name] nvarchar(255) NULL, [ShowType] int NOT NULL DEFAULT (1), [Priority] int NOT NULL DEFAULT (0), [IsTimeLimit] bit NOT NULL DEFAULT (0), [StartTime] datetime NULL, [EndTime] datetime NULL, [Auditing] int NOT NULL DEFAULT (2), [ShowNum] int NOT NULL DEFAULT (0), [Click] int NOT NULL DEFAULT (0), [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
-- 工具模块：发信邮箱（密码 DES 加密）与邮件地址簿
CREATE TABLE [D_Mail] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [smtp] nvarchar(255) NULL, [email] nvarchar(255) NULL, [password] nvarchar(255) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_Email] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Email] nvarchar(255) NULL, [AddTime] datetime NULL)
GO
-- 工具模块：页面访问日志（网站参数 HttpModulePageLog）与会员的举报
CREATE TABLE [D_PageLogger] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Url] nvarchar(500) NULL, [UrlReferrer] nvarchar(500) NULL, [Ip] nvarchar(50) NULL, [UserAgent] nvarchar(500) NULL, [UserName] nvarchar(50) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_Report] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserName] nvarchar(50) NULL, [Title] nvarchar(255) NULL, [Url] nvarchar(500) NULL, [Content] ntext NULL, [Ip] nvarchar(50) NULL, [AddTime] datetime NULL)
GO
-- 工具模块的后台菜单（扩展功能 >> 广告管理、系统工具）
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1100,N'广告管理',11,4,1,N'fa-bullhorn')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1101,N'广告位管理',1100,1,N'images/folder.gif',1,N'ad/adzonelist.aspx',1100,N'广告位管理',N'添加',N'ad/setadzone.aspx',1101,N'添加广告位',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1102,N'广告类别',1100,2,N'images/folder.gif',1,N'ad/adClass.aspx',1102,N'添加广告类别',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1103,N'广告特效',1100,3,N'images/folder.gif',1,N'ad/purposeList.aspx',1103,N'广告特效',N'添加',N'ad/setpurpose.aspx',1104,N'添加广告特效',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1110,N'系统工具',11,5,1,N'fa-database')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1111,N'执行SQL',1110,1,N'images/folder.gif',1,N'other/ExecuteSql.aspx',1110,N'执行SQL',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1112,N'备份数据库',1110,2,N'images/folder.gif',1,N'other/BackUpSQLServer.aspx',1111,N'备份数据库',N'还原',N'other/RestoreSQLServer.aspx',1112,N'还原数据库',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1113,N'更改数据库连接',1110,3,N'images/folder.gif',1,N'other/ChangeDatabase.aspx',1113,N'更改数据库连接',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1114,N'发送邮件',1110,4,N'images/folder.gif',1,N'other/SendMail.aspx',1114,N'发送邮件',N'批量',N'other/sendmailMore.aspx',1115,N'批量发送邮件',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1115,N'发信邮箱',1110,5,N'images/folder.gif',1,N'other/emaillist.aspx',1116,N'发信邮箱',N'添加',N'other/setmail.aspx',1117,N'添加发信邮箱',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1116,N'天气',1110,6,N'images/folder.gif',1,N'other/weatherlist.aspx',1118,N'天气',N'添加',N'other/Setweather.aspx',1119,N'添加天气',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1117,N'客服中心',1110,7,N'images/folder.gif',1,N'other/setservice.aspx',1120,N'客服中心',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1118,N'页面日志',1110,8,N'images/folder.gif',1,N'other/pagelogger.aspx',1121,N'页面日志',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1119,N'在线升级',1110,9,N'images/folder.gif',1,N'other/upgrade.aspx',1122,N'在线升级',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1100,N'广告位管理',N'ad/adzonelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1101,N'添加广告位',N'ad/setadzone.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1102,N'添加广告类别',N'ad/adClass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1103,N'广告特效',N'ad/purposeList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1104,N'添加广告特效',N'ad/setpurpose.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1110,N'执行SQL',N'other/ExecuteSql.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1111,N'备份数据库',N'other/BackUpSQLServer.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1112,N'还原数据库',N'other/RestoreSQLServer.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1113,N'更改数据库连接',N'other/ChangeDatabase.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1114,N'发送邮件',N'other/SendMail.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1115,N'批量发送邮件',N'other/sendmailMore.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1116,N'发信邮箱',N'other/emaillist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1117,N'添加发信邮箱',N'other/setmail.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1118,N'天气',N'other/weatherlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1119,N'添加天气',N'other/Setweather.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1120,N'客服中心',N'other/setservice.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1121,N'页面日志',N'other/pagelogger.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1122,N'在线升级',N'other/upgrade.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
CREATE TABLE [D_SinglePage] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ClassId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [EnName] nvarchar(255) NULL, [FilePath] nvarchar(255) NULL, [FileName] nvarchar(255) NULL, [ExpandName] nvarchar(50) NULL, [Template] nvarchar(255) NULL, [MobileTemplate] nvarchar(255) NULL, [Content] ntext NULL, [OrderId] int NOT NULL DEFAULT (0), [IsOutUrl] bit NOT NULL DEFAULT (0), [OutUrl] nvarchar(255) NULL, [Click] int NOT NULL DEFAULT (0), [Keywords] nvarchar(255) NULL, [Description] ntext NULL, [Image] nvarchar(255) NULL, [Memo] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_SingleInfo] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [FieldInfo1] ntext NULL, [FieldInfo2] ntext NULL, [FieldInfo3] ntext NULL, [FieldInfo4] ntext NULL, [FieldInfo5] ntext NULL, [FieldInfo6] ntext NULL, [FieldInfo7] ntext NULL, [FieldInfo8] ntext NULL, [FieldInfo9] ntext NULL, [FieldInfo10] ntext NULL, [FieldInfo11] ntext NULL, [FieldInfo12] ntext NULL, [FieldInfo13] ntext NULL, [FieldInfo14] ntext NULL, [FieldInfo15] ntext NULL, [FieldInfo16] ntext NULL, [FieldInfo17] ntext NULL, [FieldInfo18] ntext NULL, [FieldInfo19] ntext NULL, [FieldInfo20] ntext NULL, [FieldInfo21] ntext NULL, [FieldInfo22] ntext NULL, [FieldInfo23] ntext NULL, [FieldInfo24] ntext NULL, [FieldInfo25] ntext NULL, [FieldInfo26] ntext NULL, [FieldInfo27] ntext NULL, [FieldInfo28] ntext NULL, [FieldInfo29] ntext NULL, [FieldInfo30] ntext NULL, [FieldInfo31] ntext NULL, [FieldInfo32] ntext NULL, [FieldInfo33] ntext NULL, [FieldInfo34] ntext NULL, [FieldInfo35] ntext NULL, [FieldInfo36] ntext NULL, [FieldInfo37] ntext NULL, [FieldInfo38] ntext NULL, [FieldInfo39] ntext NULL, [FieldInfo40] ntext NULL, [FieldInfo41] ntext NULL, [FieldInfo42] ntext NULL, [FieldInfo43] ntext NULL, [FieldInfo44] ntext NULL, [FieldInfo45] ntext NULL, [FieldInfo46] ntext NULL, [FieldInfo47] ntext NULL, [FieldInfo48] ntext NULL, [FieldInfo49] ntext NULL, [FieldInfo50] ntext NULL, [FieldInfo51] ntext NULL, [FieldInfo52] ntext NULL, [FieldInfo53] ntext NULL, [FieldInfo54] ntext NULL, [FieldInfo55] ntext NULL, [FieldInfo56] ntext NULL, [FieldInfo57] ntext NULL, [FieldInfo58] ntext NULL, [FieldInfo59] ntext NULL, [FieldInfo60] ntext NULL)
GO
ALTER TABLE [D_UserPowerInfo] ADD [ModelName] nvarchar(255) NULL
ALTER TABLE [D_UserPowerInfo] ADD [PowerType] int NOT NULL DEFAULT (1)
ALTER TABLE [D_UserPowerInfo] ADD [UserGroup] ntext NULL
ALTER TABLE [D_UserPowerInfo] ADD [PowerShow] ntext NULL
ALTER TABLE [D_UserPowerInfo] ADD [NoLoginShow] ntext NULL
ALTER TABLE [D_UserPowerInfo] ADD [NoPowerShow] ntext NULL
ALTER TABLE [D_UserPowerInfo] ADD [AddTime] datetime NULL
ALTER TABLE [D_UserPowerInfo] ADD [UpdateTime] datetime NULL
GO
ALTER TABLE [D_FormInfo] ADD [Template] nvarchar(255) NULL
ALTER TABLE [D_FormInfo] ADD [Folder] nvarchar(255) NULL
ALTER TABLE [D_FormInfo] ADD [InfoSaveDir] int NOT NULL DEFAULT (0)
ALTER TABLE [D_FormInfo] ADD [FileUsingType] int NOT NULL DEFAULT (0)
ALTER TABLE [D_FormInfo] ADD [ExpandName] nvarchar(50) NULL
ALTER TABLE [D_FormInfo] ADD [IsCreateHtml] bit NOT NULL DEFAULT (0)
ALTER TABLE [D_FormInfo] ADD [AddTime] datetime NULL
ALTER TABLE [D_FormInfo] ADD [UpdateTime] datetime NULL
GO
ALTER TABLE [D_Site] ADD [JsonPassword] nvarchar(255) NULL
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (800,N'信息管理',5,2,1,N'fa-file-text')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (801,N'信息管理',800,1,N'images/folder.gif',1,N'info/InfoList.aspx?ModelId=1',800,N'信息管理',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (802,N'单页管理',800,2,N'images/folder.gif',1,N'info/SinglePageList.aspx',801,N'单页管理',N'添加',N'info/SetSinglePage.aspx',802,N'添加单页',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (803,N'单页分类',800,3,N'images/folder.gif',1,N'info/SinglePageClass.aspx',803,N'单页分类',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (804,N'单个内容',800,4,N'images/folder.gif',1,N'info/SetSingleInfo.aspx',804,N'单个内容',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (805,N'评论管理',800,5,N'images/folder.gif',1,N'info/CommentList.aspx',805,N'评论管理',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (806,N'信息权限',800,6,N'images/folder.gif',1,N'info/PowerInfoList.aspx',806,N'信息权限',N'添加',N'info/SetPowerInfo.aspx',807,N'添加信息权限',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (807,N'表单内容页',800,7,N'images/folder.gif',1,N'info/FormInfoList.aspx',808,N'表单内容页',N'添加',N'info/FormInfo.aspx',809,N'添加表单内容页',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (800,N'信息管理',N'info/InfoList.aspx?ModelId=1')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (801,N'单页管理',N'info/SinglePageList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (802,N'添加单页',N'info/SetSinglePage.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (803,N'单页分类',N'info/SinglePageClass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (804,N'单个内容',N'info/SetSingleInfo.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (805,N'评论管理',N'info/CommentList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (806,N'信息权限',N'info/PowerInfoList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (807,N'添加信息权限',N'info/SetPowerInfo.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (808,N'表单内容页',N'info/FormInfoList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (809,N'添加表单内容页',N'info/FormInfo.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
UPDATE [D_Site] SET [SingleInfoTitle]=N'单个内容1|单个内容2|单个内容3|单个内容4|单个内容5|单个内容6|单个内容7|单个内容8|单个内容9|单个内容10|单个内容11|单个内容12|单个内容13|单个内容14|单个内容15|单个内容16|单个内容17|单个内容18|单个内容19|单个内容20|单个内容21|单个内容22|单个内容23|单个内容24|单个内容25|单个内容26|单个内容27|单个内容28|单个内容29|单个内容30|单个内容31|单个内容32|单个内容33|单个内容34|单个内容35|单个内容36|单个内容37|单个内容38|单个内容39|单个内容40|单个内容41|单个内容42|单个内容43|单个内容44|单个内容45|单个内容46|单个内容47|单个内容48|单个内容49|单个内容50|单个内容51|单个内容52|单个内容53|单个内容54|单个内容55|单个内容56|单个内容57|单个内容58|单个内容59|单个内容60'
-- 会员模块：会员、积分点数记录、好友分组；会员模型注册到的组和注册页扩展信息代码；注册会员组的设置
CREATE TABLE [D_User] ([UserId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserName] nvarchar(50) NULL, [PassWord] nvarchar(50) NULL, [Question] nvarchar(100) NULL, [Answer] nvarchar(50) NULL, [NickName] nvarchar(50) NULL, [Email] nvarchar(100) NULL, [IsEmail] int NOT NULL DEFAULT (0), [Mobile] nvarchar(50) NULL, [IsMobile] int NOT NULL DEFAULT (0), [ParentId] int NOT NULL DEFAULT (0), [UserGroupId] int NOT NULL DEFAULT (0), [ModelId] int NOT NULL DEFAULT (0), [Integral] int NOT NULL DEFAULT (0), [Point] decimal(18,2) NOT NULL DEFAULT (0), [Money] decimal(18,2) NOT NULL DEFAULT (0), [Expire] datetime NULL, [LoginNum] int NOT NULL DEFAULT (0), [IsLock] bit NOT NULL DEFAULT (0), [LastLoginIP] nvarchar(50) NULL, [LastLoginTime] datetime NULL, [RegTime] datetime NULL, [ErrorNum] int NOT NULL DEFAULT (0), [ErrorTime] datetime NULL, [RegConfirm] nvarchar(50) NULL, [Status] int NOT NULL DEFAULT (0), [OpenLogin] nvarchar(200) NULL, [LoginType] int NOT NULL DEFAULT (0), [Session] nvarchar(200) NULL, [UserFace] nvarchar(200) NULL)
GO
CREATE TABLE [D_UserAccount] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(50) NULL, [Integral] int NOT NULL DEFAULT (0), [IntegralSum] int NOT NULL DEFAULT (0), [Point] decimal(18,2) NOT NULL DEFAULT (0), [PointSum] decimal(18,2) NOT NULL DEFAULT (0), [Money] decimal(18,2) NOT NULL DEFAULT (0), [MoneySum] decimal(18,2) NOT NULL DEFAULT (0), [Expire] int NOT NULL DEFAULT (0), [Content] nvarchar(500) NULL, [Type] nvarchar(20) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_UserFriendGroup] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [GroupName] ntext NULL, [AddTime] datetime NULL)
GO
ALTER TABLE [D_UserModel] ADD [UserGroupId] int NOT NULL DEFAULT (1)
GO
ALTER TABLE [D_UserModel] ADD [ExpandHtml] ntext NULL
GO
UPDATE [D_UserGroup] SET [ModelId]=1,[GroupPower]=N'Status=1,RegIntegral=10,RegPoint=0,RegExpire=3650,Invite=0,Point=0,UserGrade=1,UserIframe=0,Rebate=90,Collection=0' WHERE [UserGroupId]=1
GO
UPDATE [D_SiteUser] SET [EmailVerContent]=N'<p>{UserName}，您好：</p><p>感谢您在 {SiteName} 注册，请点击下面的链接确认您的邮箱：</p><p><a href="{Url}">{Url}</a></p>'
GO
CREATE TABLE [D_UserGrade] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [IsEnabled] bit NOT NULL DEFAULT (1), [IsSystem] bit NOT NULL DEFAULT (0), [Grade] ntext NULL, [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_UserGrade] ([Name],[IsEnabled],[IsSystem],[Grade],[Content],[AddTime],[UpdateTime]) VALUES (N'积分等级',1,1,N'新手|1.gif|1|0,会员|2.gif|2|100,高级会员|3.gif|3|500,资深会员|4.gif|4|2000',N'',GETDATE(),GETDATE())
GO
CREATE TABLE [D_UserIframe] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [CssName] nvarchar(200) NULL, [ParentId] int NOT NULL DEFAULT (0), [Template] nvarchar(200) NULL, [Html] ntext NULL, [LeftUrl] nvarchar(200) NULL, [RightUrl] nvarchar(200) NULL, [Aspxcs] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_UserFriend] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [FriendId] int NOT NULL DEFAULT (0), [FriendName] nvarchar(50) NULL, [GroupId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL)
GO
CREATE TABLE [D_Message] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SendId] int NOT NULL DEFAULT (0), [Sender] nvarchar(50) NULL, [ReceiveId] int NOT NULL DEFAULT (0), [Receiver] nvarchar(50) NULL, [Title] nvarchar(255) NULL, [Content] ntext NULL, [IsRead] bit NOT NULL DEFAULT (0), [IsAllUser] bit NOT NULL DEFAULT (0), [IsDraft] bit NOT NULL DEFAULT (0), [SendDel] int NOT NULL DEFAULT (0), [ReceiveDel] int NOT NULL DEFAULT (0), [DeleteUser] nvarchar(500) NULL, [AddTime] datetime NULL, [ReadUser] ntext NULL, [UserGroupId] int NOT NULL DEFAULT (0))
GO
CREATE TABLE [D_Notice] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Title] nvarchar(255) NULL, [Content] ntext NULL, [PicPath] nvarchar(255) NULL, [AddUser] nvarchar(50) NULL, [State] int NOT NULL DEFAULT (3), [Priority] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [PicPath2] nvarchar(255) NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_UserFavorite] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [ModelId] int NOT NULL DEFAULT (0), [InfoId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [Url] nvarchar(500) NULL, [AddTime] datetime NULL, [UpdatTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Dictionary] ON
GO
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (10,0,N'省份',N'',10,GETDATE(),GETDATE())
GO
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (11,0,N'爱好',N'',11,GETDATE(),GETDATE())
GO
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (12,10,N'北京',N'12',1,GETDATE(),GETDATE())
GO
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (13,10,N'广东',N'13',2,GETDATE(),GETDATE())
GO
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (14,11,N'读书',N'1',1,GETDATE(),GETDATE())
GO
INSERT INTO [D_Dictionary] ([Id],[ParentId],[Text],[Value],[OrderId],[AddTime],[UpdateTime]) VALUES (15,11,N'运动',N'2',2,GETDATE(),GETDATE())
GO
SET IDENTITY_INSERT [D_Dictionary] OFF
GO
-- 辅助功能：类似页、计划任务
CREATE TABLE [D_LikePage] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ModelId] int NOT NULL DEFAULT (0), [ColId] int NOT NULL DEFAULT (0), [Template] nvarchar(255) NULL, [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_PlanAssignment] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [PlanType] int NOT NULL DEFAULT (0), [ExecContent] ntext NULL, [ExecPlan] int NOT NULL DEFAULT (0), [StartTime] datetime NULL, [Content] nvarchar(255) NULL, [ExecTime] datetime NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (730,N'类似页',700,12,N'images/folder.gif',1,N'other/likepagelist.aspx',730,N'类似页',N'添加',N'other/setlikepage.aspx',731,N'添加类似页',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (731,N'分页样式',700,13,N'images/folder.gif',1,N'other/pagerlist.aspx',732,N'分页样式',N'添加',N'other/setpager.aspx',733,N'添加分页样式',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (732,N'计划任务',700,14,N'images/folder.gif',1,N'other/PlanAssignmentList.aspx',734,N'计划任务',N'添加',N'other/SetPlanAssignment.aspx',735,N'添加计划任务',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (733,N'计划任务日志',700,15,N'images/folder.gif',1,N'other/PlanAssignmentLog.aspx',736,N'计划任务日志',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (734,N'自动生成',700,16,N'images/folder.gif',1,N'other/addinfoautocreate.aspx',737,N'自动生成',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (735,N'一键生成设置',700,17,N'images/folder.gif',1,N'other/setcreatetatal.aspx',738,N'一键生成设置',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (736,N'一键生成',700,18,N'images/folder.gif',1,N'create/createtatal.aspx',739,N'一键生成',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (730,N'类似页',N'other/likepagelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (731,N'添加类似页',N'other/setlikepage.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (732,N'分页样式',N'other/pagerlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (733,N'添加分页样式',N'other/setpager.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (734,N'计划任务',N'other/PlanAssignmentList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (735,N'添加计划任务',N'other/SetPlanAssignment.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (736,N'计划任务日志',N'other/PlanAssignmentLog.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (737,N'自动生成',N'other/addinfoautocreate.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (738,N'一键生成设置',N'other/setcreatetatal.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (739,N'一键生成',N'create/createtatal.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 问答：分类、问题、回答
CREATE TABLE [D_Ask_Class] ([ClassId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ParentId] int NOT NULL DEFAULT (0), [CnName] nvarchar(255) NULL, [EnName] nvarchar(255) NULL, [Image] nvarchar(255) NULL, [KeyWords] nvarchar(255) NULL, [Description] ntext NULL, [Click] int NOT NULL DEFAULT (0), [Template] nvarchar(255) NULL, [Template1] nvarchar(255) NULL, [Template2] nvarchar(255) NULL, [Template3] nvarchar(255) NULL, [Template4] nvarchar(255) NULL, [Template5] nvarchar(255) NULL, [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Ask_Question] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ClassId] int NOT NULL DEFAULT (0), [ClassName] nvarchar(255) NULL, [UserId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [Content] ntext NULL, [Reward] int NOT NULL DEFAULT (0), [Status] int NOT NULL DEFAULT (0), [Auditing] int NOT NULL DEFAULT (0), [Click] int NOT NULL DEFAULT (0), [Reply] int NOT NULL DEFAULT (0), [Ip] nvarchar(50) NULL, [AddTime] datetime NULL, [ReplyTime] datetime NULL)
GO
CREATE TABLE [D_Ask_Answer] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [QuestionId] int NOT NULL DEFAULT (0), [UserId] int NOT NULL DEFAULT (0), [Content] ntext NULL, [Auditing] int NOT NULL DEFAULT (0), [Accept] int NOT NULL DEFAULT (0), [Ip] nvarchar(50) NULL, [AddTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1400,N'问答管理',11,6,1,N'fa-question-circle')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1401,N'问题管理',1400,1,N'images/folder.gif',1,N'ask/infolist.aspx',1400,N'问题管理',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1400,N'问题管理',N'ask/infolist.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 会员管理的后台菜单
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1200,N'会员管理',8,1,1,N'fa-users')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1201,N'会员公告',1200,1,N'images/folder.gif',1,N'user/NoticeList.aspx',1200,N'会员公告',N'添加',N'user/Notice.aspx',1201,N'添加公告',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1200,N'会员公告',N'user/NoticeList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1201,N'添加公告',N'user/Notice.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
CREATE TABLE [D_VoteLog] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [TableName] nvarchar(255) NULL, [InfoId] int NOT NULL DEFAULT (0), [FieldName] nvarchar(255) NULL, [Ip] nvarchar(50) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_VoteResult] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ItemId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [Style] nvarchar(255) NULL, [Number] int NOT NULL DEFAULT (0), [OrderId] int NOT NULL DEFAULT (0), [Field1] nvarchar(255) NULL, [Field2] nvarchar(255) NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1300,N'投票限制方案',700,20,N'images/folder.gif',1,N'other/VoteLimitList.aspx',1300,N'投票限制方案',N'添加',N'other/SetVoteLimit.aspx',1301,N'添加投票限制方案',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1300,N'投票限制方案',N'other/VoteLimitList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1301,N'添加投票限制方案',N'other/SetVoteLimit.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1215,N'会员模型',1200,10,N'images/folder.gif',1,N'user/UserModelList.aspx',1215,N'会员模型',N'添加',N'user/SetUserModel.aspx',1216,N'添加会员模型',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1216,N'注册界面',1200,11,N'images/folder.gif',1,N'user/RegWebList.aspx',1217,N'注册界面',N'生成注册页',N'user/userregweb.aspx',1218,N'生成注册页',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1217,N'生成登录页',1200,12,N'images/folder.gif',1,N'user/userloginweb.aspx',1219,N'生成登录页',N'',N'',0,N'',0,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1218,N'会员中心导航',1200,13,N'images/folder.gif',1,N'user/useriframelist.aspx',1220,N'会员中心导航',N'添加',N'user/setuseriframe.aspx',1221,N'添加会员中心导航',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1215,N'会员模型',N'user/UserModelList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1216,N'添加会员模型',N'user/SetUserModel.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1217,N'注册界面',N'user/RegWebList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1218,N'生成注册页',N'user/userregweb.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1219,N'生成登录页',N'user/userloginweb.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1220,N'会员中心导航',N'user/useriframelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1221,N'添加会员中心导航',N'user/setuseriframe.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 会员管理（useradmin 模块 1、2、6）：会员、会员组与等级、充值卡（D_Card 在下面）
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1202,N'会员管理',1200,2,N'images/folder.gif',1,N'user/UserList.aspx?ModelId=1',1202,N'会员管理',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1203,N'会员扩展资料',1200,3,N'images/folder.gif',1,N'user/UserInfoList.aspx?ModelId=1',1203,N'会员扩展资料',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1204,N'会员账户明细',1200,4,N'images/folder.gif',1,N'user/UserAccountList.aspx',1204,N'会员账户明细',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1205,N'会员组',1200,5,N'images/folder.gif',1,N'user/UserGroupList.aspx',1205,N'会员组',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1206,N'积分等级',1200,6,N'images/folder.gif',1,N'user/GradeList.aspx',1206,N'积分等级',N'添加',N'user/SetGrade.aspx',1207,N'添加积分等级',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1208,N'充值卡',1200,7,N'images/folder.gif',1,N'user/CardList.aspx',1208,N'充值卡',N'添加',N'user/SetCard.aspx',1209,N'创建充值卡',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1202,N'会员管理',N'user/UserList.aspx?ModelId=1')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1203,N'会员扩展资料',N'user/UserInfoList.aspx?ModelId=1')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1204,N'会员账户明细',N'user/UserAccountList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1205,N'会员组',N'user/UserGroupList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1206,N'积分等级',N'user/GradeList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1207,N'添加积分等级',N'user/SetGrade.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1208,N'充值卡',N'user/CardList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1209,N'创建充值卡',N'user/SetCard.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 会员充值卡（会员管理的充值卡页；会员在会员中心使用）
CREATE TABLE [D_Card] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Number] nvarchar(255) NULL, [PassWord] nvarchar(255) NULL, [ParValue] money NOT NULL DEFAULT (0), [Point] int NOT NULL DEFAULT (0), [Money] int NOT NULL DEFAULT (0), [Expire] int NOT NULL DEFAULT (0), [ExpireTime] datetime NULL, [UserId] int NOT NULL DEFAULT (0), [State] int NOT NULL DEFAULT (0), [UseTime] datetime NULL)
GO
CREATE TABLE [D_Survey] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [EnName] nvarchar(255) NULL, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(255) NULL, [AdminId] int NOT NULL DEFAULT (0), [VoteLimitId] int NOT NULL DEFAULT (0), [AdminTemplate] nvarchar(255) NULL, [HtmlTemplate] nvarchar(255) NULL, [Skip] int NOT NULL DEFAULT (1), [SkipLang] nvarchar(255) NULL, [SkipUrl] nvarchar(255) NULL, [Integral] int NOT NULL DEFAULT (0), [IsValidate] bit NOT NULL DEFAULT (0), [IsUnlockTime] bit NOT NULL DEFAULT (0), [StartTime] datetime NULL, [EndTime] datetime NULL, [IsStatus] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Survey_Item] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SurveyId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [Class] nvarchar(255) NULL DEFAULT (N'radio'), [ClassName] nvarchar(255) NULL, [Other] int NOT NULL DEFAULT (0), [BitText] nvarchar(255) NULL, [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Survey_ItemTitle] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SurveyId] int NOT NULL DEFAULT (0), [ItemId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [Style] nvarchar(255) NULL, [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1310,N'问卷调查',700,21,N'images/folder.gif',1,N'survey/surveylist.aspx',1310,N'问卷调查',N'添加',N'survey/setsurvey.aspx',1311,N'添加问卷调查',1,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1310,N'问卷调查',N'survey/surveylist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1311,N'添加问卷调查',N'survey/setsurvey.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 问答：设置（一条）、问答列表与分类的默认样式、菜单
CREATE TABLE [D_Ask_Site] ([SiteId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL DEFAULT (N'问答'), [Folder] nvarchar(255) NULL DEFAULT (N'ask'), [Skin] nvarchar(255) NULL DEFAULT (N'default'), [HomePage] nvarchar(255) NULL DEFAULT (N'ask/index.html'), [ClassPage] nvarchar(255) NULL DEFAULT (N'ask/class.html'), [InfoPage] nvarchar(255) NULL DEFAULT (N'ask/show.html'), [SearchPage] nvarchar(255) NULL DEFAULT (N'ask/search.html'), [NewTemplate] nvarchar(255) NULL DEFAULT (N'ask/new.html'), [Reward] int NOT NULL DEFAULT (3), [GuestQuestion] bit NOT NULL DEFAULT (0), [UrlType] int NOT NULL DEFAULT (0), [GuestAnswer] bit NOT NULL DEFAULT (0), [QuestAuditing] int NOT NULL DEFAULT (0), [AnswerAuditing] int NOT NULL DEFAULT (0), [AnswerMoney] int NOT NULL DEFAULT (0), [AnswerPoint] int NOT NULL DEFAULT (0), [AnswerIntegral] int NOT NULL DEFAULT (0), [JustifyLeft] bit NOT NULL DEFAULT (1), [JustifyCenter] bit NOT NULL DEFAULT (1), [JustifyRight] bit NOT NULL DEFAULT (1), [JustifyFull] bit NOT NULL DEFAULT (1), [Bold] bit NOT NULL DEFAULT (1), [Italic] bit NOT NULL DEFAULT (1), [Underline] bit NOT NULL DEFAULT (1), [StrikeThrough] bit NOT NULL DEFAULT (1), [SubScript] bit NOT NULL DEFAULT (1), [SuperScript] bit NOT NULL DEFAULT (1), [InsertOrderedList] bit NOT NULL DEFAULT (1), [InsertUnorderedList] bit NOT NULL DEFAULT (1), [Outdent] bit NOT NULL DEFAULT (1), [Indent] bit NOT NULL DEFAULT (1), [Undo] bit NOT NULL DEFAULT (1), [Redo] bit NOT NULL DEFAULT (1), [Cut] bit NOT NULL DEFAULT (1), [Delete] bit NOT NULL DEFAULT (1), [Link] bit NOT NULL DEFAULT (1), [Image] bit NOT NULL DEFAULT (1), [QuestionHtmlOne] ntext NULL, [QuestionHtmlTwo] ntext NULL, [RightHtml] ntext NULL, [AnswerHtml] ntext NULL, [AnswerUrlType] int NOT NULL DEFAULT (0), [ShowAnswerOrder] int NOT NULL DEFAULT (0), [SearchResultHtml] ntext NULL, [CssName] nvarchar(255) NULL DEFAULT (N'pager'), [PageId] int NOT NULL DEFAULT (0))
GO
INSERT INTO [D_Ask_Site] ([Name]) VALUES (N'问答')
GO
SET IDENTITY_INSERT [D_Style] ON
INSERT INTO [D_Style] ([StyleId],[Name],[TableName],[UseType],[Html],[AddTime],[UpdateTime]) VALUES (1402,N'问答列表',N'D_Ask_Question',-9,N'<div><a href="{D_F_InfoUrl}">{D_F_Title}</a> {D_F_Reward} {D_F_StatusName} {D_F_AddTime#FormatTime(yyyy-MM-dd)}</div>',GETDATE(),GETDATE())
INSERT INTO [D_Style] ([StyleId],[Name],[TableName],[UseType],[Html],[AddTime],[UpdateTime]) VALUES (1403,N'问答分类',N'D_Ask_Question',-9,N'<a href="{D_F_ClassUrl}">{D_F_CnName}</a> ',GETDATE(),GETDATE())
SET IDENTITY_INSERT [D_Style] OFF
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1402,N'问答设置',1400,2,N'images/folder.gif',1,N'ask/site.aspx',1402,N'问答设置',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1403,N'问答分类',1400,3,N'images/folder.gif',1,N'ask/classlist.aspx',1403,N'问答分类',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1404,N'添加分类',1400,4,N'images/folder.gif',1,N'ask/setclass.aspx',1404,N'添加分类',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1405,N'批量添加分类',1400,5,N'images/folder.gif',1,N'ask/BatchClass.aspx',1405,N'批量添加分类',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1406,N'生成问答查询文件',1400,6,N'images/folder.gif',1,N'ask/createsearch.aspx',1406,N'生成问答查询文件',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1402,N'问答设置',N'ask/site.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1403,N'问答分类',N'ask/classlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1404,N'添加分类',N'ask/setclass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1405,N'批量添加分类',N'ask/BatchClass.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1406,N'生成问答查询文件',N'ask/createsearch.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
-- 办公 OA（oa 模块 1-3）：部门与岗位、职员（管理员帐号）、内部邮件
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1800,N'办公OA',11,7,1,N'fa-briefcase')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1801,N'部门管理',1800,1,N'images/folder.gif',1,N'oa/departmentList.aspx',1801,N'部门管理',N'添加',N'oa/setdepartment.aspx',1802,N'添加部门',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1803,N'岗位管理',1800,2,N'images/folder.gif',1,N'oa/postlist.aspx',1803,N'岗位管理',N'添加',N'oa/setPost.aspx',1804,N'添加岗位',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1805,N'职员列表',1800,3,N'images/folder.gif',1,N'oa/user/AdminList.aspx',1805,N'职员列表',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1806,N'通讯录',1800,4,N'images/folder.gif',1,N'oa/user/telList.aspx',1806,N'通讯录',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1807,N'职员学历',1800,5,N'images/folder.gif',1,N'oa/user/EducationList.aspx',1807,N'职员学历',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1808,N'职员职称',1800,6,N'images/folder.gif',1,N'oa/user/PositionalList.aspx',1808,N'职员职称',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1809,N'收件箱',1800,7,N'images/folder.gif',1,N'oa/email/receive.aspx',1809,N'收件箱',N'撰写',N'oa/email/setmail.aspx',1810,N'撰写邮件',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1811,N'发件箱',1800,8,N'images/folder.gif',1,N'oa/email/send.aspx',1811,N'发件箱',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1812,N'草稿箱',1800,9,N'images/folder.gif',1,N'oa/email/draft.aspx',1812,N'草稿箱',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1813,N'回收站',1800,10,N'images/folder.gif',1,N'oa/email/recycle.aspx',1813,N'回收站',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1801,N'部门管理',N'oa/departmentList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1802,N'添加部门',N'oa/setdepartment.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1803,N'岗位管理',N'oa/postlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1804,N'添加岗位',N'oa/setPost.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1805,N'职员列表',N'oa/user/AdminList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1806,N'通讯录',N'oa/user/telList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1807,N'职员学历',N'oa/user/EducationList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1808,N'职员职称',N'oa/user/PositionalList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1809,N'收件箱',N'oa/email/receive.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1810,N'撰写邮件',N'oa/email/setmail.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1811,N'发件箱',N'oa/email/send.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1812,N'草稿箱',N'oa/email/draft.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1813,N'回收站',N'oa/email/recycle.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 办公 OA 的部门、岗位、内部邮件
CREATE TABLE [D_OA_Department] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Number] nvarchar(255) NULL, [Manager] nvarchar(255) NULL, [Duty] ntext NULL, [ParentId] int NOT NULL DEFAULT (0), [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_OA_Post] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ParentId] int NOT NULL DEFAULT (0), [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_OA_Email] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Title] nvarchar(255) NULL, [Content] ntext NULL, [SendId] int NOT NULL DEFAULT (0), [SendName] nvarchar(255) NULL, [SendTime] datetime NULL, [ReceiveId] int NOT NULL DEFAULT (0), [ReceiveDepartment] ntext NULL, [ReceiveDepartmentId] ntext NULL, [ReceiveUser] ntext NULL, [ReceiveUserId] ntext NULL, [SendFile] ntext NULL, [IsRead] bit NOT NULL DEFAULT (0), [TypeId] int NOT NULL DEFAULT (0))
GO
-- 会员扩展（userextra 模块 5-8）：会员空间与空间模板和页面、在线客服参数、客服人员、机器人问答
CREATE TABLE [D_UserSpace] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [TemplateId] int NOT NULL DEFAULT (0), [IsShow] int NOT NULL DEFAULT (1), [Code] ntext NULL, [Domain] nvarchar(255) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_UserSpace_Template] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Image] nvarchar(255) NULL, [Folder] nvarchar(255) NULL, [UserGroup] nvarchar(255) NULL DEFAULT (N','), [IsShow] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_UserSpace_Page] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [EnName] nvarchar(255) NULL, [Template] nvarchar(255) NULL, [IsShow] bit NOT NULL DEFAULT (1), [PageType] int NOT NULL DEFAULT (0), [ModelId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_SiteKF] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [IsOnline] bit NOT NULL DEFAULT (1), [IsMessage] int NOT NULL DEFAULT (1), [ClearMessage] bit NOT NULL DEFAULT (0), [RobotName] nvarchar(255) NULL DEFAULT (N'小琳'), [RobotWelcome] nvarchar(255) NULL DEFAULT (N'您好，请问有什么可以帮您？'), [RobotNotLanguage] nvarchar(255) NULL DEFAULT (N'对不起，我还不明白您的问题。'), [WordCount] int NOT NULL DEFAULT (200), [UrlTemplate] nvarchar(255) NULL DEFAULT (N'kf/url.html'), [RobotTemplate] nvarchar(255) NULL DEFAULT (N'kf/robot.html'), [PeopleTemplate] nvarchar(255) NULL DEFAULT (N'kf/people.html'), [Width] nvarchar(255) NULL DEFAULT (N'500'), [Height] nvarchar(255) NULL DEFAULT (N'400'), [Folder] nvarchar(255) NULL DEFAULT (N'kf'))
GO
CREATE TABLE [D_KF_User] ([UserId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserName] nvarchar(255) NULL, [PassWord] nvarchar(255) NULL, [Name] nvarchar(255) NULL, [Number] nvarchar(255) NULL, [TrueName] nvarchar(255) NULL, [Tel] nvarchar(255) NULL, [Email] nvarchar(255) NULL, [Address] nvarchar(255) NULL, [Welcome] nvarchar(255) NULL, [Content] ntext NULL, [IsOnline] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_KF_Robot] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Title] nvarchar(255) NULL, [Content] ntext NULL, [Click] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_SiteKF] ([RobotName]) VALUES (N'小琳')
GO
UPDATE [D_SiteUser] SET [EmailBackPassContent]=N'<p>{UserName}，您好：</p><p>请打开下面的链接设置 {SiteName} 的新密码（三天内有效）：</p><p><a href="{Url}">{Url}</a></p>'
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1720,N'会员空间',8,2,1,N'fa-home')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1721,N'空间模板',1720,1,N'images/folder.gif',1,N'userspace/templatelist.aspx',1721,N'空间模板',N'添加',N'userspace/settemplate.aspx',1722,N'添加空间模板',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1723,N'空间页面',1720,2,N'images/folder.gif',1,N'userspace/pagelist.aspx',1723,N'空间页面',N'添加',N'userspace/setpage.aspx',1724,N'添加空间页面',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1730,N'在线客服',11,7,1,N'fa-comments')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1731,N'客服参数',1730,1,N'images/folder.gif',1,N'kf/sitekf.aspx',1731,N'客服参数',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1732,N'客服人员',1730,2,N'images/folder.gif',1,N'kf/userlist.aspx',1732,N'客服人员',N'添加',N'kf/setuser.aspx',1733,N'添加客服人员',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1734,N'机器人问答',1730,3,N'images/folder.gif',1,N'kf/robotlist.aspx',1734,N'机器人问答',N'添加',N'kf/setrobot.aspx',1735,N'添加机器人问答',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1736,N'生成机器人',1730,4,N'images/folder.gif',1,N'kf/createrobot.aspx',1736,N'生成机器人',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1721,N'空间模板',N'userspace/templatelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1722,N'添加空间模板',N'userspace/settemplate.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1723,N'空间页面',N'userspace/pagelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1724,N'添加空间页面',N'userspace/setpage.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1731,N'客服参数',N'kf/sitekf.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1732,N'客服人员',N'kf/userlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1733,N'添加客服人员',N'kf/setuser.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1734,N'机器人问答',N'kf/robotlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1735,N'添加机器人问答',N'kf/setrobot.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1736,N'生成机器人',N'kf/createrobot.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 商城：付款方式、支付平台、银行、送货方式、配送信息、商品规格、订单、资金记录、收货地址
CREATE TABLE [D_ShopPaymentType] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ClassId] int NOT NULL DEFAULT (1), [Content] ntext NULL, [IsDefault] bit NOT NULL DEFAULT (0), [IsDisabled] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_ShopPayPlatform] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [PlatformName] nvarchar(255) NULL, [PlatformId] nvarchar(50) NULL, [AccountsId] nvarchar(255) NULL, [md5] nvarchar(255) NULL, [CommissionCharge] decimal(18,2) NOT NULL DEFAULT (0), [IsDefault] bit NOT NULL DEFAULT (0), [IsDisabled] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_ShopBank] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [BankName] nvarchar(255) NULL, [BankAddress] nvarchar(255) NULL, [CardNumber] nvarchar(255) NULL, [UserName] nvarchar(255) NULL, [BankImage] nvarchar(255) NULL, [Content] ntext NULL, [IsDefault] bit NOT NULL DEFAULT (0), [IsDisabled] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_ShopDeliverType] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Code] nvarchar(50) NULL, [ChargeType] int NOT NULL DEFAULT (1), [Price] ntext NULL, [Insured] ntext NULL, [IsOffers] bit NOT NULL DEFAULT (0), [Offers] ntext NULL, [AreaValue] ntext NULL, [Content] ntext NULL, [IsDefault] bit NOT NULL DEFAULT (0), [IsDisabled] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_ShopDistributionAddress] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(255) NULL, [AreaValue] nvarchar(500) NULL, [Consignee] nvarchar(255) NULL, [Email] nvarchar(255) NULL, [Address] nvarchar(500) NULL, [Zipcode] nvarchar(50) NULL, [Tel] nvarchar(50) NULL, [GoodTime] nvarchar(255) NULL, [DeliverTypeId] int NOT NULL DEFAULT (0), [PaymentTypeId] int NOT NULL DEFAULT (0), [PayPlatformId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Specifications] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ShowType] int NOT NULL DEFAULT (1), [Content] ntext NULL, [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_ShopOrders] ([OrderId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [OrderNum] nvarchar(50) NULL, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(255) NULL, [AreaValue] nvarchar(500) NULL, [Consignee] nvarchar(255) NULL, [Address] nvarchar(500) NULL, [Tel] nvarchar(50) NULL, [Email] nvarchar(255) NULL, [Zipcode] nvarchar(50) NULL, [DeliverTime] nvarchar(255) NULL, [DeliverTypeId] int NOT NULL DEFAULT (0), [PaymentTypeId] int NOT NULL DEFAULT (0), [PayPlatformId] int NOT NULL DEFAULT (0), [OutTreatment] nvarchar(255) NULL, [TatalMoney] decimal(18,2) NOT NULL DEFAULT (0), [TatalPrice] decimal(18,2) NOT NULL DEFAULT (0), [DeliverPrice] decimal(18,2) NOT NULL DEFAULT (0), [DeliverOffersPrice] decimal(18,2) NOT NULL DEFAULT (0), [DeliverInsuredPrice] decimal(18,2) NOT NULL DEFAULT (0), [OnlinePayPrice] decimal(18,2) NOT NULL DEFAULT (0), [Content] ntext NULL, [Status] int NOT NULL DEFAULT (0), [PaymentStatus] int NOT NULL DEFAULT (0), [DeliverStatus] int NOT NULL DEFAULT (0), [DeliverNumber] nvarchar(255) NULL, [AddTime] datetime NULL, [FanXian] int NOT NULL DEFAULT (0))
GO
CREATE TABLE [D_ShopOrderItem] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [OrderId] int NOT NULL DEFAULT (0), [ModelId] int NOT NULL DEFAULT (0), [ColId] int NOT NULL DEFAULT (0), [InfoId] int NOT NULL DEFAULT (0), [Name] nvarchar(255) NULL, [Picture] nvarchar(255) NULL, [Unit] nvarchar(50) NULL, [Weight] nvarchar(50) NULL, [MarketPrice] decimal(18,2) NOT NULL DEFAULT (0), [RealPrice] decimal(18,2) NOT NULL DEFAULT (0), [Number] int NOT NULL DEFAULT (0), [Subtotal] decimal(18,2) NOT NULL DEFAULT (0))
GO
CREATE TABLE [D_ShopAccounts] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(255) NULL, [OrderNum] nvarchar(50) NULL, [OrderType] int NOT NULL DEFAULT (1), [PayType] int NOT NULL DEFAULT (1), [PayPlatform] nvarchar(255) NULL, [PayBank] nvarchar(255) NULL, [MoneyType] nvarchar(50) NULL, [Price] decimal(18,2) NOT NULL DEFAULT (0), [PayStatus] int NOT NULL DEFAULT (0), [Content] nvarchar(500) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_ShopAddress] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [Name] nvarchar(255) NULL, [Tel] nvarchar(50) NULL, [Email] nvarchar(255) NULL, [Province] int NOT NULL DEFAULT (0), [City] int NOT NULL DEFAULT (0), [Area] int NOT NULL DEFAULT (0), [Address] nvarchar(500) NULL, [IsDefault] bit NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1500,N'商城设置',10,1,1,N'fa-cog')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1510,N'订单管理',10,2,1,N'fa-list')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1501,N'付款方式',1500,1,N'images/folder.gif',1,N'shop/PaymentTypeList.aspx',1500,N'付款方式',N'添加',N'shop/SetPaymentType.aspx',1501,N'添加付款方式',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1502,N'支付平台',1500,2,N'images/folder.gif',1,N'shop/PayPlatformList.aspx',1502,N'支付平台',N'添加',N'shop/SetPayPlatform.aspx',1503,N'添加支付平台',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1503,N'银行帐户',1500,3,N'images/folder.gif',1,N'shop/BankList.aspx',1504,N'银行帐户',N'添加',N'shop/SetBank.aspx',1505,N'添加银行帐户',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1504,N'送货方式',1500,4,N'images/folder.gif',1,N'shop/DeliverTypeList.aspx',1506,N'送货方式',N'添加',N'shop/SetDeliverType.aspx',1507,N'添加送货方式',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1505,N'商品规格',1500,5,N'images/folder.gif',1,N'shop/specificationslist.aspx',1508,N'商品规格',N'添加',N'shop/setspecifications.aspx',1509,N'添加商品规格',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1506,N'配送信息',1500,6,N'images/page.gif',1,N'shop/ShopDistributionAddress.aspx',1510,N'配送信息',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1520,N'生成购物车页',1500,7,N'images/page.gif',1,N'shop/CreateShopCart.aspx',1512,N'生成购物车页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1521,N'生成结算页',1500,8,N'images/page.gif',1,N'shop/CreateCheckOut.aspx',1513,N'生成结算页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1522,N'生成完成页',1500,9,N'images/page.gif',1,N'shop/CreateDone.aspx',1514,N'生成完成页',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1511,N'订单列表',1510,1,N'images/page.gif',1,N'shop/OrdersList.aspx',1511,N'订单列表',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1500,N'付款方式',N'shop/PaymentTypeList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1501,N'添加付款方式',N'shop/SetPaymentType.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1502,N'支付平台',N'shop/PayPlatformList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1503,N'添加支付平台',N'shop/SetPayPlatform.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1504,N'银行帐户',N'shop/BankList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1505,N'添加银行帐户',N'shop/SetBank.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1506,N'送货方式',N'shop/DeliverTypeList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1507,N'添加送货方式',N'shop/SetDeliverType.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1508,N'商品规格',N'shop/specificationslist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1509,N'添加商品规格',N'shop/setspecifications.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1510,N'配送信息',N'shop/ShopDistributionAddress.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1511,N'订单列表',N'shop/OrdersList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1512,N'生成购物车页',N'shop/CreateShopCart.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1513,N'生成结算页',N'shop/CreateCheckOut.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1514,N'生成完成页',N'shop/CreateDone.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 会员的其他功能（userextra 模块 1-4）：短消息、好友、在线聊天、收藏、举报
ALTER TABLE [D_Report] ADD [UserId] int NOT NULL DEFAULT (0)
GO
CREATE TABLE [D_SiteChat] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Freshen] int NOT NULL DEFAULT (1))
GO
INSERT INTO [D_SiteChat] ([Name],[Freshen]) VALUES (N'会员在线聊天',1)
GO
CREATE TABLE [D_UserOnline] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(50) NULL, [LastTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1700,N'站内短信',1200,20,N'images/folder.gif',1,N'message/MessageList.aspx',1700,N'站内短信',N'发送',N'message/SetMessage.aspx',1701,N'发送短信',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1701,N'短信回收站',1200,21,N'images/folder.gif',1,N'message/Recycle.aspx',1702,N'短信回收站',N'',N'',0,N'',0,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1700,N'站内短信',N'message/MessageList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1701,N'发送短信',N'message/SetMessage.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1702,N'短信回收站',N'message/Recycle.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (910,N'生成表单内容页',900,8,N'images/folder.gif',1,N'create/CreateFormInfo.aspx',910,N'生成表单内容页',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (910,N'生成表单内容页',N'create/CreateFormInfo.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 自定义表单模块：表单的设置（上传、说明、时间限制、会员组、提交一次、积分、验证码、模板、提交后跳转）
ALTER TABLE [D_Form] ADD [UploadPath] nvarchar(255) NULL
ALTER TABLE [D_Form] ADD [UploadSize] int NOT NULL DEFAULT (0)
ALTER TABLE [D_Form] ADD [FormDesc] ntext NULL
ALTER TABLE [D_Form] ADD [IsUnlockTime] bit NOT NULL DEFAULT (0)
ALTER TABLE [D_Form] ADD [StartTime] datetime NULL
ALTER TABLE [D_Form] ADD [EndTime] datetime NULL
ALTER TABLE [D_Form] ADD [GroupIdStr] nvarchar(255) NULL
ALTER TABLE [D_Form] ADD [IsSubmitNum] bit NOT NULL DEFAULT (0)
ALTER TABLE [D_Form] ADD [Integral] int NOT NULL DEFAULT (0)
ALTER TABLE [D_Form] ADD [IsValidate] bit NOT NULL DEFAULT (0)
ALTER TABLE [D_Form] ADD [AdminTemplate] nvarchar(255) NULL
ALTER TABLE [D_Form] ADD [UserTemplate] nvarchar(255) NULL
ALTER TABLE [D_Form] ADD [HtmlTemplate] nvarchar(255) NULL
ALTER TABLE [D_Form] ADD [Skip] ntext NULL
ALTER TABLE [D_Form] ADD [UpdateTime] datetime NULL
GO
-- 自定义表单的后台菜单（模型管理 >> 表单管理）
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1302,N'表单管理',6,2,1,N'fa-list-alt')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1303,N'自定义表单',1302,1,N'images/folder.gif',1,N'form/FormList.aspx',1302,N'自定义表单',N'添加',N'form/SetForm.aspx',1303,N'添加表单',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1304,N'表单录入界面',1302,2,N'images/folder.gif',1,N'form/FormWebList.aspx',1304,N'表单录入界面',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1305,N'投票管理',1302,3,N'images/folder.gif',1,N'form/votelist.aspx',1305,N'投票管理',N'添加',N'form/setvote.aspx',1306,N'添加投票',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1306,N'投票样式',1302,4,N'images/folder.gif',1,N'form/votestyle.aspx',1307,N'投票样式',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1302,N'自定义表单',N'form/FormList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1303,N'添加表单',N'form/SetForm.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1304,N'表单录入界面',N'form/FormWebList.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1305,N'投票管理',N'form/votelist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1306,N'添加投票',N'form/setvote.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1307,N'投票样式',N'form/votestyle.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 考试系统：试卷分类的其余字段、考试设置、试题、试卷、试卷题型、考试结果
ALTER TABLE [D_ExamClass] ADD [EnName] nvarchar(255) NULL
GO
ALTER TABLE [D_ExamClass] ADD [Image] nvarchar(255) NULL
GO
ALTER TABLE [D_ExamClass] ADD [KeyWords] nvarchar(255) NULL
GO
ALTER TABLE [D_ExamClass] ADD [Description] ntext NULL
GO
ALTER TABLE [D_ExamClass] ADD [Template] nvarchar(255) NULL
GO
ALTER TABLE [D_ExamClass] ADD [MobileTemplate] nvarchar(255) NULL
GO
ALTER TABLE [D_ExamClass] ADD [IsCreate] bit NOT NULL DEFAULT (0)
GO
ALTER TABLE [D_ExamClass] ADD [SaveDir] int NOT NULL DEFAULT (0)
GO
ALTER TABLE [D_ExamClass] ADD [ExpandName] nvarchar(50) NULL
GO
ALTER TABLE [D_ExamClass] ADD [AddTime] datetime NULL
GO
ALTER TABLE [D_ExamClass] ADD [UpdateTime] datetime NULL
GO
CREATE TABLE [D_SiteExam] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Template] nvarchar(255) NULL, [IsCreatePage] bit NOT NULL DEFAULT (0), [ExpandName] nvarchar(50) NULL, [Folder] nvarchar(255) NULL, [KeyWords] nvarchar(255) NULL, [Description] ntext NULL, [Integral] int NOT NULL DEFAULT (0), [Point] int NOT NULL DEFAULT (0), [ShowIntegral] bit NOT NULL DEFAULT (0), [ShowPoint] bit NOT NULL DEFAULT (0), [AnswerTitle] ntext NULL, [TransitionPage] bit NOT NULL DEFAULT (0), [TransitionExpandName] nvarchar(50) NULL, [TransitionTemplate] nvarchar(255) NULL, [MobileTemplate] nvarchar(255) NULL, [MobileTransitionTemplate] nvarchar(255) NULL)
GO
INSERT INTO [D_SiteExam] ([Name],[Template],[IsCreatePage],[ExpandName],[Folder],[KeyWords],[Description],[Integral],[Point],[ShowIntegral],[ShowPoint],[AnswerTitle],[TransitionPage],[TransitionExpandName],[TransitionTemplate],[MobileTemplate],[MobileTransitionTemplate]) VALUES (N'在线考试系统',N'exam/index.html',0,N'html',N'exam',N'',N'',0,0,1,1,N'',0,N'html',N'exam/transition.html',N'exam/index.html',N'exam/transition.html')
GO
CREATE TABLE [D_Exam_Theme] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ClassId] int NOT NULL DEFAULT (0), [ClassName] nvarchar(255) NULL, [Question] ntext NULL, [TypeValue] nvarchar(50) NULL, [SelectType] int NOT NULL DEFAULT (0), [SelectLetter] int NOT NULL DEFAULT (0), [ShowRows] int NOT NULL DEFAULT (0), [Kaodian] ntext NULL, [Parse] ntext NULL, [Content] ntext NULL, [Answer] ntext NULL, [Soft] ntext NULL, [IsAlone] int NOT NULL DEFAULT (0), [Difficult] int NOT NULL DEFAULT (0), [Status] int NOT NULL DEFAULT (0), [UserId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Exam_Paper] ([ItemId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Number] nvarchar(255) NULL, [ColId] int NOT NULL DEFAULT (0), [ColName] nvarchar(255) NULL, [SaveDir] int NOT NULL DEFAULT (0), [FileName] int NOT NULL DEFAULT (0), [TimeLimit] int NOT NULL DEFAULT (0), [TotalFraction] int NOT NULL DEFAULT (0), [HeGeFraction] int NOT NULL DEFAULT (0), [Type] int NOT NULL DEFAULT (0), [StartTime] datetime NULL, [EndTime] datetime NULL, [AdvanceTime] int NOT NULL DEFAULT (0), [BelateTime] int NOT NULL DEFAULT (0), [DelayTime] int NOT NULL DEFAULT (0), [Power] int NOT NULL DEFAULT (2), [UserGroup] ntext NULL, [PowerUser] ntext NULL, [PowerUserId] ntext NULL, [AnswerNum] int NOT NULL DEFAULT (0), [Template] nvarchar(255) NULL, [TransitionTemplate] nvarchar(255) NULL, [MobileTemplate] nvarchar(255) NULL, [MobileTransitionTemplate] nvarchar(255) NULL, [IsCreateTransition] bit NOT NULL DEFAULT (0), [IsThemeSave] bit NOT NULL DEFAULT (0), [Integral] int NOT NULL DEFAULT (0), [Point] decimal(18,2) NOT NULL DEFAULT (0), [RandomTime] int NOT NULL DEFAULT (0), [Image] nvarchar(255) NULL, [KeyWords] nvarchar(255) NULL, [Description] ntext NULL, [Click] int NOT NULL DEFAULT (0), [IsStart] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Exam_PaperItem] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ItemId] int NOT NULL DEFAULT (0), [Title] nvarchar(255) NULL, [ThemeType] int NOT NULL DEFAULT (1), [ThemeValue] decimal(18,2) NOT NULL DEFAULT (0), [LessValue] decimal(18,2) NOT NULL DEFAULT (0), [ThemeSource] int NOT NULL DEFAULT (1), [HandTheme] ntext NULL, [AutoTheme] ntext NULL, [KongNum] int NOT NULL DEFAULT (0), [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_Exam_Result] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserId] int NOT NULL DEFAULT (0), [UserName] nvarchar(255) NULL, [ItemId] int NOT NULL DEFAULT (0), [ItemName] nvarchar(255) NULL, [Number] nvarchar(255) NULL, [Theme] ntext NULL, [Result] ntext NULL, [ThemeScore] ntext NULL, [Subtotal] ntext NULL, [TotalScore] decimal(18,2) NOT NULL DEFAULT (0), [Status] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1600,N'考试系统',700,30,N'images/folder.gif',1,N'exam.aspx',1600,N'考试系统后台',N'',N'',0,N'',0,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1600,N'考试系统后台',N'exam.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
SET IDENTITY_INSERT [D_Style] ON
INSERT INTO [D_Style] ([StyleId],[Name],[TableName],[Html],[UseType],[AddTime],[UpdateTime]) VALUES (1600,N'试卷列表',N'D_Exam_Paper',N'<div><a href="{D_F_ExamUrl}">{D_F_Name}</a></div>',-4,GETDATE(),GETDATE())
SET IDENTITY_INSERT [D_Style] OFF
GO
-- 办公 OA（oa 模块 4-6）：文件夹与文件、流程与节点、办理中的工作与日志
CREATE TABLE [D_OA_Folder] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Number] nvarchar(255) NULL, [Content] ntext NULL, [TypeId] int NOT NULL DEFAULT (1), [AdminId] int NOT NULL DEFAULT (0), [TrueName] nvarchar(255) NULL, [DepartmentId] int NOT NULL DEFAULT (0), [ParentId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL)
GO
CREATE TABLE [D_OA_File] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [fileName] nvarchar(255) NULL, [filePath] nvarchar(255) NULL, [fileSize] nvarchar(50) NULL, [fileNumber] nvarchar(255) NULL, [IsPersonal] bit NOT NULL DEFAULT (0), [IsDepartment] bit NOT NULL DEFAULT (0), [PerFolderId] int NOT NULL DEFAULT (0), [DepFolderId] int NOT NULL DEFAULT (0), [AdminId] int NOT NULL DEFAULT (0), [TrueName] nvarchar(255) NULL, [DepartmentId] int NOT NULL DEFAULT (0), [Content] ntext NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_OA_Flow] ([FlowId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [ModelId] int NOT NULL DEFAULT (0), [InsertWebId] int NOT NULL DEFAULT (0), [IsWorkUser] int NOT NULL DEFAULT (0), [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_OA_FlowNode] ([NodeId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [FlowId] int NOT NULL DEFAULT (0), [Name] nvarchar(255) NULL, [NodeType] int NOT NULL DEFAULT (3), [AuditingMode] int NOT NULL DEFAULT (1), [UserPowerId] ntext NULL, [UserPower] ntext NULL, [OrderId] int NOT NULL DEFAULT (0), [Content] ntext NULL, [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_OA_WorkFlow] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [FlowId] int NOT NULL DEFAULT (0), [InfoId] int NOT NULL DEFAULT (0), [Name] nvarchar(255) NULL, [NodeId] int NOT NULL DEFAULT (0), [NodeName] nvarchar(255) NULL, [UserPowerId] ntext NULL, [Status] int NOT NULL DEFAULT (0), [AdminId] int NOT NULL DEFAULT (0), [ApplyUser] nvarchar(255) NULL, [ApplyTime] datetime NULL)
GO
CREATE TABLE [D_OA_WorkFlowLog] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [FlowId] int NOT NULL DEFAULT (0), [InfoId] int NOT NULL DEFAULT (0), [NodeId] int NOT NULL DEFAULT (0), [NodeName] nvarchar(255) NULL, [Content] ntext NULL, [TypeId] int NOT NULL DEFAULT (1), [TypeValue] nvarchar(50) NULL, [AdminId] int NOT NULL DEFAULT (0), [TrueName] nvarchar(255) NULL, [AddTime] datetime NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1820,N'办公流程',11,9,1,N'fa-sitemap')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1821,N'新建工作',1820,1,N'images/folder.gif',1,N'oa/flow/workflow.aspx',1821,N'新建工作',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1822,N'待办工作',1820,2,N'images/folder.gif',1,N'oa/flow/nowworkflow.aspx',1822,N'待办工作',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1823,N'我的工作',1820,3,N'images/folder.gif',1,N'oa/flow/myworkflow.aspx',1823,N'我的工作',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1824,N'流程信息',1820,4,N'images/folder.gif',1,N'oa/ShowInfo.aspx',1824,N'流程信息',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1825,N'流程管理',1820,5,N'images/folder.gif',1,N'oa/flow/flowlist.aspx',1825,N'流程管理',N'添加',N'oa/flow/setflow.aspx',1826,N'创建流程',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1827,N'个人文件',1820,6,N'images/folder.gif',1,N'oa/file/personal.aspx',1827,N'个人文件',N'上传',N'oa/file/setfile.aspx',1829,N'上传文件',1,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1828,N'部门文件',1820,7,N'images/folder.gif',1,N'oa/file/department.aspx',1828,N'部门文件',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1821,N'新建工作',N'oa/flow/workflow.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1822,N'待办工作',N'oa/flow/nowworkflow.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1823,N'我的工作',N'oa/flow/myworkflow.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1824,N'流程信息',N'oa/ShowInfo.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1825,N'流程管理',N'oa/flow/flowlist.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1826,N'创建流程',N'oa/flow/setflow.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1827,N'个人文件',N'oa/file/personal.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1828,N'部门文件',N'oa/file/department.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1829,N'上传文件',N'oa/file/setfile.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO
-- 短信（weixin 模块 4）：每个短信平台的设置一行
CREATE TABLE [D_SMS] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [UserName] nvarchar(255) NULL, [PassWord] nvarchar(255) NULL, [UserKey] nvarchar(255) NULL)
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1920,N'手机短信',11,8,1,N'fa-mobile')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1921,N'发送短信',1920,1,N'images/folder.gif',1,N'sms/send.aspx',1920,N'发送短信',N'',N'',0,N'',0,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1922,N'短信宝设置',1920,2,N'images/folder.gif',1,N'sms/smsbao/setconfig.aspx',1921,N'短信宝设置',N'',N'',0,N'',0,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1923,N'一信通设置',1920,3,N'images/folder.gif',1,N'sms/1xinxicn/setconfig.aspx',1922,N'一信通设置',N'',N'',0,N'',0,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1924,N'企信三通设置',1920,4,N'images/folder.gif',1,N'sms/qixinsantong/setconfig.aspx',1923,N'企信三通设置',N'',N'',0,N'',0,N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Name2],[Url2],[UrlId2],[LinkText2],[IsLink2],[Fa]) VALUES (1925,N'阿里云短信设置',1920,5,N'images/folder.gif',1,N'sms/aliyun/setconfig.aspx',1924,N'阿里云短信设置',N'',N'',0,N'',0,N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1920,N'发送短信',N'sms/send.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1921,N'短信宝设置',N'sms/smsbao/setconfig.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1922,N'一信通设置',N'sms/1xinxicn/setconfig.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1923,N'企信三通设置',N'sms/qixinsantong/setconfig.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1924,N'阿里云短信设置',N'sms/aliyun/setconfig.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
CREATE TABLE [D_WeiXin] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [appid] nvarchar(255) NULL, [appsercet] nvarchar(255) NULL, [token] nvarchar(255) NULL, [apikey] nvarchar(255) NULL, [partner] nvarchar(255) NULL, [usermodel] int NOT NULL DEFAULT (1), [codescale] int NOT NULL DEFAULT (4), [codeversion] int NOT NULL DEFAULT (7), [codexy] nvarchar(255) NULL DEFAULT (N'0,0'), [codelogo] int NOT NULL DEFAULT (0), [userface] int NOT NULL DEFAULT (0), [userfacewh] nvarchar(255) NULL DEFAULT (N'0,0'), [userfacexy] nvarchar(255) NULL DEFAULT (N'0,0'), [showtext] int NOT NULL DEFAULT (0), [textfontsize] int NOT NULL DEFAULT (14), [textfontname] nvarchar(255) NULL, [textfontcolor] nvarchar(255) NULL DEFAULT (N'#000000'), [textbold] bit NOT NULL DEFAULT (0), [textxy] nvarchar(255) NULL DEFAULT (N'0,0'), [regmoney] int NOT NULL DEFAULT (0), [yaoqingmoney] int NOT NULL DEFAULT (0), [welcome] ntext NULL, [haibaobg] nvarchar(255) NULL, [logo] nvarchar(255) NULL, [callhaibaotxt] nvarchar(255) NULL, [senderName] nvarchar(255) NULL, [wishingWord] nvarchar(255) NULL, [certpath] nvarchar(255) NULL, [regmoneymessage] bit NOT NULL DEFAULT (0), [yaoqingregmessage] bit NOT NULL DEFAULT (0), [yaoqingregmoneymessage] bit NOT NULL DEFAULT (0), [regmoneymessageText] ntext NULL, [yaoqingregmessageText] ntext NULL, [yaoqingregmoneymessageText] ntext NULL, [shopticheng] nvarchar(255) NULL, [shoptichengtime] int NOT NULL DEFAULT (0), [shoporderstxt] ntext NULL, [shoppaytxt] ntext NULL, [shopfahuotxt] ntext NULL, [shopshouhuotxt] ntext NULL, [shopxiaoshoutxt] ntext NULL, [shopshourutxt] ntext NULL, [adminopen] ntext NULL, [receiveregmessage] ntext NULL, [receiveordermessage] ntext NULL, [receivepaymessage] ntext NULL, [receiveshouhuomessage] ntext NULL)
GO
INSERT INTO [D_WeiXin] ([appid],[appsercet],[token],[apikey],[partner],[welcome],[textfontname],[certpath],[shopticheng]) VALUES (N'',N'',N'',N'',N'',N'欢迎关注',N'DejaVu Sans',N'',N'')
GO
CREATE TABLE [D_WeiXinMenu] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [onename] nvarchar(255) NULL, [oneaction] nvarchar(255) NULL DEFAULT (N'view'), [onecontent] nvarchar(255) NULL, [onesubname1] nvarchar(255) NULL, [onesubaction1] nvarchar(255) NULL DEFAULT (N'view'), [onesubcontent1] nvarchar(255) NULL, [onesubname2] nvarchar(255) NULL, [onesubaction2] nvarchar(255) NULL DEFAULT (N'view'), [onesubcontent2] nvarchar(255) NULL, [onesubname3] nvarchar(255) NULL, [onesubaction3] nvarchar(255) NULL DEFAULT (N'view'), [onesubcontent3] nvarchar(255) NULL, [onesubname4] nvarchar(255) NULL, [onesubaction4] nvarchar(255) NULL DEFAULT (N'view'), [onesubcontent4] nvarchar(255) NULL, [onesubname5] nvarchar(255) NULL, [onesubaction5] nvarchar(255) NULL DEFAULT (N'view'), [onesubcontent5] nvarchar(255) NULL, [twoname] nvarchar(255) NULL, [twoaction] nvarchar(255) NULL DEFAULT (N'view'), [twocontent] nvarchar(255) NULL, [twosubname1] nvarchar(255) NULL, [twosubaction1] nvarchar(255) NULL DEFAULT (N'view'), [twosubcontent1] nvarchar(255) NULL, [twosubname2] nvarchar(255) NULL, [twosubaction2] nvarchar(255) NULL DEFAULT (N'view'), [twosubcontent2] nvarchar(255) NULL, [twosubname3] nvarchar(255) NULL, [twosubaction3] nvarchar(255) NULL DEFAULT (N'view'), [twosubcontent3] nvarchar(255) NULL, [twosubname4] nvarchar(255) NULL, [twosubaction4] nvarchar(255) NULL DEFAULT (N'view'), [twosubcontent4] nvarchar(255) NULL, [twosubname5] nvarchar(255) NULL, [twosubaction5] nvarchar(255) NULL DEFAULT (N'view'), [twosubcontent5] nvarchar(255) NULL, [threename] nvarchar(255) NULL, [threeaction] nvarchar(255) NULL DEFAULT (N'view'), [threecontent] nvarchar(255) NULL, [threesubname1] nvarchar(255) NULL, [threesubaction1] nvarchar(255) NULL DEFAULT (N'view'), [threesubcontent1] nvarchar(255) NULL, [threesubname2] nvarchar(255) NULL, [threesubaction2] nvarchar(255) NULL DEFAULT (N'view'), [threesubcontent2] nvarchar(255) NULL, [threesubname3] nvarchar(255) NULL, [threesubaction3] nvarchar(255) NULL DEFAULT (N'view'), [threesubcontent3] nvarchar(255) NULL, [threesubname4] nvarchar(255) NULL, [threesubaction4] nvarchar(255) NULL DEFAULT (N'view'), [threesubcontent4] nvarchar(255) NULL, [threesubname5] nvarchar(255) NULL, [threesubaction5] nvarchar(255) NULL DEFAULT (N'view'), [threesubcontent5] nvarchar(255) NULL)
GO
INSERT INTO [D_WeiXinMenu] ([onename]) VALUES (N'')
GO
SET IDENTITY_INSERT [D_Iframe] ON
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[ShowType],[Fa]) VALUES (1900,N'微信管理',11,9,1,N'fa-weixin')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1901,N'微信参数',1900,1,N'images/page.gif',1,N'weixin/site.aspx',1900,N'微信参数',N'')
INSERT INTO [D_Iframe] ([Id],[Name],[ParentId],[OrderId],[Images],[IsLink],[Url],[UrlId],[LinkText],[Fa]) VALUES (1902,N'微信菜单',1900,2,N'images/page.gif',1,N'weixin/createmenu.aspx',1901,N'微信菜单',N'')
SET IDENTITY_INSERT [D_Iframe] OFF
GO
SET IDENTITY_INSERT [D_IframeUrl] ON
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1900,N'微信参数',N'weixin/site.aspx')
INSERT INTO [D_IframeUrl] ([Id],[Name],[Url]) VALUES (1901,N'微信菜单',N'weixin/createmenu.aspx')
SET IDENTITY_INSERT [D_IframeUrl] OFF
GO

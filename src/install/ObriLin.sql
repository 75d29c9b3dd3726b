CREATE TABLE [D_Site] ([SiteId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [SiteName] nvarchar(100) NULL, [SiteUrl] nvarchar(200) NULL, [IsOpenCertCode] bit NOT NULL DEFAULT (0))
GO
INSERT INTO [D_Site] ([SiteName],[SiteUrl],[IsOpenCertCode]) VALUES (N'ObriLin',N'http://127.0.0.1:8080/',0)
GO
CREATE TABLE [D_PowerGroup] ([PowerId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [GroupName] nvarchar(50) NULL, [GroupDesc] nvarchar(500) NULL, [PowerGroupStr] ntext NULL, [InfoStr] ntext NULL, [FormStr] ntext NULL, [ShopPower] ntext NULL, [OaPower] ntext NULL, [ExamPower] ntext NULL, [IframeId] int NOT NULL DEFAULT (1), [FengGe] int NOT NULL DEFAULT (1), [IsSystem] bit NOT NULL DEFAULT (0), [AdminId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
INSERT INTO [D_PowerGroup] ([GroupName],[GroupDesc],[PowerGroupStr],[IframeId],[FengGe],[IsSystem],[AdminId],[AddTime],[UpdateTime]) VALUES (N'超级管理员',N'拥有全部权限',N'',1,1,1,0,GETDATE(),GETDATE())
GO
CREATE TABLE [D_Admin] ([AdminId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserName] nvarchar(50) NULL, [PassWord] nvarchar(50) NULL, [TrueName] nvarchar(50) NULL, [GroupId] int NOT NULL DEFAULT (0), [PowerId] int NOT NULL DEFAULT (0), [IsCustomPower] bit NOT NULL DEFAULT (0), [IsLock] bit NOT NULL DEFAULT (0), [LoginNum] int NOT NULL DEFAULT (0), [LastLoginTime] datetime NULL, [LastLoginIp] nvarchar(50) NULL, [AddTime] datetime NULL)
GO
CREATE TABLE [D_UserModel] ([ModelId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ModelName] nvarchar(50) NULL, [TableName] nvarchar(50) NULL, [ModelDesc] nvarchar(500) NULL, [IsValidate] bit NOT NULL DEFAULT (0), [Template] nvarchar(200) NULL, [AdminTemplate] nvarchar(200) NULL, [IsHtml] bit NOT NULL DEFAULT (0), [IsReg] bit NOT NULL DEFAULT (1), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO
CREATE TABLE [D_InfoModel] ([ModelId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [ModelName] nvarchar(50) NULL, [ModelEnName] nvarchar(50) NULL, [TableName] nvarchar(50) NULL, [ModelUnit] nvarchar(20) NULL, [ModelDesc] nvarchar(500) NULL, [ModelType] int NOT NULL DEFAULT (1), [UploadPath] nvarchar(200) NULL, [UploadSize] int NOT NULL DEFAULT (1024), [OrderId] int NOT NULL DEFAULT (0), [AddTime] datetime NULL, [UpdateTime] datetime NULL)
GO

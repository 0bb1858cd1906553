CREATE TABLE [ArticleCategories] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [ParentId] int,
    [Name] nvarchar(100),
    [State] int NOT NULL,
    [IsHot] bit,
    [RowVersion] rowversion
);
CREATE TABLE [Articles] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [Title] nvarchar(200),
    [Body] ntext,
    [CategoryId] int NOT NULL,
    [SubjectImage] nvarchar(200),
    [PostUserName] nvarchar(100),
    [PostTime] datetime,
    [Clicks] int,
    [RowVersion] rowversion
);
CREATE TABLE [ArticleTags] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [ArticleId] int NOT NULL
);
CREATE TABLE [QuestionCategories] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [Name] nvarchar(100),
    [RowVersion] rowversion
);
CREATE TABLE [Questions] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [Title] nvarchar(200),
    [Body] ntext,
    [CategoryId] int,
    [PostUserName] nvarchar(100),
    [PostTime] datetime,
    [State] int,
    [RowVersion] rowversion
);
CREATE TABLE [Answers] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [QuestionId] int NOT NULL
);
CREATE TABLE [Links] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [Title] nvarchar(100),
    [Url] nvarchar(500),
    [RowVersion] rowversion
);
CREATE TABLE [Resources] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [FileContents] image,
    [ContentType] nvarchar(100),
    [FileName] nvarchar(200),
    [RowVersion] rowversion
);
CREATE TABLE [Authorities] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [Name] nvarchar(100),
    [ArticleCategoryId] int NOT NULL,
    [RowVersion] rowversion
);
CREATE TABLE [UserAuthorities] (
    [Id] int IDENTITY(1,1) PRIMARY KEY,
    [UserName] nvarchar(256),
    [AuthorityId] int
);

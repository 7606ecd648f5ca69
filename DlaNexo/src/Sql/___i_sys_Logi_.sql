CREATE TABLE [dbo].[__i-sys_Logi](
    [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Data] DATETIME NULL,
    [Program] NVARCHAR(100) NULL,
    [IdUzytkownika] INT NULL,
    [Opis] NVARCHAR(MAX) NULL
)
GO

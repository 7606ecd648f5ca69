CREATE TABLE [dbo].[__i-sys_Parametry](
    [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Program] NVARCHAR(100) NULL,
    [Nazwa] NVARCHAR(100) NOT NULL,
    [Wartosc] NVARCHAR(MAX) NULL
)
GO

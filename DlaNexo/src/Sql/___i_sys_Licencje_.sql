CREATE TABLE [dbo].[__i-sys_Licencje](
    [Id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Program] NVARCHAR(100) NOT NULL,
    [Wersja] NVARCHAR(50) NOT NULL,
    [Licencja] NVARCHAR(MAX) NULL,
    [CzyDemo] BIT NULL,
    [DataWaznosci] DATETIME NULL,
    [IloscStanowisk] INT NULL,
    [NrLicencji] NVARCHAR(100) NULL,
    [Dystrybutor] NVARCHAR(255) NULL,
    [Typ] INT NULL,
    [Uzytkownicy] NVARCHAR(MAX) NULL
)
GO

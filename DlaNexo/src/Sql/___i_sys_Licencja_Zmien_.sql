CREATE PROCEDURE [dbo].[__i-sys_Licencja_Zmien]
    @Program NVARCHAR(100),
    @Wersja NVARCHAR(50),
    @Licencja NVARCHAR(MAX),
    @CzyDemo BIT,
    @DataWaznosci DATETIME,
    @IloscStanowisk INT,
    @NrLicencji NVARCHAR(100),
    @Dystrybutor NVARCHAR(255),
    @Typ INT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT * FROM [dbo].[__i-sys_Licencje] WHERE [Program] = @Program AND [Wersja] = @Wersja)
        UPDATE [dbo].[__i-sys_Licencje] SET [Licencja] = @Licencja, [CzyDemo] = @CzyDemo, [DataWaznosci] = @DataWaznosci,
            [IloscStanowisk] = @IloscStanowisk, [NrLicencji] = @NrLicencji, [Dystrybutor] = @Dystrybutor, [Typ] = @Typ
        WHERE [Program] = @Program AND [Wersja] = @Wersja
    ELSE
        INSERT INTO [dbo].[__i-sys_Licencje] ([Program], [Wersja], [Licencja], [CzyDemo], [DataWaznosci], [IloscStanowisk], [NrLicencji], [Dystrybutor], [Typ])
        VALUES (@Program, @Wersja, @Licencja, @CzyDemo, @DataWaznosci, @IloscStanowisk, @NrLicencji, @Dystrybutor, @Typ)
END
GO

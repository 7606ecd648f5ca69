CREATE PROCEDURE [dbo].[__i-sys_Licencja_Daj]
    @Program NVARCHAR(100),
    @Wersja NVARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM [dbo].[__i-sys_Licencje] WHERE [Program] = @Program AND [Wersja] = @Wersja
END
GO

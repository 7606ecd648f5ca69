-- Stand-in for Microsoft SQL Server: seed of the demo nexo database Nexo_Demo (schema ModelDanychContainer).
CREATE TABLE [ModelDanychContainer].[Cenniki] ([Id] INT NOT NULL PRIMARY KEY, [Tytul] NVARCHAR(100) NOT NULL, [Status] INT NOT NULL, [PoziomCen_Id] INT NULL);
INSERT INTO [ModelDanychContainer].[Cenniki] VALUES (1, N'Detaliczna', 1, 1), (2, N'Hurtowa', 1, 2), (3, N'Archiwalna', 0, 3);
CREATE TABLE [ModelDanychContainer].[PoziomyCen] ([Id] INT NOT NULL PRIMARY KEY, [Nazwa] NVARCHAR(100) NOT NULL);
INSERT INTO [ModelDanychContainer].[PoziomyCen] VALUES (1, N'Detaliczna'), (2, N'Hurtowa'), (3, N'Archiwalna');
CREATE TABLE [ModelDanychContainer].[Uzytkownicy] ([Id] INT NOT NULL PRIMARY KEY, [Symbol] NVARCHAR(20) NOT NULL, [Nazwa] NVARCHAR(100) NOT NULL, [Haslo] NVARCHAR(100) NULL);
INSERT INTO [ModelDanychContainer].[Uzytkownicy] VALUES (1, N'ADM', N'Administrator', N'admin1'), (2, N'JK', N'Jan Kowalski', N'jan123'), (3, N'AN', N'Anna Nowak', N'anna1');
CREATE TABLE [ModelDanychContainer].[Firmy] ([Id] INT NOT NULL PRIMARY KEY, [Nazwa] NVARCHAR(200) NOT NULL, [NIP] NVARCHAR(20) NULL);
INSERT INTO [ModelDanychContainer].[Firmy] VALUES (1, N'Firma Demo Sp. z o.o.', N'5250001009');
CREATE TABLE [ModelDanychContainer].[Magazyny] ([Id] INT NOT NULL PRIMARY KEY, [Symbol] NVARCHAR(20) NOT NULL, [Nazwa] NVARCHAR(100) NOT NULL, [MagazynGlowny] BIT NOT NULL);
INSERT INTO [ModelDanychContainer].[Magazyny] VALUES (1, N'MAG', N'Magazyn główny', 1), (2, N'MAG2', N'Magazyn pomocniczy', 0);
CREATE TABLE [ModelDanychContainer].[Podmioty] ([Id] INT NOT NULL PRIMARY KEY, [Symbol] NVARCHAR(20) NOT NULL, [Nazwa] NVARCHAR(200) NOT NULL, [NazwaPelna] NVARCHAR(400) NULL, [NIP] NVARCHAR(20) NULL);
INSERT INTO [ModelDanychContainer].[Podmioty] VALUES (1, N'ALFA', N'Hurtownia Alfa', N'Hurtownia Alfa Sp. z o.o.', N'1130000012'), (2, N'BETA', N'Producent Beta', N'Producent Beta S.A.', N'1130000029'), (3, N'GAMMA', N'Gamma', N'Gamma s.c.', N'1130000035');
GO

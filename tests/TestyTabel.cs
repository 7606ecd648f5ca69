/*
 * Checks that SprawdzDB creates the application's tables and stored procedures in the fixture
 * database only when they are missing. Brak returns "NIE" if no object of the given sys.objects
 * type exists, U for a table and P for a procedure, and an empty string otherwise.
 */
using System;
using i_ImpAsExlNexo;
using Xunit;

namespace Testy
{
    public class TestyTabel : TestGlowny, IClassFixture<SerwerSql>
    {
        public TestyTabel(SerwerSql serwer) : base(serwer)
        {
        }

        string Brak(string sObiekt, string sTyp)
        {
            return Zapytaj(String.Format("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'{1}')) SELECT 'NIE' AS [Wynik]  ELSE SELECT '' AS [Wynik]", sObiekt, sTyp));
        }

        [Fact]
        public void SprawdzDB_TworzyTabeleIProceduryTylkoGdyBrak()
        {
            // This assertion needs a database on which SprawdzDB has not yet run.
            Assert.Equal("NIE", Brak("__i-sys_Licencje", "U"));
            Glowny g = Otworz();
            // Creating the objects must not raise any message box.
            Assert.Empty(Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "SprawdzDB")));
            foreach (string sTabela in new[] { "__i-sys_Logi", "__i-sys_Parametry", "__i-sys_Licencje" })
            {
                Assert.Equal("", Brak(sTabela, "U"));
            }
            Assert.Equal("", Brak("__i-sys_Licencja_Daj", "P"));
            Assert.Equal("", Brak("__i-sys_Licencja_Zmien", "P"));

            // A row is inserted and SprawdzDB runs a second time. The row must survive, which
            // shows existing tables are not recreated. The trailing SELECT gives Zapytaj its Wynik
            // column.
            Zapytaj("INSERT INTO [dbo].[__i-sys_Parametry] (Nazwa, Wartosc) VALUES (N'x', N'1') SELECT '' AS [Wynik]");
            Assert.Empty(Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "SprawdzDB")));
            Assert.Equal("1", Zapytaj("SELECT Wartosc AS [Wynik] FROM [dbo].[__i-sys_Parametry]"));
        }
    }
}

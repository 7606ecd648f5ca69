/*
 * End-to-end import tests against the SQL server fixture. Przygotuj opens a connected window on
 * import.xlsx, accepts the target columns and maps the price columns by hand. Importuj chooses
 * overwrite or skip, presses Finish, asserts that demo mode was reported, and returns the result
 * label followed by the log file. Towar looks up an item by symbol through the connected helper.
 * The tests check the created item's data, skip versus overwrite behaviour, which price columns
 * are offered, and the log viewer.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using i_ImpAsExlNexo;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Magazyny;
using InsERT.Moria.ModelDanych;
using Telerik.WinControls.UI;
using Xunit;

namespace Testy
{
    /// <summary>
    /// IClassFixture makes every test in this class share one SerwerSql instance, and therefore one
    /// database.
    /// </summary>
    public class TestyImportu : TestGlowny, IClassFixture<SerwerSql>
    {
        public TestyImportu(SerwerSql serwer) : base(serwer)
        {
        }

        /// <summary>
        /// Połączone okno z plikiem import.xlsx, z kolumnami cenników i z cenami zmapowanymi ręcznie
        /// (nagłówek "Cena netto Detaliczna" nie pasuje po zmianie na małe litery).
        /// </summary>
        Glowny Przygotuj()
        {
            Glowny g = Polaczony("import.xlsx");
            // Accepting the target columns is what adds the price-list columns as targets. Their
            // headers do not match once lower-cased, so each source starting with "Cena" is mapped
            // to itself.
            Wspolne.Pole<RadButton>(g, "radButton_ZaakDocel").PerformClick();
            foreach (DataRow r in Wspolne.Pole<Pomocne.DlaExcel>(g, "pomExcel").TabelaMapingu.Rows)
            {
                if (((string)r["Source"]).StartsWith("Cena")) r["Destination"] = r["Source"];
            }
            return g;
        }

        static string Importuj(Glowny g, bool bNadpisuj)
        {
            // Unchecking radRBNadpisuj selects the skip-existing option. Finish runs inside
            // ObsluzOkna, which closes the message boxes and returns their text.
            Wspolne.Pole<RadRadioButton>(g, "radRBNadpisuj").CheckState = bNadpisuj ? CheckState.Checked : CheckState.Unchecked;
            var komunikaty = Wspolne.ObsluzOkna(() => Wspolne.Pole<RadWizard>(g, "radWizard1").FinishButton.PerformClick());
            Assert.Contains(komunikaty, k => k.Contains("Licencja demo"));
            // The summary label and the log are joined so that one string can be checked for both
            // the totals and the per-row entries.
            return Wspolne.Pole<RadLabel>(g, "radLabelWynik").Text + "\n" + File.ReadAllText(Wspolne.Pole<string>(g, "sPlikLog"));
        }

        static IAsortyment Towar(string sSymbol)
        {
            return NexoHelperClass.Core.NexoHelperClass.Sfera.PodajObiektTypu<IAsortymenty>().Znajdz(sSymbol);
        }

        [Fact]
        public void Import_TworzyPozycjeZKolumnami_Demo10Wierszy_BezNazwyPominiety()
        {
            Glowny g = Przygotuj();
            Wspolne.NaWierzchu(Wspolne.Pole<RadRadioButton>(g, "radRBNadpisuj"));
            Wspolne.NaWierzchu(Wspolne.Pole<RadRadioButton>(g, "radRBPomijaj"));
            string sWynik = Importuj(g, false);
            Wspolne.NaWierzchu(Wspolne.Pole<RadLabel>(g, "radLabelWynik"));

            // Demo mode counts ten rows, although the preview test shows twelve for this workbook.
            // No entry numbered 11 appears, and TW-011 is never created. Of the ten rows, TW-003
            // is logged with nothing after the dash and is not created, which gives nine loaded
            // and one skipped.
            Assert.StartsWith("Wszytkich pozycji: 10, wczytanych: 9, pominiętych: 1.", sWynik);
            Assert.Contains("1. - Dodawanie TW-001 - OK", sWynik);
            Assert.Contains("3. - Dodawanie TW-003 - " + Environment.NewLine, sWynik);
            Assert.DoesNotContain("11. -", sWynik);
            Assert.Null(Towar("TW-003"));
            Assert.Null(Towar("TW-011"));

            // Each mapped column lands on a different part of the item: the base unit with its
            // main and extra barcodes, one conversion with 12 per parent unit, the group, a single
            // feature, the supplier, the producer, and the second custom field.
            var t = Towar("TW-001").Dane;
            Assert.Equal("Młotek stalowy", t.Nazwa);
            var jm = t.PodstawowaJednostkaMiaryAsortymentu;
            Assert.Equal("szt", jm.JednostkaMiary.Symbol);
            Assert.Equal("5901234123457", jm.PodstawowyKodKreskowy.Kod);
            Assert.Equal(new[] { "5901234123457", "5901234123464" }, jm.KodyKreskowe.Select(k => k.Kod));
            var przelicznik = jm.PrzelicznikJednostkiNadrzednej.Single();
            Assert.Equal("opak", przelicznik.JednostkaPodrzedna.JednostkaMiary.Symbol);
            Assert.Equal(12m, przelicznik.LiczbaJednostkiNadrzednej);
            Assert.Equal("Narzędzia", t.Grupa.Nazwa);
            Assert.Equal("Stal", t.Cechy.Single().Nazwa);
            Assert.Equal("Hurtownia Alfa", t.Dostawcy().Single().Podmiot.Nazwa);
            Assert.Equal("Nowy Producent", t.Producent.Podmiot.Nazwa);
            Assert.Equal("Półka A", t.PolaWlasne.PoleWlasne2);

            var magazyny = NexoHelperClass.Core.NexoHelperClass.Sfera.PodajObiektTypu<IMagazyny>().Dane.Wszystkie().ToList();
            // The minimum stock of 5 is set on every warehouse. The optimal stock of 20 is set
            // only on the main warehouse, so StanyOptymalne has exactly one entry.
            Assert.All(magazyny, m => Assert.Equal(5m, t.StanyMinimalne[m]));
            Assert.Equal(20m, t.StanyOptymalne.Single(s => s.Key.MagazynGlowny).Value);
            Assert.Single(t.StanyOptymalne);

            var cenniki = NexoHelperClass.Core.NexoHelperClass.Sfera.PodajObiektTypu<ICenniki>();
            // Finds the price list by its title, then the TW-001 entry within it. Single throws if
            // the title or the entry is missing or repeated.
            Func<string, PozycjaCennika> pozycja = sTytul => cenniki.Znajdz(cenniki.Dane.Wszystkie().Single(c => c.Tytul == sTytul)).Pozycje.Wszystkie.Single(p => p.SymbolAsortymentu == "TW-001").Dane;
            // Detaliczna is checked by net price and Hurtowa by gross price, one value from each
            // list.
            Assert.Equal(25.5m, pozycja("Detaliczna").CenaNetto);
            Assert.Equal(40m, pozycja("Hurtowa").CenaBrutto);
        }

        [Fact]
        public void Import_PomijajStareZostawia_NadpisujAktualizuje()
        {
            Glowny g = Przygotuj();
            // The first run creates the items. The name is then changed through a fresh lookup, so
            // a skip run must leave it as "Zmieniona".
            Importuj(g, false);
            Towar("TW-001").Dane.Nazwa = "Zmieniona";

            string sWynik = Importuj(g, false);
            // In skip mode, all ten counted rows are reported as skipped, including those that
            // already existed.
            Assert.StartsWith("Wszytkich pozycji: 10, wczytanych: 0, pominiętych: 10.", sWynik);
            Assert.Contains("1. - Pominięto TW-001", sWynik);
            Assert.Equal("Zmieniona", Towar("TW-001").Dane.Nazwa);

            // In overwrite mode, the existing items are updated and logged as "Aktualizowanie",
            // and the workbook's name replaces the changed one.
            sWynik = Importuj(g, true);
            Assert.StartsWith("Wszytkich pozycji: 10, wczytanych: 9, pominiętych: 1.", sWynik);
            Assert.Contains("1. - Aktualizowanie TW-001 - OK", sWynik);
            Assert.Equal("Młotek stalowy", Towar("TW-001").Dane.Nazwa);
        }

        [Fact]
        public void KolumnyCen_TylkoZAktywnychCennikow()
        {
            Glowny g = Polaczony("import.xlsx");
            Wspolne.Pole<RadButton>(g, "radButton_ZaakDocel").PerformClick();
            // After the target columns are accepted, KolumnyDocelowe holds them. Only the net and
            // gross columns of two price lists appear, in list order. The test name ties this to
            // active price lists.
            var kolumny = ((System.Collections.Specialized.StringCollection)Ustawienia["KolumnyDocelowe"]).Cast<string>().Where(k => k.StartsWith("Cena")).ToList();
            Assert.Equal(new[] { "Cena netto Detaliczna", "Cena brutto Detaliczna", "Cena netto Hurtowa", "Cena brutto Hurtowa" }, kolumny);
        }

        [Fact]
        public void PrzegladajLog_PokazujeTrescPliku()
        {
            Glowny g = Otworz();
            // The window's log-path field is pointed at a temporary file, and the click handler is
            // called with a null sender. The message box must show the file's text. The file is
            // then deleted.
            string sPlik = Path.GetTempFileName();
            File.WriteAllText(sPlik, "1. - Dodawanie TW-001 - OK\n");
            Wspolne.UstawPole(g, "sPlikLog", sPlik);
            var komunikaty = Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radLog_Click", null, EventArgs.Empty));
            Assert.Contains(komunikaty, k => k.Contains("1. - Dodawanie TW-001 - OK"));
            File.Delete(sPlik);
        }
    }
}

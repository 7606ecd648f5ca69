/*
 * Tests of the file page that need no database, so base(null) leaves the connection settings at
 * their defaults. They cover choosing and clearing the workbook through the real open-file dialog,
 * the preview window, clearing and restoring the column mapping, and saving and loading mapping
 * profiles. Mapowanie returns the live table from the mapowanieKolumn1 control, and Cel gives the
 * target of one source header. Most tests set PlikExcel before Otworz so the window builds the
 * mapping on load.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using i_ImpAsExlNexo;
using Telerik.WinControls.UI;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Strona "Plik Excel i miejsce zapisu do NEXO": wybór, czyszczenie, podgląd, mapowanie i profile.
    /// </summary>
    public class TestyPliku : TestGlowny
    {
        public TestyPliku() : base(null)
        {
        }

        static DataTable Mapowanie(Glowny g)
        {
            return Wspolne.Pole<PomocneExcel.MapowanieKolumn>(g, "mapowanieKolumn1").DajTabeleMapowania();
        }

        static string Cel(Glowny g, string sZrodlo)
        {
            // Single throws if the header is missing or repeated, so a wrong header name fails the
            // test at once.
            return (string)Mapowanie(g).Rows.Cast<DataRow>().Single(r => (string)r["Source"] == sZrodlo)["Destination"];
        }

        [Fact]
        public void WybierzPlik_ZapisujeSciezkeIBudujeMapowanie_WyczyscUsuwa()
        {
            Glowny g = Otworz();
            // Both buttons must be visible and not covered before their handlers are driven.
            Wspolne.NaWierzchu(Wspolne.Pole<RadButton>(g, "radButton_Wybierz"));
            Wspolne.NaWierzchu(Wspolne.Pole<RadButton>(g, "radButton_Wyczysc"));
            string sPlik = Wspolne.Dane("import.xlsx");
            // Jak użytkownik, w dowolnym folderze startowym: najpierw folder pliku, potem jego nazwa.
            Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radButton_Wybierz_Click", null, EventArgs.Empty), f =>
            {
                // The file-name box is found as the first editable ComboBox, and the button is
                // found by the text "Open". Each pass searches the dialog's controls again before
                // typing and pressing Open.
                foreach (string sTekst in new[] { Path.GetDirectoryName(sPlik), Path.GetFileName(sPlik) })
                {
                    Wspolne.Wszystkie(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sTekst;
                    Wspolne.Wszystkie(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
            });
            // One choice stores the path in the settings and the label and builds the mapping at
            // once. The lower-case header "symbol" maps to itself.
            Assert.Equal(sPlik, Ustawienia["PlikExcel"]);
            Assert.Equal(sPlik, Wspolne.Pole<RadLabel>(g, "radLabelPlikExcel").Text);
            Assert.Equal("symbol", Cel(g, "symbol"));

            Wspolne.Wywolaj(g, "radButton_Wyczysc_Click", null, EventArgs.Empty);
            Assert.Equal("", Ustawienia["PlikExcel"]);
            // Clearing stores an empty string, not null, and puts the prompt text back in the
            // label.
            Assert.StartsWith("Aby wybrać plik Excel", Wspolne.Pole<RadLabel>(g, "radLabelPlikExcel").Text);
        }

        [Fact]
        public void Podglad_PokazujeWierszeZmapowanychKolumn()
        {
            Ustawienia["PlikExcel"] = Wspolne.Dane("import.xlsx");
            Glowny g = Otworz();
            Wspolne.NaWierzchu(Wspolne.Pole<RadButton>(g, "radPodglad"));
            Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radPodglad_Click", null, EventArgs.Empty), f =>
            {
                // The preview form holds one grid, with twelve rows for this workbook. Price
                // headers are not mapped automatically, and their column is absent. The handler
                // closes the form itself because ObsluzOkna closes windows only when no handler is
                // given.
                RadGridView siatka = f.Controls.OfType<RadGridView>().Single();
                Assert.Equal(12, siatka.Rows.Count);
                Assert.Equal("Młotek stalowy", siatka.Rows[0].Cells["nazwa"].Value);
                Assert.False(siatka.Columns.Contains("Cena netto Detaliczna"));
                f.Close();
            });
        }

        [Fact]
        public void Mapowanie_WyczyscIPrzywroc()
        {
            Ustawienia["PlikExcel"] = Wspolne.Dane("import.xlsx");
            Glowny g = Otworz();
            Wspolne.Wywolaj(g, "radButton_UsunMapowanie_Click", null, EventArgs.Empty);
            // UsunMapowanie empties every Destination. Restoring rebuilds the automatic mapping,
            // so "nazwa" maps to itself again.
            Assert.All(Mapowanie(g).Rows.Cast<DataRow>(), r => Assert.Equal("", r["Destination"]));
            Wspolne.Wywolaj(g, "radButton_PrzywrocMapowanie_Click", null, EventArgs.Empty);
            Assert.Equal("nazwa", Cel(g, "nazwa"));
        }

        static System.Collections.Generic.List<string> ZapiszProfil(Glowny g, string sNazwa)
        {
            // Only the ZapisProfilu dialog is filled in and saved. Any other window, such as the
            // confirmation box, is closed, and its text is returned for the assertions.
            return Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radButton_ZapiszProfil_Click", null, EventArgs.Empty), f =>
            {
                if (f is ZapisProfilu)
                {
                    Wspolne.Kontrolka<RadTextBoxControl>(f, "radTBNazwa").Text = sNazwa;
                    Wspolne.Kontrolka<RadButton>(f, "radButtonZapisz").PerformClick();
                }
                else f.Close();
            });
        }

        static System.Collections.Generic.List<string> WczytajProfil(Glowny g, string sNazwa)
        {
            return Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radButton_WczytajProfil_Click", null, EventArgs.Empty), f =>
            {
                if (f is WyborProfilu)
                {
                    ListBox lista = Wspolne.Kontrolka<ListBox>(f, "listBoxProfile");
                    // The list items are Profil objects. Single picks the one with the given name
                    // and fails if there are none or several.
                    lista.SelectedItem = lista.Items.Cast<Profil>().Single(p => p.Nazwa == sNazwa);
                    Wspolne.Kontrolka<RadButton>(f, "radButtonWczytaj").PerformClick();
                }
                else f.Close();
            });
        }

        [Fact]
        public void Profil_ZapisanyIWczytanyOdtwarzaMapowanie_BrakujacyPlikOdrzucony()
        {
            // A uniquely named temporary copy is used so that it can be deleted later to test the
            // missing-file case without touching the shared test data.
            string sKopia = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            File.Copy(Wspolne.Dane("import.xlsx"), sKopia);
            Ustawienia["PlikExcel"] = sKopia;
            Glowny g = Otworz();
            // Row 0 is the symbol header. Pointing it at "opis" gives a non-default mapping that
            // the profile must keep, while "nazwa" keeps its automatic target.
            Mapowanie(g).Rows[0]["Destination"] = "opis";
            Assert.Contains(ZapiszProfil(g, "Profil A"), k => k.Contains("Poprawnie zapisano profil importu"));

            Wspolne.Wywolaj(g, "radButton_UsunMapowanie_Click", null, EventArgs.Empty);
            Assert.Contains(WczytajProfil(g, "Profil A"), k => k.Contains("Poprawnie wczytano profil importu"));
            Assert.Equal("opis", Cel(g, "symbol"));
            Assert.Equal("nazwa", Cel(g, "nazwa"));
            // Loading a profile also puts its workbook path back into PlikExcel.
            Assert.Equal(sKopia, Ustawienia["PlikExcel"]);

            File.Delete(sKopia);
            // After the copy is deleted, loading the same profile is refused with a missing-file
            // message.
            Assert.Contains(WczytajProfil(g, "Profil A"), k => k.Contains("Nie znaleziono pliku importu"));
        }
    }
}

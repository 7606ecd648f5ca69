/*
 * Connection and licence tests for the main window against the SQL server fixture. They cover
 * start-up with AutoStart, the connection dialog and its encrypted storage, connecting and
 * disconnecting, a wrong operator password, entering a licence key, the licence information and
 * user list, and the options dialog. With no valid key, connecting from the menu is refused and
 * Finish stays disabled. Tests that need a session call the two private steps behind the licence
 * check directly. Klik presses a named RadButton anywhere inside a form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using i_ImpAsExlNexo;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace Testy
{
    public class TestyPolaczenia : TestGlowny, IClassFixture<SerwerSql>
    {
        public TestyPolaczenia(SerwerSql serwer) : base(serwer)
        {
        }

        static void Klik(Form f, string sPrzycisk)
        {
            Wspolne.Kontrolka<RadButton>(f, sPrzycisk).PerformClick();
        }

        [Fact]
        public void Start_OdtwarzaPlikIMapowanie_AutoStartBezLicencjiOdmawia()
        {
            // With a workbook set and AutoStart on, opening the window restores the file label and
            // the mapping and then tries to connect. That attempt is refused for lack of a
            // licence. The window is assigned inside the lambda so that its messages are captured.
            Ustawienia["PlikExcel"] = Wspolne.Dane("import.xlsx");
            Ustawienia["AutoStart"] = true;
            Glowny g = null;
            var komunikaty = Wspolne.ObsluzOkna(() => g = Otworz());

            Assert.Equal(Wspolne.Dane("import.xlsx"), Wspolne.Pole<RadLabel>(g, "radLabelPlikExcel").Text);
            var mapowanie = Wspolne.Pole<PomocneExcel.MapowanieKolumn>(g, "mapowanieKolumn1").DajTabeleMapowania();
            // import.xlsx yields 17 mapping rows, one per header. The second header maps to
            // "nazwa".
            Assert.Equal(17, mapowanie.Rows.Count);
            Assert.Equal("nazwa", mapowanie.Rows[1]["Destination"]);
            Assert.Contains(komunikaty, k => k.Contains("Brak aktywnej licecnji"));
            Assert.False(Wspolne.Pole<RadWizard>(g, "radWizard1").FinishButton.Enabled);
        }

        [Fact]
        public void Polaczenie_ZapisujeZaszyfrowane_BezZmianZostajeIBezPonownegoLaczenia()
        {
            // Both connection settings are cleared so that whatever is saved can only come from
            // what the test types into the dialog.
            Ustawienia["StringPolaczenia"] = "";
            Ustawienia["LogonUser"] = "";
            Glowny g = Otworz();
            var komunikaty = Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuPolaczenie_Click", null, EventArgs.Empty), f =>
            {
                // Message boxes raised during the flow are closed. Only the ConnectionParameters
                // dialog is filled in.
                if (!(f is DlaNexo.ParametryPolaczeniaNexo))
                {
                    f.Close();
                    return;
                }
                // The server is entered as address,port, the same form ConnectionString uses, so
                // the saved string must equal it exactly after decryption.
                Wspolne.Kontrolka<RadTextBoxControl>(f, "radTBSerwer").Text = "127.0.0.1," + serwer.Port;
                Wspolne.Kontrolka<RadTextBoxControl>(f, "radTBBaza").Text = "Nexo_Demo";
                Wspolne.Kontrolka<RadTextBoxControl>(f, "radTBLogin").Text = "sa";
                Wspolne.Kontrolka<TextBox>(f, "tbHaslo").Text = "Demo.Nexo1";
                // Refresh loads the operator list from the database, after which an operator can
                // be chosen by display name.
                Klik(f, "radButtonOdswiez");
                Wspolne.Kontrolka<ComboBox>(f, "cbUzytkownik").SelectedItem = "Anna Nowak";
                Wspolne.Kontrolka<TextBox>(f, "tbHasloUzytkownika").Text = "anna1";
                Klik(f, "radButtonOK");
            });
            // The saved logon decrypts to the chosen operator's id, name and password, separated
            // by pipes. The id is 3.
            Assert.Equal(serwer.ConnectionString, DlaNexo.Pomocne.Deszyfrujv2((string)Ustawienia["StringPolaczenia"]));
            Assert.Equal("3|Anna Nowak|anna1", DlaNexo.Pomocne.Deszyfrujv2((string)Ustawienia["LogonUser"]));
            // Pressing OK also attempts a connection, which is refused without a licence.
            Assert.Contains(komunikaty, k => k.Contains("Brak aktywnej licecnji"));

            // The dialog is reopened and OK is pressed without changes. Both settings stay the
            // same, and the only window seen is the dialog itself, so no new connection attempt
            // shows a licence message.
            komunikaty = Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuPolaczenie_Click", null, EventArgs.Empty), f => Klik(f, "radButtonOK"));
            Assert.Equal(serwer.ConnectionString, DlaNexo.Pomocne.Deszyfrujv2((string)Ustawienia["StringPolaczenia"]));
            Assert.Equal("3|Anna Nowak|anna1", DlaNexo.Pomocne.Deszyfrujv2((string)Ustawienia["LogonUser"]));
            Assert.Single(komunikaty);
        }

        [Fact]
        public void Polacz_BezLicencjiOdmawia_ZaKontrolaLaczyIRozlacza()
        {
            Glowny g = Otworz();
            // Connecting from the menu is refused. Neither the _isConnected flag nor the helper
            // session is set.
            var komunikaty = Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuPolacz_Click", null, EventArgs.Empty));
            Assert.Contains(komunikaty, k => k.Contains("Brak aktywnej licecnji"));
            Assert.False(Wspolne.Pole<bool>(g, "_isConnected"));
            Assert.False(NexoHelperClass.Core.NexoHelperClass.CzySferaUruchomiona());

            Wspolne.ObsluzOkna(() =>
            {
                // Calling the private steps directly skips the licence check and uses the default
                // Administrator logon, whose id is 1.
                Wspolne.Wywolaj(g, "ZrobPolaczenieSferaSubiekt");
                Wspolne.Wywolaj(g, "UstawKontrolki");
            });
            Assert.True(Wspolne.Pole<bool>(g, "_isConnected"));
            Assert.Equal(1, Wspolne.Pole<int>(g, "id_usera"));
            // Once connected, the status bar shows server, database and operator, Finish is
            // enabled, and the menu item switches to its disconnect text.
            Assert.Equal(String.Format("Serwer: 127.0.0.1,{0}, Baza: Nexo_Demo, Użytkownik: Administrator", serwer.Port), Wspolne.Pole<RadLabelElement>(g, "radLabelStatus").Text);
            Assert.True(Wspolne.Pole<RadWizard>(g, "radWizard1").FinishButton.Enabled);
            Assert.Equal("Rozłącz", Wspolne.Pole<RadMenuItem>(g, "radMenuPolacz").Text);

            // The same menu item now disconnects: the session ends, the status resets, and Finish
            // is disabled again.
            Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuPolacz_Click", null, EventArgs.Empty));
            Assert.False(Wspolne.Pole<bool>(g, "_isConnected"));
            Assert.False(NexoHelperClass.Core.NexoHelperClass.CzySferaUruchomiona());
            Assert.Equal("Brak połączenia", Wspolne.Pole<RadLabelElement>(g, "radLabelStatus").Text);
            Assert.Equal("Połącz", Wspolne.Pole<RadMenuItem>(g, "radMenuPolacz").Text);
            Assert.False(Wspolne.Pole<RadWizard>(g, "radWizard1").FinishButton.Enabled);
        }

        [Fact]
        public void ZleHasloOperatora_NieLaczy()
        {
            // Same operator id and name as the default, but with a wrong password. Polaczony's
            // ObsluzOkna closes any error box the failed login shows.
            Ustawienia["LogonUser"] = DlaNexo.Pomocne.Szyfrujv2("1|Administrator|zle");
            Glowny g = Polaczony();
            Assert.False(Wspolne.Pole<bool>(g, "_isConnected"));
            Assert.False(Wspolne.Pole<RadWizard>(g, "radWizard1").FinishButton.Enabled);
        }

        [Fact]
        public void LicencjaPobierz_ZmyslonyKluczOdrzuconyINiezapisany()
        {
            Glowny g = Otworz();
            // SprawdzDB creates the licence tables first so that the dialog has somewhere to read
            // and write.
            Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "SprawdzDB"));
            string sLicencja = null;
            // Treść ma postać klucza, ale podpis jest zmyślony: żaden prawdziwy klucz nie powstaje.
            string sZmyslony = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("5250001009|i_ImpAsExlNexo|1.0|2030-01-31|3|0|NR-1|Dystrybutor")) + ".ZmFsc3k=";
            var komunikaty = Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuLicencjaPobierz_Click", null, EventArgs.Empty), f =>
            {
                if (f is DlaNexo.LicencjaDla ld)
                {
                    Wspolne.Kontrolka<RadTextBoxControl>(f, "radTBLicencja").Text = sZmyslony;
                    Klik(f, "radButtonOK");
                    // Licencja is read after OK and before Anuluj closes the dialog. It stays
                    // empty because the key was rejected.
                    sLicencja = ld.Licencja;
                    Klik(f, "radButtonAnuluj");
                }
                else
                {
                    f.Close();
                }
            });
            Assert.Equal("", sLicencja);
            Assert.Contains(komunikaty, k => k.Contains("Klucz licencji jest nieprawidłowy"));
            // Reading the stored licence back must not return the rejected key, which shows it was
            // never saved.
            Assert.NotEqual(sZmyslony, new DlaNexo.Licencja("", "", "").PobierzLicencjeDB(serwer.ConnectionString, (string)Ustawienia["Nazwa"], (string)Ustawienia["Wersja"]));
        }

        [Fact]
        public void OLicencji_IUzytkownicy_PokazujaZapisanaLicencjeAleBezWaznegoKluczaNieLaczy()
        {
            Glowny g = Otworz();
            Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "SprawdzDB"));
            string sNazwa = (string)Ustawienia["Nazwa"], sWersja = (string)Ustawienia["Wersja"];
            // A licence record with an invalid key, a licence number and a distributor is written
            // straight to the database, so the information dialogs have data to show.
            new DlaNexo.Licencja("5250001009", sNazwa, sWersja).ZapiszLicencjeDB(serwer.ConnectionString, sNazwa, sWersja, false, "zmyslony-klucz", new DateTime(2030, 1, 31), 1, "NR-7", "Dystrybutor Demo", 2);

            var komunikaty = Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuLicencjaLicencja_Click", null, EventArgs.Empty));
            // The information message combines the company name from the database with the saved
            // licence number and distributor.
            Assert.Contains(komunikaty, k => k.Contains("Firma Demo Sp. z o.o.") && k.Contains("NR-7") && k.Contains("Dystrybutor Demo"));

            Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuLicencjaUzytkownicy_Click", null, EventArgs.Empty), f =>
            {
                CheckedListBox clb = Wspolne.Kontrolka<CheckedListBox>(f, "clbUzytkownicy");
                // The list shows three operators.
                Assert.Equal(3, clb.Items.Count);
                // After the third and first entries are checked and OK is pressed, reading the
                // licence back yields only user id 2.
                clb.SetItemChecked(2, true);
                clb.SetItemChecked(0, true);
                Klik(f, "radButtonOK");
            });
            DlaNexo.Licencja lic = new DlaNexo.Licencja("5250001009", sNazwa, sWersja);
            Assert.True(lic.WczytajDaneLicencjiDB(serwer.ConnectionString, false));
            Assert.Equal(new[] { 2 }, lic.DajUzytkownikow);

            // JestLicencja returns false: the record exists, but its key is not valid.
            Assert.False((bool)Wspolne.Wywolaj(g, "JestLicencja", serwer.ConnectionString));
        }

        [Fact]
        public void Parametry_ZapisujaOpcje_WygladZmieniaMotyw()
        {
            Glowny g = Otworz();
            Wspolne.ObsluzOkna(() => Wspolne.Wywolaj(g, "radMenuParametry_Click", null, EventArgs.Empty), f =>
            {
                // Search by symbol is turned off and AutoStart is turned on. Save writes both
                // values to the settings.
                Wspolne.Kontrolka<CheckBox>(f, "checkBoxPoSymbolu").Checked = false;
                Wspolne.Kontrolka<CheckBox>(f, "checkBoxAutoStart").Checked = true;
                Klik(f, "radButtonZapisz");
            });
            Assert.False((bool)Ustawienia["WyszykujPoSymbolu"]);
            Assert.True((bool)Ustawienia["AutoStart"]);

            // The appearance menu switches the application theme to TelerikMetro and makes the
            // window's buttons flat.
            Wspolne.Wywolaj(g, "radMenuWyglad_Click", null, EventArgs.Empty);
            Assert.Equal("TelerikMetro", ThemeResolutionService.ApplicationThemeName);
            Assert.Equal(FlatStyle.Flat, Wspolne.Pole<RadButton>(g, "radButton_Wybierz").FlatStyle);
        }
    }
}

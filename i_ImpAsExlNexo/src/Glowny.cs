/*
 * Imports assortment records from an Excel sheet into the database through a Sfera session, inside
 * a wizard form. When the form is shown, the saved Excel path and target columns fill the mapping
 * grid. With AutoStart it then logs in: the licence is read over SQL, Sfera is started, the
 * operator is logged in, and the user's right to the licence is checked. The Finish button works
 * only while _isConnected is true. It opens a per-run log, and ZapiszExcel passes each sheet row
 * to ZapiszKartoteke, which creates or updates one item and bumps the shared counters. sConStr,
 * sfera, id_usera, bCzyDemo and pomExcel are form state that all of these steps read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using InsERT.Moria.ModelDanych;
using Telerik.WinControls;

using InsERT;
using System.Data.SqlClient;
using Telerik.WinControls.UI;

using InsERT.Moria.Sfera;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Waluty;
using InsERT.Moria.Slowniki;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Magazyny;
using InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe;
using System.Diagnostics;
using LinqHelper;

namespace i_ImpAsExlNexo
{
    /// <summary>
    /// The form holds one Sfera session in sfera and one connection flag in _isConnected. Both are
    /// set during login in ZrobPolaczenieSferaSubiekt and cleared in ZakonczPolaczenieSfera, and
    /// the import path reads both before touching the database.
    /// </summary>
    public class Glowny : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Session handle copied from the helper's static Sfera after the operator login.
        /// ZapiszKartoteke gets every business object through it. It is null before the first
        /// connection, after a failed connection and once the form starts closing.
        /// </summary>
        Uchwyt sfera = null;
        private RadStatusStrip radStatusStrip1;
        private RadMenuItem radMenuKonfiguracja;

        private String _LicencjaDla = "Wersja testowa";
        /// <summary>
        /// Id of the logged-in user. It is filled from the decrypted LogonUser setting in
        /// ZasilKontrolki, or from LogowanieNexo after login, where a failed operator login leaves
        /// it at 0. UserMaPrawoDoLicencji checks the licence against this value.
        /// </summary>
        private Int32 id_usera = 0;
        private RadMenuItem radMenuPolaczenie;
        private RadMenuItem radMenuLicencja;
        private RadMenuItem radMenuParametry;
        private RadMenuItem radMenuPolacz;
        private RadMenuSeparatorItem radMenuSeparatorItem3;
        private RadMenuItem radMenuWyglad;
        private RadLabelElement radLabelStatus;

        /// <summary>
        /// Decrypted connection string used for plain SQL work: helper-table checks, licence reads
        /// and price-list columns. It stays empty until Glowny_Shown or the connection dialog sets
        /// it. While it is empty, Loguj only reports a missing licence and starts no session.
        /// </summary>
        private String sConStr = "";
        /// <summary>
        /// Set only by a successful connection and cleared by the disconnect method. It decides
        /// whether Finish is enabled, whether an import runs, and whether the Połącz menu item
        /// connects or disconnects.
        /// </summary>
        private Boolean _isConnected = false;
        private Boolean bLadowanie = false;
        /// <summary>
        /// Holds the chosen Excel path, the target column list and the mapping table. Loading a
        /// profile replaces the whole object, so any reference taken earlier keeps pointing at the
        /// previous file's data.
        /// </summary>
        Pomocne.DlaExcel pomExcel = new Pomocne.DlaExcel();
        private RadWizard radWizard1;
        private WizardCompletionPage wizardCompletionPage1;

        private Panel panel3;
        private Panel panel1;
        private Panel panel2;
        private WizardWelcomePage wizardWelcomePage1;
        private WizardPage wizardPage1;
        private RadButton radButton_Wybierz;
        private RadButton radPodglad;
        private RadButton radButton_Wyczysc;

        /// <summary>
        /// First sheet of the Excel file as a table. It is read again for every preview and every
        /// import run, so it never outlives a single action.
        /// </summary>
        private DataTable dtExcel = null;
        /// <summary>
        /// Rows counted as skipped in the current run. radWizard1_Finish resets it, and
        /// ZapiszKartoteke increases it when overwriting is off, when the item save fails, or when
        /// an exception ends the row.
        /// </summary>
        private Int32 iIlePominieto = 0;
        /// <summary>
        /// Rows whose item was saved in the current run. It is increased only after a successful
        /// oTw.Zapisz.
        /// </summary>
        private Int32 iIleWczytano = 0;
        private RadPanel radPanel1;
        private PomocneExcel.MapowanieKolumn mapowanieKolumn1;
        private RadButton radButton_PrzywrocMapowanie;
        private RadButton radButton_UsunMapowanie;
        private RadGroupBox radGroupBox1;
        private RadRadioButton radRBPomijaj;
        private RadRadioButton radRBNadpisuj;
        private RadLabel radLabelPlikExcel;
        private RadProgressBar radProgressBar;
        private RadLabel radLabelWynik;
        private RadButton radLog;
        private RadButton radButton_WczytajProfil;
        private RadButton radButton_ZapiszProfil;
        private RadMenuItem radMenuItem1;
        private RadMenuItem radMenuItem2;
        private RadMenuItem radMenuLicencjaPobierz;
        private RadMenuItem radMenuLicencjaLicencja;
        private RadMenuItem radMenuLicencjaUzytkownicy;
        private RadButton radButton_ZaakDocel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Log writer for the current import run. It exists only inside the using block of
        /// radWizard1_Finish, and ZapiszExcel writes one line per row to it.
        /// </summary>
        private StreamWriter PlikLog = null;
        /// <summary>
        /// Only builds the controls. Settings, the mapping grid and the connection are loaded
        /// later, in Glowny_Shown.
        /// </summary>
        public Glowny()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the saved Excel path and target columns and rebuilds the mapping grid. The
        /// connection and user values are read only while connected.
        /// </summary>
        private void ZasilKontrolki()
        {
            try
            {
                // Without a connection, id_usera keeps whatever value it had before.
                if (_isConnected)
                {
                    bLadowanie = true;
                    // The decrypted LogonUser value is pipe-separated. Element 0 is taken as the
                    // user id here, and elements 1 and 2 are taken as the login and password in
                    // ZrobPolaczenieSferaSubiekt.
                    id_usera = Convert.ToInt32(DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.LogonUser).Split('|')[0]);
                    bLadowanie = false;
                }

                // The path is copied from settings even when empty, so pomExcel and the saved
                // setting agree about whether a file is chosen.
                pomExcel.PlikExcel = Properties.Settings.Default.PlikExcel;
                // Target columns come from the KolumnyDocelowe setting, which doceloweUpload
                // extends with one net and one brutto column per price list.
                pomExcel.KolumnyWzorcowe = pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe);
                // With no saved file, the mapping table and grid are left as they are.
                if (pomExcel.PlikExcel.Length > 0)
                {
                    radLabelPlikExcel.Text = pomExcel.PlikExcel;
                    // The mapping table is rebuilt from the file before the grid is filled, so the
                    // grid offers the file's current columns and not a stale set.
                    pomExcel.ZbudujTabeleMapingu(false);
                    mapowanieKolumn1.ZasilGrida(pomExcel.TabelaMapingu, pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe));
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown. The form stays usable, and the grid may keep its previous
                // content.
                MessageBox.Show(ex.Message, "ZasilKontrolki()");
            }
            finally
            {            
            }
        }

        /// <summary>
        /// Parses the stored connection string, starts Sfera, logs in the operator, then reads the
        /// user id over a plain SQL connection. Any failure clears sfera and shows a message.
        /// SprawdzDB runs in the finally block, so the helper tables are checked whatever the
        /// outcome.
        /// </summary>
        private void ZrobPolaczenieSferaSubiekt()
        {
            try
            {
                try
                {
                    string sSerwer = "";
                    string sBaza = "";
                    string sPassNazwa = "";
                    string sPassHaslo = "";
                    bool bPersistSecurityInfo = true;
                    // This local sConStr hides the field of the same name, so nothing parsed here
                    // changes the field that SprawdzDB and the licence code read.
                    string sConStr = DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.StringPolaczenia)
;
                    char[] arrayParam = { ';' };
                    // Each part is matched by whether it contains the key, and its value is
                    // everything after the first "=". For example, "Data Source=SRV\SQL" gives
                    // "SRV\SQL".
                    string[] arrayOfParams = sConStr.Split(arrayParam);
                    // Each part goes to the first branch whose key it contains, and only that one.
                    // A part that matches no key, such as the empty part after a trailing ";", is
                    // ignored.
                    foreach (string sTmpParam in arrayOfParams)
                    {
                        if (sTmpParam.IndexOf("Password", 0) > -1)
                        {
                            sPassHaslo = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                        }
                        else if (sTmpParam.IndexOf("Persist Security Info", 0) > -1)
                        {
                            // The comparison ignores letter case. A value of FALSE sets
                            // bPersistSecurityInfo to true, and any other value sets it to false.
                            // The flag is passed to UruchomSfere as it stands.
                            if (sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1).ToUpper() == "FALSE")
                            {
                                bPersistSecurityInfo = true;
                            }
                            else
                            {
                                bPersistSecurityInfo = false;
                            }
                        }
                        else if (sTmpParam.IndexOf("User ID", 0) > -1)
                        {
                            sPassNazwa = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                        }
                        else if (sTmpParam.IndexOf("Initial Catalog", 0) > -1)
                        {
                            sBaza = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                        }
                        else if (sTmpParam.IndexOf("Data Source", 0) > -1)
                        {
                            sSerwer = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                        }
                    }

                    // Both stay empty when LogonUser decrypts to an empty string. The status bar
                    // then shows an empty user name.
                    string _login = "";
                    string _haslo = "";
                    try
                    {
                        // Sfera is started with the parsed server, database and SQL credentials.
                        // The login steps run only if the helper reports that it started;
                        // otherwise _isConnected and sfera keep their previous values.
                        NexoHelperClass.Core.NexoHelperClass.UruchomSfere(sSerwer, sBaza, bPersistSecurityInfo, sPassNazwa, sPassHaslo);

                        if (NexoHelperClass.Core.NexoHelperClass.CzySferaUruchomiona())
                        {
                            String sMOPUser = DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.LogonUser);
                            // When LogonUser is empty, the login and password stay empty and the
                            // operator login runs with those values.
                            if (sMOPUser.Length > 0)
                            {
                                string[] separateUser = sMOPUser.Split('|');
                                // Indexes 1 and 2 need at least three pipe-separated parts. With
                                // fewer, the index throws and the message ends up in the
                                // connection error box.
                                _login = separateUser[1];
                                _haslo = separateUser[2];
                            }
                            // DajLoginDla receives the stored login and the connection string, and
                            // its result is the name passed to ZalogujOperatora.
                            string sUsrSubiekt = DlaNexo.Pomocne.DajLoginDla(_login, sConStr);

                            // _isConnected is set from the operator login only.
                            _isConnected = NexoHelperClass.Core.NexoHelperClass.Sfera.ZalogujOperatora(sUsrSubiekt, _haslo);
                            // The session is kept even when the operator login returned false.
                            // Loguj ends it afterwards in that case.
                            sfera = NexoHelperClass.Core.NexoHelperClass.Sfera;

                            // A separate SQL connection is opened and closed here only to build
                            // LogowanieNexo and read the user id.
                            using (SqlConnection sConn = new SqlConnection(DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.StringPolaczenia)))
                            {
                                sConn.Open();
                                DlaNexo.LogowanieNexo loguj = new DlaNexo.LogowanieNexo(Properties.Settings.Default.LogonUser, sConn, false);
                                // After a failed operator login, the right check in Loguj runs
                                // with user id 0.
                                id_usera = _isConnected ? loguj.IdUsera : 0;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // This re-throws with the message only, so the outer handler shows the
                        // text without the original exception type or stack.
                        throw new Exception(ex.Message);
                    }
                    finally
                    {
                    }

                    // Reached only when no exception was thrown. That includes the case where
                    // Sfera did not start, and the status line then still names the server and
                    // database.
                    radLabelStatus.Text = String.Format("Serwer: {0}, Baza: {1}, Użytkownik: {2}", sSerwer, sBaza, _login);
                }
                catch (Exception ex)
                {
                    // Only sfera is cleared here. _isConnected keeps whatever value it had before
                    // the exception.
                    sfera = null;
                    RadMessageBox.Show(this, String.Format("Błąd połączenia z bazą danych!!!\n{0}", ex.Message), "Uruchomienie", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            finally
            {
                SprawdzDB();
            }
        }

        /// <summary>
        /// Ends the helper's Sfera session and resets the form to disconnected. A failure while
        /// ending is ignored. The status text and flag are reset either way, but sfera stays set if
        /// ZakonczSfere throws before the next line.
        /// </summary>
        private void ZakonczPolaczenieSfera()
        {
            try
            {
                NexoHelperClass.Core.NexoHelperClass.ZakonczSfere();
                sfera = null;
            }
            catch
            {
            }
            radLabelStatus.Text = "Brak połączenia";
            _isConnected = false;
        }

        /// <summary>
        /// A SQL-only connection that does not start Sfera. On failure it calls
        /// ZakonczPolaczenieDB, which resets the connection state and the controls.
        /// </summary>
        private void ZrobPolaczenieDBSubiekt()
        {
            string sSerwer = "";
            string sBaza = "";
            string sPassNazwa = "";
            string sPassHaslo = "";
            bool bPersistSecurityInfo = true;
            string sConStr = DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.StringPolaczenia)
;
            char[] arrayParam = { ';' };
            try
            {

                string[] arrayOfParams = sConStr.Split(arrayParam);
                foreach (string sTmpParam in arrayOfParams)
                {
                    if (sTmpParam.IndexOf("Password", 0) > -1)
                    {
                        sPassHaslo = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                    }
                    else if (sTmpParam.IndexOf("Persist Security Info", 0) > -1)
                    {
                        if (sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1).ToUpper() == "FALSE")
                        {
                            bPersistSecurityInfo = true;
                        }
                        else
                        {
                            bPersistSecurityInfo = false;
                        }
                    }
                    else if (sTmpParam.IndexOf("User ID", 0) > -1)
                    {
                        sPassNazwa = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                    }
                    else if (sTmpParam.IndexOf("Initial Catalog", 0) > -1)
                    {
                        sBaza = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                    }
                    else if (sTmpParam.IndexOf("Data Source", 0) > -1)
                    {
                        sSerwer = sTmpParam.Substring(sTmpParam.IndexOf("=", 0) + 1);
                    }
                }
                try
                {
                    using (SqlConnection sConn = new SqlConnection(DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.StringPolaczenia)))
                    {
                        sConn.Open();
                        DlaNexo.LogowanieNexo loguj = new DlaNexo.LogowanieNexo(Properties.Settings.Default.LogonUser, sConn, false);
                        _isConnected = true;
                        id_usera = _isConnected ? loguj.IdUsera : 0;
                    }
                    radLabelStatus.Text = String.Format("Serwer: {0}, Baza: {1}", sSerwer, sBaza);
                }
                catch (Exception)
                {
                    ZakonczPolaczenieDB();
                }
                finally
                {
                }
            }
            catch
            {
                MessageBox.Show("Błąd połączenia z bazą danych!!!");
            }
            UstawKontrolki();
        }

        private void ZakonczPolaczenieDB()
        {
            try
            {
                _isConnected = false;
                UstawKontrolki();
            }
            catch
            {
            }
            radLabelStatus.Text = "Brak połączenia";
        }

        /// <summary>
        /// Connecting also checks the helper tables and reloads the controls. The Finish button is
        /// enabled only while connected, so an import cannot start without a session.
        /// </summary>
        private void UstawKontrolki()
        {
            // Each connected call reruns SprawdzDB and ZasilKontrolki. The mapping grid is
            // therefore rebuilt from the saved file every time the controls are refreshed, and
            // grid edits not yet saved to a profile are replaced.
            if (_isConnected)
            {
                // The same menu item connects and disconnects. radMenuPolacz_Click chooses the
                // action from _isConnected, not from this text.
                radMenuPolacz.Text = "Rozłącz";
                SprawdzDB();
                ZasilKontrolki();
            }
            else
            {
                radMenuPolacz.Text = "Połącz";
            }
            radWizard1.FinishButton.Enabled = _isConnected;
        }

        /// <summary>
        /// The licence is checked before Sfera is started, and the user's right to it only
        /// afterwards, because that check needs id_usera, which is set during login. Any failure
        /// ends the Sfera session.
        /// </summary>
        private void Loguj()
        {
            // SprawdzDB creates any missing helper tables, including the licence table, before
            // JestLicencja reads the licence from the database.
            SprawdzDB();

            if (sConStr.Length > 0 && JestLicencja(sConStr))
            {
                // Connection errors are shown inside this call, and Loguj still goes on to the
                // right check afterwards.
                ZrobPolaczenieSferaSubiekt();

                // The right check runs whether or not the operator login succeeded. If it fails,
                // the session is ended; if it passes but the login failed, the session is ended
                // too.
                if (UserMaPrawoDoLicencji())
                {
                    if (_isConnected)
                    {
                        UstawKontrolki();
                    }
                    else
                    {
                        ZakonczPolaczenieSfera();
                    }
                    // The cursor is reset only on this branch. Every caller of Loguj also resets
                    // it after the call returns.
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    ZakonczPolaczenieSfera();
                }
            }
            else
            {
                // Without a connection string or a valid licence, no Sfera session is started at
                // all.
                RadMessageBox.Show(this, "Brak aktywnej licecnji", "Logowanie", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }

        /// <summary>
        /// The controls are loaded before sConStr is set, so SprawdzDB inside Loguj sees the
        /// current connection string.
        /// </summary>
        private void Glowny_Shown(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            ZasilKontrolki();

            sConStr = DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.StringPolaczenia);


            // Without AutoStart, the user connects later through the Połącz menu item.
            if (Properties.Settings.Default.AutoStart)
            {
                Loguj();

            }

            // Runs in both cases so the menu text and the Finish button show the outcome of Loguj.
            // When connected, this reloads the controls a second time after the call inside Loguj.
            UstawKontrolki();
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Only drops the form's own reference to the session. This handler does not call
        /// ZakonczSfere.
        /// </summary>
        private void Glowny_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                sfera = null;
            }
            catch
            {
            }
            finally
            {
            }
        }

        private String DajDane()
        {
            String strWynik = "";
            return strWynik;
        }

        private void radMenuOProgramie_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the connection dialog with the stored encrypted string and user, and saves what it
        /// returns on OK. It reconnects only when the connection string changed, so a change to the
        /// user alone is saved but used only at the next connection.
        /// </summary>
        private void radMenuPolaczenie_Click(object sender, EventArgs e)
        {
            // The old encrypted value is kept to compare against the value saved after the dialog.
            String sConnection = Properties.Settings.Default.StringPolaczenia;
            DlaNexo.ParametryPolaczeniaNexo ppn = new DlaNexo.ParametryPolaczeniaNexo(Properties.Settings.Default.StringPolaczenia, Properties.Settings.Default.LogonUser);
            ppn.ShowDialog();
            if (ppn.DialogResult == DialogResult.OK)
            {
                Properties.Settings.Default.StringPolaczenia = ppn.Get_Connection;
                Properties.Settings.Default.LogonUser = ppn.Get_User;
                Properties.Settings.Default.Save();
                // The field is refreshed before Loguj, so the licence checks and SprawdzDB use the
                // new database.
                sConStr = DlaNexo.Pomocne.Deszyfrujv2(Properties.Settings.Default.StringPolaczenia);
                // The tool reconnects only when the stored connection text actually changed.
                if (sConnection != Properties.Settings.Default.StringPolaczenia)
                {
                    Cursor = Cursors.WaitCursor;
                    ZakonczPolaczenieSfera();
                    Loguj();
                    Cursor = Cursors.Default;
                }
            }
        }

        private void radMenuLicencja_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the licence dialog prefilled with the current licence number and with the firm's
        /// NIP and name read from the database. It stores the licence text the dialog returns.
        /// Nothing is saved when the dialog is cancelled or returns an empty licence, and any
        /// exception is shown with its stack trace.
        /// </summary>
        private void radMenuLicencjaPobierz_Click(object sender, EventArgs e)
        {
            try
            {
                // NIP and firm name are read with the field sConStr, so this needs a connection
                // string set earlier.
                String sNip = DlaNexo.Pomocne.DajNIP(sConStr);
                String sProgram = Properties.Settings.Default.Nazwa;
                String sWersja = Properties.Settings.Default.Wersja;
                String sKlient = DlaNexo.Pomocne.DajNazwe(sConStr);
                DlaNexo.Licencja Licen = new DlaNexo.Licencja(sNip, sProgram, sWersja);
                Licen.WczytajDaneLicencjiDB(sConStr, true);

                DlaNexo.LicencjaDla po = new DlaNexo.LicencjaDla();

                po.NrLicencji = Licen.DajNrLicencji;
                po.Program = sProgram;
                po.Wersja = sWersja;
                po.Klient = sKlient;
                po.NIP = sNip;
                DialogResult Rezultat = po.ShowDialog();
                if (Rezultat == DialogResult.OK)
                {
                    if (po.Licencja.Length > 0)
                    {
                        Licen.ZapiszLicencjeDB(sConStr, sProgram, sWersja, po.CzyDemo, po.Licencja, po.DataWaznosci, po.IleStanowisk, po.NrLicencji, po.DaneDystrybutora, 2);
                    }
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, String.Format("Błąd:{0}\nŚlad:{1}", ex.Message, ex.StackTrace), "Pobranie licencji()", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Shows the licence details only when a connection string is set and the licence data
        /// loads. Otherwise the click does nothing and shows no message.
        /// </summary>
        private void radMenuLicencjaLicencja_Click(object sender, EventArgs e)
        {
            if (sConStr.Length > 0)
            {
                String sNip = DlaNexo.Pomocne.DajNIP(sConStr);
                String sProgram = Properties.Settings.Default.Nazwa;
                String sWersja = Properties.Settings.Default.Wersja;
                String sKlient = DlaNexo.Pomocne.DajNazwe(sConStr);
                DlaNexo.Licencja Licen = new DlaNexo.Licencja(sNip, sProgram, sWersja);
                if (Licen.WczytajDaneLicencjiDB(sConStr, true))
                {
                    // Only the first 10 characters of the culture-formatted expiry value are
                    // shown. With a 10-character date part this drops the time.
                    DlaNexo.AboutNexo ab = new DlaNexo.AboutNexo(sKlient, String.Format("{0} {1}", sProgram, sWersja), Licen.Dystrybutor, Licen.DajNrLicencji, Convert.ToString(Licen.DajIloscStanowisk), Convert.ToString(Licen.DataWaznosci).Substring(0, 10), Licen.DajTypLicencji);
                    ab.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Errors from reading or saving licence users are shown in a message box, not rethrown.
        /// </summary>
        private void radMenuLicencjaUzytkownicy_Click(object sender, EventArgs e)
        {
            try
            {
                if (sConStr.Length > 0)
                {
                    UzytkownicyLicencji();
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, ex.Message, "Uzytkownicy", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// A licence counts as valid only when it is non-empty and passes SprawdzLicencje. bCzyDemo
        /// is updated only when the workstation-count check also passes.
        /// </summary>
        private Boolean JestLicencja(string sConStr)
        {
            Boolean bWynik = false;
            String sNip = DlaNexo.Pomocne.DajNIP(sConStr);
            String sKlient = DlaNexo.Pomocne.DajNazwe(sConStr);
            DlaNexo.Licencja Licen = new DlaNexo.Licencja(sNip, Properties.Settings.Default.Nazwa, Properties.Settings.Default.Wersja);
            Licen.WczytajDaneLicencjiDB(sConStr, false);
            // The last stored workstation count is passed to SprawdzIloscStanowisk below.
            Int32 iOstatniaIlosc = Licen.DajIloscStanowisk;

            String sLicencja = "";
            if (!bWynik)
            {
                // The licence text is looked up by the program name and version in the settings.
                sLicencja = Licen.PobierzLicencjeDB(sConStr, Properties.Settings.Default.Nazwa, Properties.Settings.Default.Wersja);
                // An empty licence text makes the result false without calling SprawdzLicencje.
                bWynik = sLicencja.Length > 0 && Licen.SprawdzLicencje(null, sLicencja, false);
                if (bWynik && Licen.SprawdzIloscStanowisk(null, sLicencja, iOstatniaIlosc, false))
                {
                    bWynik = true;
                    bCzyDemo = Licen.CzyDemo;
                }
            }
            return bWynik;
        }

        /// <summary>
        /// Starts as true and keeps its value across logins. A later JestLicencja call that does
        /// not pass leaves the value from an earlier successful one.
        /// </summary>
        Boolean bCzyDemo = true;
        /// <summary>
        /// Any exception here is swallowed and reported as "no right".
        /// </summary>
        private Boolean UserMaPrawoDoLicencji()
        {
            Boolean bWynik = false;
            try
            {
                // Uses the field sConStr and the id_usera set during login, so it gives a
                // meaningful answer only after ZrobPolaczenieSferaSubiekt has run.
                String sNip = DlaNexo.Pomocne.DajNIP(sConStr);
                DlaNexo.Licencja Licen = new DlaNexo.Licencja(sNip, Properties.Settings.Default.Nazwa, Properties.Settings.Default.Wersja);
                // When the licence data cannot be loaded, the result is false and no message is
                // shown.
                if (Licen.WczytajDaneLicencjiDB(sConStr, true))
                {
                    if (Licen.CzyUserMaLicencje(null, id_usera))
                    {
                        bWynik = true;
                    }
                    else
                    {
                        // The message names the user only as "zalogowany", not by login.
                        RadMessageBox.Show(this, String.Format("Użytkownik {0} nie ma licencji do używania programu: '{1}'.", "zalogowany", Properties.Settings.Default.Nazwa), "Licencja", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
            catch
            {
            }
            return bWynik;
        }

        /// <summary>
        /// Loads the licence and shows a dialog with its current users and workstation count. The
        /// chosen ids are saved only when the dialog returns OK. Exceptions go to the caller, which
        /// shows them.
        /// </summary>
        private void UzytkownicyLicencji()
        {
            String sNip = DlaNexo.Pomocne.DajNIP(sConStr);
            DlaNexo.Licencja Licen = new DlaNexo.Licencja(sNip, Properties.Settings.Default.Nazwa, Properties.Settings.Default.Wersja);
            Licen.WczytajDaneLicencjiDB(sConStr, true);
            DlaNexo.UzytkownicyLicencji ut = new DlaNexo.UzytkownicyLicencji(sConStr, Licen.DajUzytkownikow, Licen.DajIloscStanowisk, Properties.Settings.Default.Nazwa);
            if (ut.ShowDialog() == DialogResult.OK)
            {
                Licen.ZapiszUserowLicencji(sConStr, ut.WybraneID);
            }
        }

        private void radMenuParametry_Click(object sender, EventArgs e)
        {
            // The import reads its options, such as WyszykujPoSymbolu and the Aktualizacja flags,
            // from the settings each time a row is processed, so changes take effect on the next
            // row.
            Parametry prmt = new Parametry();
            prmt.ShowDialog(this);

        }

        /// <summary>
        /// The theme name is fixed, so each click applies the same theme to the whole application.
        /// </summary>
        private void radMenuWyglad_Click(object sender, EventArgs e)
        {

            ThemeResolutionService.ApplicationThemeName = "TelerikMetro";

        }

        /// <summary>
        /// Toggles the session. When connected it disconnects; otherwise it runs the full Loguj
        /// sequence. Then it refreshes the menu text and the Finish button.
        /// </summary>
        private void radMenuPolacz_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (_isConnected)
            {
                ZakonczPolaczenieSfera();
            }
            else
            {
                Loguj();
            }

            UstawKontrolki();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Lets the user pick the Excel file, saves its path in settings and rebuilds the mapping
        /// grid from the new file's columns. When the pick leaves PlikExcel empty, nothing else
        /// changes. The log button and result label are hidden because they described a run on the
        /// previous file.
        /// </summary>
        private void radButton_Wybierz_Click(object sender, EventArgs e)
        {
            try
            {
                // Target columns are refreshed first, so the new grid offers the current list,
                // including price-list columns added in this session.
                pomExcel.KolumnyWzorcowe = pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe);
                pomExcel.WybierzPlik();
                if (pomExcel.PlikExcel.Length > 0)
                {
                    Properties.Settings.Default.PlikExcel = pomExcel.PlikExcel;
                    Properties.Settings.Default.Save();

                    radLabelPlikExcel.Text = pomExcel.PlikExcel;
                    pomExcel.ZbudujTabeleMapingu(false);
                    mapowanieKolumn1.ZasilGrida(pomExcel.TabelaMapingu, pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe));
                    radLog.Visible = false;
                    radLabelWynik.Visible = false;


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "");
            }
        }

       

        /// <summary>
        /// Forgets the file both in settings and in pomExcel. The mapping grid keeps its rows until
        /// another file is chosen.
        /// </summary>
        private void radButton_Wyczysc_Click(object sender, EventArgs e)
        {
            try
            {
                radLabelPlikExcel.Text = "Aby wybrać plik Excel kliknij  przycisk \"Wybierz plik\"";
                Properties.Settings.Default.PlikExcel = "";
                Properties.Settings.Default.Save();
                pomExcel.PlikExcel = Properties.Settings.Default.PlikExcel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "");
            }
        }

        /// <summary>
        /// Only the grid control is asked to clear its mapping. pomExcel and the settings are not
        /// touched here.
        /// </summary>
        private void radButton_UsunMapowanie_Click(object sender, EventArgs e)
        {
            try
            {
                mapowanieKolumn1.UsunMapowanie();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "");
            }
        }

        /// <summary>
        /// Rebuilds the mapping table from the current file and refills the grid, which replaces
        /// edits made in the grid. Without a chosen file it does nothing.
        /// </summary>
        private void radButton_PrzywrocMapowanie_Click(object sender, EventArgs e)
        {
            try
            {
                if (pomExcel.PlikExcel.Length > 0)
                {
                    pomExcel.ZbudujTabeleMapingu(false);
                    mapowanieKolumn1.ZasilGrida(pomExcel.TabelaMapingu, pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "");
            }
        }

        /// <summary>
        /// Each run writes to a new file in the temp folder named by a GUID. sPlikLog keeps that
        /// path so the log buttons open the latest run. The counters are reset so the summary
        /// covers this run only.
        /// </summary>
        private void radWizard1_Finish(object sender, EventArgs e)
        {
            // Without a session, no log file is created and no row is read.
            if (_isConnected)
            {
                // GetTempPath ends with a directory separator, so plain concatenation gives a
                // valid path. For example, a temp folder of C:\Temp\ gives C:\Temp\ followed by a
                // new GUID and ".log".
                sPlikLog = String.Format("{0}{1}.log", Path.GetTempPath(), System.Guid.NewGuid().ToString());
                // The name is new for each run, so append mode still starts an empty file. PlikLog
                // is disposed when the block ends, and nothing may write to it after that.
                using (PlikLog = new StreamWriter(sPlikLog, true))
                {
                    iIlePominieto = 0;
                    iIleWczytano = 0;
                    radLabelWynik.Visible = false;
                    ZapiszExcel();
                    PlikLog.Flush();
                    PlikLog.Close();

                }
            }
            else
            {
                MessageBox.Show("Brak połączenia");
            }
        }

        /// <summary>
        /// Creates or updates one assortment item from a sheet row. It returns true only when the
        /// item itself was saved. A column missing from the row is silently treated as empty, and
        /// an empty value leaves the existing field untouched. Any exception not caught locally
        /// ends the row, increments iIlePominieto and leaves the item unsaved.
        /// </summary>
        private Boolean ZapiszKartoteke(DataRow dr, Boolean bAktualizowac, out String sWynik)
        {
            // Becomes true only after oTw.Zapisz succeeds. Later price-list steps do not change
            // it.
            Boolean zapisano = false;
            sWynik = "";

            IAsortyment oTw = null;

            try
            {
                // All collections come from the current sfera. A null sfera throws here, and the
                // row counts as skipped.
                var oAsortymenty = sfera.PodajObiektTypu<IAsortymenty>();
                var oJM = sfera.PodajObiektTypu<IJednostkiMiar>();
                var oWaluty = sfera.PodajObiektTypu<IWaluty>().DaneDomyslne;
                var oGrupy = sfera.PodajObiektTypu<IGrupyAsortymentu>();
                var oCechy = sfera.PodajObiektTypu<ICechyAsortymentu>();


                string sSymbol = "";
                try
                {
                    // A missing column throws on the indexer and leaves the empty default. Every
                    // column read below uses the same pattern.
                    sSymbol = dr["symbol"].ToString();
                }
                catch
                {
                }
               
                string sRodzaj = "";
                try
                {
                    // Upper-casing lets "towar" or "t" match the switch below. Polish letters are
                    // upper-cased too, so "usługa" becomes "USŁUGA" and matches.
                    sRodzaj = Convert.ToString(dr["rodzaj"]).ToUpper();
                }
                catch
                {
                }

                string sPKodKreskowy = "";
                try
                {
                    sPKodKreskowy = Convert.ToString(dr["dodatkowy kod kreskowy"]);
                }
                catch
                {
                }

                // An existing item is matched either by symbol or by the "dodatkowy kod kreskowy"
                // column compared with the primary barcode of the base unit, depending on the
                // WyszykujPoSymbolu setting.
                Boolean _Istnieje = false;
                if (i_ImpAsExlNexo.Properties.Settings.Default.WyszykujPoSymbolu)
                {
                    // The found object is only tested and then disposed. The update branch looks
                    // it up again.
                    using (var oTwTmp = oAsortymenty.Znajdz(sSymbol))
                    {
                        _Istnieje = oTwTmp != null;
                    }
                }
                else
                {
                    try
                    {
                        // This loads every assortment to compare barcodes. Any exception here,
                        // such as an item without a base unit or barcode, makes the row count as
                        // new.
                        int i = oAsortymenty.Dane.Wszystkie().Where(z => z.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == sPKodKreskowy).Count();
                        _Istnieje = (i > 0);
                    }
                    catch
                    {
                        _Istnieje = false;
                    }
                }

                
                // New rows are always created. Existing ones are changed only when "Nadpisuj
                // istniejące" is checked; otherwise the row is only counted as skipped.
                if (!_Istnieje || (_Istnieje && bAktualizowac))
                {
                    if (!_Istnieje)
                    {
                        // Utworz starts a new, unsaved item. It is written only at oTw.Zapisz near
                        // the end.
                        oTw = oAsortymenty.Utworz();
                        // An unrecognised or empty "rodzaj" leaves whatever kind Utworz() set by
                        // default. Both the full word and its one-letter form are accepted, after
                        // upper-casing.
                        switch (sRodzaj)
                        {
                            case "TOWAR":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Towar;
                                break;
                            case "T":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Towar;
                                break;
                            case "USŁUGA":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Usluga;
                                break;
                            case "U":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Usluga;
                                break;
                            case "KOMPLET":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Komplet;
                                break;
                            case "K":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Komplet;
                                break;
                            case "OPAKOWANIE":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Opakowanie;
                                break;
                            case "O":
                                oTw.Dane.Rodzaj = sfera.PodajObiektTypu<IRodzajeAsortymentu>().DaneDomyslne.Opakowanie;
                                break;
                        }
                        // Without a symbol, the current tick count becomes the symbol so the new
                        // item still has one. For example, an empty cell gives a symbol like
                        // "638400000000000000".
                        oTw.Dane.Symbol = sSymbol.Length > 0 ? sSymbol : String.Format("{0}", DateTime.Now.Ticks);
                        // The log text keeps the row's own symbol. A row with an empty symbol
                        // therefore logs "Dodawanie  - " without the generated one.
                        sWynik = String.Format("{0} {1} - ", "Dodawanie", sSymbol);
                    }
                    else
                    {
                        if (i_ImpAsExlNexo.Properties.Settings.Default.WyszykujPoSymbolu)
                        {
                            // With symbol search, the update uses the symbol from the row, as in
                            // the existence test.
                            oTw = oAsortymenty.Znajdz(sSymbol);
                            sWynik = String.Format("{0} {1} - ", "Aktualizowanie", sSymbol);
                        }
                        else
                        {
                            // Single throws when several items share the barcode. The outer catch
                            // then records the row as skipped.
                            oTw = oAsortymenty.Znajdz(oAsortymenty.Dane.Wszystkie().Single(z => z.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == sPKodKreskowy));
                            sWynik = String.Format("{0} {1} - ", "Aktualizowanie", sPKodKreskowy);
                        }
                    }

                    // sValue is shared by every column. Each read first resets it, so a missing
                    // column cannot carry the previous column's value.
                    string sValue = "";

                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["nazwa"]);
                    }
                    catch
                    {
                    }
                    // An empty cell never clears a field on an existing item. The same rule holds
                    // for each text column below.
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.Nazwa = sValue;
                    }

                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["opis"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.Opis = sValue;
                    }

                    // With AktualizacjaUsunZdjecia set, all existing media are removed before the
                    // photo columns are applied. The photo list is copied first so removing items
                    // does not change the list being iterated.
                    if(i_ImpAsExlNexo.Properties.Settings.Default.AktualizacjaUsunZdjecia)
                        oTw.MediaDokumenty().ToList().ForEach(z => oTw.MediaDokumenty().Remove(z));

                    #region zdjęcia

                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["Zdjęcie 1"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        try
                        {
                            // Each photo slot is identified by its description, "Zdjęcie N", so
                            // re-importing replaces that slot instead of adding a copy. A failure
                            // anywhere in the slot (missing file, bad image, duplicate
                            // description) skips only that photo.
                            var stareZdjecie = oTw.MediaDokumenty().SingleOrDefault(
                               z => z.Opis == "Zdjęcie 1");
                            if (stareZdjecie != null)
                                oTw.MediaDokumenty().Remove(stareZdjecie);

                            // The name is the file name without its extension, and the type is the
                            // text after the last dot. For example, "C:\img\a.b.jpg" gives the
                            // name "a" and the type "jpg".
                            String sNazwaTMP = sValue.Split('\\').Last().Split('.').First();
                            String sType = sValue.Split('.').Last();
                            // Loading the file as a Bitmap checks that it is an image and gives
                            // its width and height. The bitmap is disposed as soon as those are
                            // copied, before the file is read again.
                            Bitmap img = new Bitmap(sValue);
                            FileInfo f = new FileInfo(sValue);

                            var doc = oTw.MediaDokumenty().UtworzMediaDokument();
                            doc.Dane.Nazwa = sNazwaTMP;
                            doc.Dane.Opis = "Zdjęcie 1";
                            doc.Dane.Szerokosc = img.Width;
                            doc.Dane.Wysokosc = img.Height;
                            img.Dispose();
                            doc.Dane.Typ = sType;

                            // The stored size is the file length in bytes, taken from FileInfo
                            // before the content is read.
                            doc.Dane.Rozmiar = f.Length;
                            doc.Dane.DokumentZawartosc = new DokumentZawartosc();
                            // The whole file is loaded into memory as the document content.
                            doc.Dane.DokumentZawartosc.Dane = System.IO.File.ReadAllBytes(sValue);
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["Zdjęcie 2"]);
                    }
                    catch
                    {
                    }
                    // Slots 2 to 5 repeat the slot 1 steps with their own description, so each
                    // slot is replaced or skipped on its own.
                    if (sValue.Length > 0)
                    {
                        try
                        {
                            var stareZdjecie = oTw.MediaDokumenty().SingleOrDefault(
                               z => z.Opis == "Zdjęcie 2");
                            if (stareZdjecie != null)
                                oTw.MediaDokumenty().Remove(stareZdjecie);

                            String sNazwaTMP = sValue.Split('\\').Last().Split('.').First();
                            String sType = sValue.Split('.').Last();
                            Bitmap img = new Bitmap(sValue);
                            FileInfo f = new FileInfo(sValue);

                            var doc = oTw.MediaDokumenty().UtworzMediaDokument();
                            doc.Dane.Nazwa = sNazwaTMP;
                            doc.Dane.Opis = "Zdjęcie 2";
                            doc.Dane.Szerokosc = img.Width;
                            doc.Dane.Wysokosc = img.Height;
                            img.Dispose();
                            doc.Dane.Typ = sType;

                            doc.Dane.Rozmiar = f.Length;
                            doc.Dane.DokumentZawartosc = new DokumentZawartosc();
                            doc.Dane.DokumentZawartosc.Dane = System.IO.File.ReadAllBytes(sValue);
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["Zdjęcie 3"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        try
                        {
                            var stareZdjecie = oTw.MediaDokumenty().SingleOrDefault(
                               z => z.Opis == "Zdjęcie 3");
                            if (stareZdjecie != null)
                                oTw.MediaDokumenty().Remove(stareZdjecie);

                            String sNazwaTMP = sValue.Split('\\').Last().Split('.').First();
                            String sType = sValue.Split('.').Last();
                            Bitmap img = new Bitmap(sValue);
                            FileInfo f = new FileInfo(sValue);

                            var doc = oTw.MediaDokumenty().UtworzMediaDokument();
                            doc.Dane.Nazwa = sNazwaTMP;
                            doc.Dane.Opis = "Zdjęcie 3";
                            doc.Dane.Szerokosc = img.Width;
                            doc.Dane.Wysokosc = img.Height;
                            img.Dispose();
                            doc.Dane.Typ = sType;

                            doc.Dane.Rozmiar = f.Length;
                            doc.Dane.DokumentZawartosc = new DokumentZawartosc();
                            doc.Dane.DokumentZawartosc.Dane = System.IO.File.ReadAllBytes(sValue);
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["Zdjęcie 4"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        try
                        {
                            var stareZdjecie = oTw.MediaDokumenty().SingleOrDefault(
                               z => z.Opis == "Zdjęcie 4");
                            if (stareZdjecie != null)
                                oTw.MediaDokumenty().Remove(stareZdjecie);

                            String sNazwaTMP = sValue.Split('\\').Last().Split('.').First();
                            String sType = sValue.Split('.').Last();
                            Bitmap img = new Bitmap(sValue);
                            FileInfo f = new FileInfo(sValue);

                            var doc = oTw.MediaDokumenty().UtworzMediaDokument();
                            doc.Dane.Nazwa = sNazwaTMP;
                            doc.Dane.Opis = "Zdjęcie 4";
                            doc.Dane.Szerokosc = img.Width;
                            doc.Dane.Wysokosc = img.Height;
                            img.Dispose();
                            doc.Dane.Typ = sType;

                            doc.Dane.Rozmiar = f.Length;
                            doc.Dane.DokumentZawartosc = new DokumentZawartosc();
                            doc.Dane.DokumentZawartosc.Dane = System.IO.File.ReadAllBytes(sValue);
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["Zdjęcie 5"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        try
                        {
                            var stareZdjecie = oTw.MediaDokumenty().SingleOrDefault(
                               z => z.Opis == "Zdjęcie 5");
                            if (stareZdjecie != null)
                                oTw.MediaDokumenty().Remove(stareZdjecie);

                            String sNazwaTMP = sValue.Split('\\').Last().Split('.').First();
                            String sType = sValue.Split('.').Last();
                            Bitmap img = new Bitmap(sValue);
                            FileInfo f = new FileInfo(sValue);

                            var doc = oTw.MediaDokumenty().UtworzMediaDokument();
                            doc.Dane.Nazwa = sNazwaTMP;
                            doc.Dane.Opis = "Zdjęcie 5";
                            doc.Dane.Szerokosc = img.Width;
                            doc.Dane.Wysokosc = img.Height;
                            img.Dispose();
                            doc.Dane.Typ = sType;

                            doc.Dane.Rozmiar = f.Length;
                            doc.Dane.DokumentZawartosc = new DokumentZawartosc();
                            doc.Dane.DokumentZawartosc.Dane = System.IO.File.ReadAllBytes(sValue);
                        }
                        catch
                        {
                        }
                    }
                    #endregion zdjęcia
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["pełna charakterystyka"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.PelnaCharakterystyka = sValue;
                    }

                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["strona www"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.StronaWWW = sValue;
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["PKWiU"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.PKWiU = sValue;
                    }

                    // Custom fields are taken from the configured target columns whose names
                    // contain "pole". Each one fills PoleWlasne1..8 according to the number parsed
                    // from the column name. Numbers outside 1..8 are ignored.
                    List<string> lstPol = new List<string>();
                    // Names come from the settings list, not from the sheet. A custom-field column
                    // is read only if it is also a configured target.
                    foreach (string Kol in Properties.Settings.Default.KolumnyDocelowe)
                    {
                        if (Kol.Contains("pole"))
                        {
                            lstPol.Add(Kol);
                        }
                    }

                    foreach (String kol in lstPol)
                    {
                        if (kol.Contains("pole"))
                        {
                            var indx = kol.IndexOf("pole ");
                            // The text from index 21 onward is parsed as the field number. A
                            // non-numeric tail leaves p at 0, which matches no field.
                            string pole = kol.Substring(21);
                            int p;
                            Int32.TryParse(pole, out p);

                            // indx looks for "pole " with a trailing space. A name containing
                            // "pole" without that space is dropped here even though it passed the
                            // filter above.
                            if (indx > -1)
                            {
                                try
                                {
                                    sValue = "";
                                    sValue = Convert.ToString(dr[kol]);
                                }
                                catch (Exception e)
                                {
                                }

                                try
                                {
                                    if (sValue.Length > 0)
                                    {
                                        if (p == 1)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne1 = sValue;
                                        }
                                        else if (p == 2)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne2 = sValue;
                                        }
                                        else if (p == 3)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne3 = sValue;
                                        }
                                        else if (p == 4)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne4 = sValue;
                                        }
                                        else if (p == 5)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne5 = sValue;
                                        }
                                        else if (p == 6)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne6 = sValue;
                                        }
                                        else if (p == 7)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne7 = sValue;
                                        }
                                        else if (p == 8)
                                        {
                                            oTw.Dane.PolaWlasne.PoleWlasne8 = sValue;
                                        }
                                        else
                                        {
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }

                    }

                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["stawka VAT sprzedaży"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        // Only the exact texts "23", "8", "5" and "0" change the rate. Anything
                        // else, such as "23%", leaves the current rate.
                        switch (sValue)
                        {
                            case "23":
                                oTw.Dane.StawkaVatSprzedaz = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka23;
                                break;
                            case "5":
                                oTw.Dane.StawkaVatSprzedaz = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka5;
                                break;
                            case "8":
                                oTw.Dane.StawkaVatSprzedaz = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka8;
                                break;
                            case "0":
                                oTw.Dane.StawkaVatSprzedaz = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka0;
                                break;
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["stawka VAT zakupu"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        // The purchase rate follows the same exact-text rule as the sale rate.
                        switch (sValue)
                        {
                            case "23":
                                oTw.Dane.StawkaVatKupno = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka23;
                                break;
                            case "5":
                                oTw.Dane.StawkaVatKupno = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka5;
                                break;
                            case "8":
                                oTw.Dane.StawkaVatKupno = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka8;
                                break;
                            case "0":
                                oTw.Dane.StawkaVatKupno = sfera.PodajObiektTypu<IStawkiVat>().DaneDomyslne.Stawka0;
                                break;
                        }
                    }

                    string sPodstJM = "";
                    try
                    {
                        sPodstJM = "";
                        sPodstJM = Convert.ToString(dr["podstawowa jednostka miary"]);
                    }
                    catch
                    {
                    }
                    // The base unit is looked up by symbol and created when missing. It is added
                    // to the item only if the item has no unit with that symbol yet.
                    if (sPodstJM.Length > 0)
                    {
                        String sSymbolJm = sPodstJM;
                        // Lookup is by symbol, so a unit with the same symbol that already exists
                        // is reused instead of creating a second one.
                        JednostkaMiary jm = oJM.Dane.WyszukajPoSymbolu(sSymbolJm);
                        if (jm == null)
                        {
                            // A unit created here gets the symbol as its name, precision 0 and
                            // type Wartosc. Additional units created further down use type Ilosc
                            // instead.
                            using (var newJm = oJM.Utworz())
                            {
                                newJm.Dane.Symbol = sSymbolJm;
                                newJm.Dane.Nazwa = sSymbolJm;
                                newJm.Dane.Precyzja = 0;
                                newJm.Dane.Typ = InsERT.Moria.Asortymenty.TypJednostkiMiary.Wartosc;

                                // A failed save only prints its errors, and newJm.Dane is still
                                // used below.
                                if (!newJm.Zapisz())
                                {
                                    newJm.WypiszBledy();
                                }
                                jm = newJm.Dane;
                            }
                        }
                        var jmTwPodst = oTw.Dane.JednostkiMiar.Where(j => j.JednostkaMiary.Symbol == sSymbolJm).FirstOrDefault();
                        if (jmTwPodst == null)
                        {
                            oTw.JednostkiMiary.DodajPodstawowaJednostkeMiary(jm);
                        }
                    }

                    // Everything from here on writes to the base unit, so it must run after the
                    // base-unit step above.
                    JednostkaMiaryAsortymentu jmPodstawowa = oTw.JednostkiMiary.PobierzPodstawowaJednostkaMiary();
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["podstawowy kod kreskowy"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        var KodKreskowy = new KodKreskowy()
                        {
                            Kod = sValue
                        };
                        // A barcode already present on the base unit is reused as the primary code
                        // rather than added twice.
                        var kk = oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Where(k=>k.Kod == KodKreskowy.Kod).FirstOrDefault();
                        if (kk == null)
                        {
                            oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(KodKreskowy);
                            oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy = KodKreskowy;
                        }
                        else
                            oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy = kk;
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["nazwa dla UF"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.NazwaAsortymentuDlaUrzadzeniaFiskalnego = sValue;
                    }

                    //pobierz dodatkowy kod kreskowy
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["dodatkowy kod kreskowy"]);
                    }
                    catch
                    {
                    }
                    // The additional barcode is added to the base unit only when that exact code
                    // is not already there. It never becomes the primary code.
                    if (sValue.Length > 0)
                    {
                        var KodDodatkowy = new KodKreskowy()
                        {
                            Kod = sValue
                        };
                        var JmTwDodatkowa = oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Where(k=>k.Kod==KodDodatkowy.Kod).FirstOrDefault();
                        if (JmTwDodatkowa==null)
                            oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(KodDodatkowy);
                    }

                    //objętość w m3
                    string sObjetosc = "";
                    try
                    {
                        sObjetosc = "";
                        sObjetosc = Convert.ToString(dr["objętość towaru w m3"]);
                    }
                    catch
                    {
                    }
                    // Convert.ToDecimal uses the current culture. A value it cannot parse throws
                    // out of the row, so the item is not saved and the row is counted as skipped.
                    if (sObjetosc.Length > 0)
                    {
                        // Volume, mass and the three sizes each set their unit before the value:
                        // cubic metre, kilogram or metre. Parsing follows the current culture; for
                        // example, under a culture with a decimal comma, "0,5" gives 0.5.
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryObjetosci = oJM.DaneDomyslne.MetrSzescieny;
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.Objetosc = Convert.ToDecimal(sObjetosc);
                    }

                    //masa w kg
                    string sMasa = "";
                    try
                    {
                        sMasa = "";
                        sMasa = Convert.ToString(dr["masa towaru w kg"]);
                    }
                    catch
                    {
                    }
                    if (sMasa.Length > 0)
                    {
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryMasy = oJM.DaneDomyslne.Kilogram;
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.Masa = Convert.ToDecimal(sMasa);
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["Wysokość w m"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryRozmiaru = oJM.DaneDomyslne.Metr;
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarWysokosc = Convert.ToDecimal(sValue);
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["szerokość w m"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryRozmiaru = oJM.DaneDomyslne.Metr;
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarSzerokosc = Convert.ToDecimal(sValue);
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["wysokość w m"]);
                    }
                    catch
                    {
                    }
                    // This column and "Wysokość w m" both set the height. When both are filled,
                    // this one is applied last and wins.
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryRozmiaru = oJM.DaneDomyslne.Metr;
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarWysokosc = Convert.ToDecimal(sValue);
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["długość w m"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryRozmiaru = oJM.DaneDomyslne.Metr;
                        oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarDlugosc = Convert.ToDecimal(sValue);
                    }

                    //przelicznik dodatkowa jednostka miary
                    decimal d_przelicznik = 0;
                    string sNazwaJM = "";
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["dodatkowa jednostka miary - jednostka"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        sNazwaJM = sValue;
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["dodatkowa jednostka miary - przelicznik"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        // Parsed with the current culture, like the sizes. A value that does not
                        // parse ends the row before the unit is added.
                        d_przelicznik =Convert.ToDecimal(sValue);
                    }
                    
                    // An additional unit is added with a ratio of 1 to d_przelicznik against the
                    // base unit. When the column is empty the ratio is 0. If the item already has
                    // this unit, only the existing conversion entry is updated.
                    if (sNazwaJM.Length > 0)
                    {
                        var jm = oJM.Dane.WyszukajPoSymbolu(sNazwaJM);
                        if (jm == null)
                        {
                            using (var newJm = oJM.Utworz())
                            {
                                newJm.Dane.Symbol = sNazwaJM;
                                newJm.Dane.Nazwa = sNazwaJM;
                                newJm.Dane.Precyzja = 0;
                                newJm.Dane.Typ = InsERT.Moria.Asortymenty.TypJednostkiMiary.Ilosc;

                                if (!newJm.Zapisz())
                                {
                                    newJm.WypiszBledy();
                                }
                                jm = newJm.Dane;
                            }
                        }
                        var jmTwDodatkowa = oTw.Dane.JednostkiMiar.Where(j => j.JednostkaMiary.Symbol == sNazwaJM).FirstOrDefault();
                        if (jmTwDodatkowa != null)
                        {
                            var przelicznikJednostekMiar = oTw.Dane.PodstawowaJednostkaMiaryAsortymentu.PrzelicznikJednostkiNadrzednej.Where(p=>p.JednostkaPodrzedna==jmTwDodatkowa).FirstOrDefault();
                            if (przelicznikJednostekMiar != null)
                            {
                                // For example, a cell value of 12 sets LiczbaJednostkiNadrzednej
                                // to 12 and LiczbaJednostkiPodrzednej to 1.
                                przelicznikJednostekMiar.LiczbaJednostkiNadrzednej = d_przelicznik;
                                przelicznikJednostekMiar.LiczbaJednostkiPodrzednej = Decimal.One;
                            }
                        }
                        else
                        {
                            // A new additional unit is linked to the base unit with the arguments
                            // 1 and d_przelicznik, in that order.
                            oTw.JednostkiMiary.DodajJednostkeMiary(jm, oTw.Dane.PodstawowaJednostkaMiaryAsortymentu, Decimal.One, d_przelicznik);
                        }
                    }

                    sValue = "";
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["cena ewidencyjna"]);
                    }
                    catch
                    {
                    }
                    // The record price is always stored in PLN, whatever currency the sheet was
                    // prepared in.
                    if (sValue.Length > 0)
                    {
                        // The record price also becomes the calculation price of price-list
                        // positions created further down, so it must be set before the prices.
                        oTw.Dane.CenaEwidencyjna = Convert.ToDecimal(sValue);
                        oTw.Dane.WalutaCenyEwidencyjnej = oWaluty.PLN;
                    }
                    
                    #region ceny
                    // Price columns are the configured targets containing "Cena", including those
                    // added by doceloweUpload. Their values are written only after the item is
                    // saved.
                    List<String> lstPol2 = new List<string>();
                    foreach (string Kol in Properties.Settings.Default.KolumnyDocelowe)
                    {
                        if (Kol.Contains("Cena"))
                        {
                            lstPol2.Add(Kol);
                        }
                    }
                    #endregion

                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["grupa"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        // A missing group is created with the cell text as its name, then
                        // assigned.
                        var gr = oGrupy.Znajdz(sValue);
                        if (gr == null)
                        {
                            using (var newGr = oGrupy.Utworz())
                            {
                                newGr.Dane.Nazwa = sValue;
                                if (!newGr.Zapisz())
                                {
                                    newGr.WypiszBledy();
                                }
                                oTw.Dane.Grupa = newGr.Dane;
                            }
                        }
                        else
                        {
                            oTw.Dane.Grupa = gr.Dane;
                        }

                    }

                    //cechy towaru
                    if (i_ImpAsExlNexo.Properties.Settings.Default.AktualizacjaUsunCechy)
                        oTw.Dane.Cechy.ToList().ForEach(z => oTw.Dane.Cechy.Remove(z));
                    // Each "cecha N" column adds a feature, creating it by name when it does not
                    // exist. With AktualizacjaUsunCechy set, all existing features are cleared
                    // first.
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["cecha 1"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        // Each feature is looked up by its name. Columns "cecha 2" to "cecha 5"
                        // repeat these steps.
                        var cc = oCechy.Znajdz(sValue);
                        if (cc == null)
                        {
                            using (var newCc = oCechy.Utworz())
                            {
                                newCc.Dane.Nazwa = sValue;
                                if (!newCc.Zapisz())
                                {
                                    newCc.WypiszBledy();
                                }
                                oTw.Dane.Cechy.Add(newCc.Dane);
                            }
                        }
                        else
                        {
                            oTw.Dane.Cechy.Add(cc.Dane);
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["cecha 2"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        var cc = oCechy.Znajdz(sValue);
                        if (cc == null)
                        {
                            using (var newCc = oCechy.Utworz())
                            {
                                newCc.Dane.Nazwa = sValue;
                                if (!newCc.Zapisz())
                                {
                                    newCc.WypiszBledy();
                                }
                                oTw.Dane.Cechy.Add(newCc.Dane);
                            }
                        }
                        else
                        {
                            oTw.Dane.Cechy.Add(cc.Dane);
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["cecha 3"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        var cc = oCechy.Znajdz(sValue);
                        if (cc == null)
                        {
                            using (var newCc = oCechy.Utworz())
                            {
                                newCc.Dane.Nazwa = sValue;
                                if (!newCc.Zapisz())
                                {
                                    newCc.WypiszBledy();
                                }
                                oTw.Dane.Cechy.Add(newCc.Dane);
                            }
                        }
                        else
                        {
                            oTw.Dane.Cechy.Add(cc.Dane);
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["cecha 4"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        var cc = oCechy.Znajdz(sValue);
                        if (cc == null)
                        {
                            using (var newCc = oCechy.Utworz())
                            {
                                newCc.Dane.Nazwa = sValue;
                                if (!newCc.Zapisz())
                                {
                                    newCc.WypiszBledy();
                                }
                                oTw.Dane.Cechy.Add(newCc.Dane);
                            }
                        }
                        else
                        {
                            oTw.Dane.Cechy.Add(cc.Dane);
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["cecha 5"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        var cc = oCechy.Znajdz(sValue);
                        if (cc == null)
                        {
                            using (var newCc = oCechy.Utworz())
                            {
                                newCc.Dane.Nazwa = sValue;
                                if (!newCc.Zapisz())
                                {
                                    newCc.WypiszBledy();
                                }
                                oTw.Dane.Cechy.Add(newCc.Dane);
                            }
                        }
                        else
                        {
                            oTw.Dane.Cechy.Add(cc.Dane);
                        }
                    }

                    //minimum i optimum 
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["ilość minimalna"]);
                    }
                    catch
                    {
                    }
                    // The minimum stock level is set for every warehouse of the session; the
                    // MagazynGlowny test above has an empty body. Text that does not parse as a
                    // decimal is ignored.
                    if (sValue.Length > 0)
                    {
                        var magazyny = sfera.PodajObiektTypu<IMagazyny>().Dane.Wszystkie();
                        foreach (Magazyn mag in magazyny)
                        {
                            if (mag.MagazynGlowny)
                            { }
                            decimal dMinimum;
                            // Parsing uses the current culture and is repeated for each warehouse.
                            // A value that fails to parse leaves every minimum unchanged without
                            // ending the row.
                            Boolean b = Decimal.TryParse(sValue, out dMinimum);
                            if (b)
                            {

                                oTw.UstawStanMinimalny(mag, dMinimum);
                            }
                        }
                    }

                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["ilość optymalna"]);
                    }
                    catch
                    {
                    }
                    // The optimum stock level is set only for the main warehouse.
                    if (sValue.Length > 0)
                    {
                        var magazyny = sfera.PodajObiektTypu<IMagazyny>().Dane.Wszystkie();
                        foreach (Magazyn mag in magazyny)
                        {
                            // Only warehouses marked MagazynGlowny receive the optimum. If none is
                            // marked, nothing is set.
                            if (mag.MagazynGlowny)
                            {
                                decimal dOptimum;
                                Boolean b = Decimal.TryParse(sValue, out dOptimum);
                                if (b)
                                {
                                    oTw.UstawStanOptymalny(mag, dOptimum);
                                }
                            }
                        }
                    }
                    
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["uwagi"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.Uwagi = sValue;
                    }

                    #region boole
                    //boole
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["do sprzedaży mobilnej"]);
                    }
                    catch
                    {
                    }
                    // Only "true" or "false" (in any letter case) change these flags. Values like
                    // "1" or "tak" are ignored.
                    if (sValue.Length > 0)
                    {
                        Boolean bWynik;
                        if (Boolean.TryParse(sValue, out bWynik))
                        {
                            oTw.Dane.SprzedazMobilna = bWynik;
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["do sklepu internetowego"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        Boolean bWynik;
                        if (Boolean.TryParse(sValue, out bWynik))
                        {
                            oTw.Dane.SklepInternetowy = bWynik;
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["do serwisu aukcyjnego"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        Boolean bWynik;
                        if (Boolean.TryParse(sValue, out bWynik))
                        {
                            oTw.Dane.SerwisAukcyjny = bWynik;
                        }
                    }
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["uwagi"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        oTw.Dane.Uwagi = sValue;
                    }                  

                    #endregion

                    #region Dostawcy
                    string sSymbolUDostawcy = "";
                    string sWalutaDostawcy = "";
                    string sCenaDostawcy = "";
                    // If any one of the four supplier columns is missing, reading stops there.
                    // Later variables stay empty, while earlier ones may already be filled.
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["dostawca"]);
                        sSymbolUDostawcy = Convert.ToString(dr["symbol u dostawcy"]);
                        sWalutaDostawcy = Convert.ToString(dr["waluta ceny dostawcy"]);
                        sCenaDostawcy = Convert.ToString(dr["cena dostawcy"]);
                    }
                    catch
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        try
                        {
                            // The helper uses its own static Sfera, so it is pointed at this
                            // session before searching.
                            NexoHelperClass.Core.NexoHelperClass.Sfera = sfera;
                            // The supplier is searched by name first and then by NIP. Unlike the
                            // producer below, no new contractor is created when neither search
                            // finds one.
                            var kDostw = NexoHelperClass.Core.NexoHelperClass.Kontrahent_Szukaj(sValue, NexoHelperClass.Core.NexoRozpoznajKontrahentaPo.Nazwa);
                            if (kDostw == null)
                                kDostw = NexoHelperClass.Core.NexoHelperClass.Kontrahent_Szukaj(sValue, NexoHelperClass.Core.NexoRozpoznajKontrahentaPo.Nip);
                            if (kDostw != null)
                            {
                                // With AktualizacjaUsunDostawce set, every supplier except the
                                // matched one is removed. Suppliers are compared by Id, not by
                                // reference.
                                if(i_ImpAsExlNexo.Properties.Settings.Default.AktualizacjaUsunDostawce)
                                    oTw.Dane.Dostawcy().Select(z => z.Podmiot)
                                        .Except(new[] { kDostw }, new LinqPorównywacz<Podmiot>(f => f.Id))
                                        .ToList().ForEach(z => oTw.Dostawcy.Usun(z));

                                // When Dodaj returns null, the currency and declared price are not
                                // set.
                                var dd = oTw.Dostawcy.Dodaj(kDostw);
                                if (dd != null)
                                {
                                    if (sWalutaDostawcy.Length > 0)
                                    {
                                        IWaluty waluta = sfera.PodajObiektTypu<IWaluty>();
                                        // The declared price is set only for the listed currency
                                        // codes. Decimal.Parse throws on an empty or malformed
                                        // price, and the catch below then drops the rest of the
                                        // supplier data for this row.
                                        switch (sWalutaDostawcy)
                                        {
                                            case "CHF":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.CHF;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "BYR":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.BYR;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "CZK":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.CZK;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "DKK":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.DKK;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            // For example, "EUR" with "12,50" under a
                                            // decimal-comma culture sets a declared price of 12.50
                                            // in euro. Decimal.Parse uses the current culture.
                                            case "EUR":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.EUR;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "GBP":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.GBP;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "LTL":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.LTL;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "PLN":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.PLN;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "RUB":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.RUB;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "SEK":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.SEK;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "UAH":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.UAH;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                            case "USD":
                                                dd.WalutaCenyDeklarowanej = waluta.DaneDomyslne.USD;
                                                dd.CenaDeklarowana = Decimal.Parse(sCenaDostawcy);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    #endregion Dostawcy

                    #region producent
                    string sSymbolUProducenta = "";
                    string sWalutaProducenta = "";
                    string sCenaProducenta = "";
                    try
                    {
                        sValue = "";
                        sValue = Convert.ToString(dr["producent"]);
                        sSymbolUProducenta = Convert.ToString(dr["symbol u producenta"]);
                        sWalutaProducenta = Convert.ToString(dr["waluta ceny producenta"]);
                        sCenaProducenta = Convert.ToString(dr["cena producenta"]);
                    }
                    catch (Exception ex)
                    {
                    }
                    if (sValue.Length > 0)
                    {
                        try
                        {
                            // As for the supplier, the helper's static Sfera is pointed at this
                            // session before searching.
                            NexoHelperClass.Core.NexoHelperClass.Sfera = sfera;
                            var kProd = NexoHelperClass.Core.NexoHelperClass.Kontrahent_Szukaj(sValue, NexoHelperClass.Core.NexoRozpoznajKontrahentaPo.Nazwa);
                            if (kProd == null)
                                kProd = NexoHelperClass.Core.NexoHelperClass.Kontrahent_Szukaj(sValue, NexoHelperClass.Core.NexoRozpoznajKontrahentaPo.Nip);
                            // An unknown producer is created with the cell text as both name and
                            // full name, then searched for again before it is assigned.
                            if (kProd == null)
                            {
                                // The "symbol u producenta" column becomes the new contractor's
                                // symbol. A producer that already exists keeps its own symbol.
                                NexoHelperClass.Core.NexoHelperClass.Kontrahent_DodajPodmiot(new SubObjects.SubKontrahent() { Nazwa = sValue, NazwaPelna = sValue, Symbol = sSymbolUProducenta });
                                // The second search is by name only. If it still finds nothing,
                                // kProd stays null and is passed to Ustaw as it is.
                                kProd = NexoHelperClass.Core.NexoHelperClass.Kontrahent_Szukaj(sValue, NexoHelperClass.Core.NexoRozpoznajKontrahentaPo.Nazwa);
                            }
                            var kp = oTw.Producent.Ustaw(kProd);
                            if (sWalutaProducenta.Length > 0)
                            {
                                IWaluty waluta = sfera.PodajObiektTypu<IWaluty>();
                                // The same currency codes and the same culture-dependent price
                                // parsing as for the supplier apply here.
                                switch (sWalutaProducenta)
                                {
                                    case "CHF":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.CHF;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "BYR":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.BYR;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "CZK":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.CZK;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "DKK":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.DKK;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "EUR":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.EUR;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "GBP":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.GBP;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "LTL":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.LTL;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "PLN":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.PLN;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "RUB":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.RUB;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "SEK":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.SEK;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "UAH":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.UAH;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                    case "USD":
                                        kp.WalutaCenyDeklarowanej = waluta.DaneDomyslne.USD;
                                        kp.CenaDeklarowana = Decimal.Parse(sCenaProducenta);
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    #endregion producent


                    // The item must be saved before the price lists are updated, because
                    // price-list positions are matched by the saved item's symbol. Save errors are
                    // printed and the row counts as skipped. Prices are still attempted afterwards,
                    // but zapisano stays false.
                    if (!oTw.Zapisz())
                    {
                        // Save errors are printed by the item. sWynik then gets no "OK" and ends
                        // with " - ", for example "Dodawanie ABC - ".
                        oTw.WypiszBledy();
                        iIlePominieto++;
                    }
                    else
                    {
                        zapisano = true;
                        iIleWczytano++;
                        sWynik += "OK";
                    }

                    // Cen, cennik and nazwaCennika are shared by both loops, and each column sets
                    // them again.
                    ICenniki Cen = null;
                    Cennik cennik = null;
                    String nazwaCennika = "";
                    //zapis cen

                    //netto
                    foreach (String kol in lstPol2)
                    {
                        if (kol.Contains("Cena"))
                        {
                            // A column named "Cena netto X" targets the price list titled X. For
                            // example, "Cena netto Detaliczna" gives "Detaliczna", since the
                            // prefix "Cena netto " is 11 characters long.
                            var indx = kol.IndexOf("Cena netto ");
                             nazwaCennika = indx > -1 ? kol.Substring(indx + 11) : null;
                            if (nazwaCennika != null)
                            {
                                try
                                {
                                    sValue = "";
                                    sValue = Convert.ToString(dr[kol]);
                                }
                                catch
                                {
                                }

                                if (sValue.Length > 0)
                                {
                                    //wczytaj cennik
                                    Cen = sfera.PodajObiektTypu<ICenniki>();
                                    // A column whose price list no longer exists is skipped
                                    // silently.
                                    cennik = Cen.Dane.Wszystkie().Where(c => c.Tytul == nazwaCennika).FirstOrDefault();

                                    if (cennik != null)
                                    {
                                        // Znajdz opens the price list for editing, and it is
                                        // disposed after each column. Every price column therefore
                                        // saves its own edit.
                                        using (var edytCennik = Cen.Znajdz(cennik))
                                        {
                                            // An existing position is edited in place. Otherwise
                                            // the item's own price-list position is looked up by
                                            // price-level name and given the net price, with the
                                            // calculation price set to the record price.
                                            var pozycja = edytCennik.Pozycje.Wszystkie.Where(z => z.SymbolAsortymentu == oTw.Dane.Symbol).SingleOrDefault();
                                            if (pozycja == null)
                                            {
                                                // This match is by PoziomCen.Nazwa, while the price
                                                // list itself was found by Tytul, so the two names
                                                // must agree for a new position to receive a price.
                                                var newPozycja = oTw.Dane.PozycjeCennika.Where(z => z.Cennik.PoziomCen.Nazwa == nazwaCennika).SingleOrDefault();
                                                if (newPozycja != null)
                                                {
                                                    // The net price is parsed with the current culture.
                                                    // A malformed value throws out of the row after the
                                                    // item has already been saved.
                                                    newPozycja.CenaNetto = Convert.ToDecimal(sValue);
                                                    newPozycja.CenaKalkulacyjna = oTw.Dane.CenaEwidencyjna;
                                                }
                                            }
                                            else
                                            {
                                                // Existing positions go through RozpocznijEdycje and
                                                // ZakonczEdycje. A failed end only prints errors,
                                                // and the price list is still saved.
                                                var edPoz = pozycja.RozpocznijEdycje();
                                                edPoz.Dane.CenaNetto = Convert.ToDecimal(sValue);
                                                if (!pozycja.ZakonczEdycje())
                                                    edPoz.WypiszBledy();
                                            }
                                            // The price list is saved for every filled column,
                                            // whether or not a position was found or created.
                                            if (!edytCennik.Zapisz())
                                                edytCennik.WypiszBledy();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //brutto
                    foreach (String kol in lstPol2)
                    {
                        // A "Cena netto" column gives -1 here and is passed over, just as the net
                        // loop passes over "Cena brutto" columns.
                        if (kol.Contains("Cena"))
                        {
                            // Same as the net loop, but for the "Cena brutto " prefix, which is 12
                            // characters long.
                            var indx = kol.IndexOf("Cena brutto ");
                            nazwaCennika = indx > -1 ? kol.Substring(indx + 12) : null;
                            if (nazwaCennika != null)
                            {
                                try
                                {
                                    sValue = "";
                                    sValue = Convert.ToString(dr[kol]);
                                }
                                catch
                                {
                                }

                                if (sValue.Length > 0)
                                {

                                    //wczytaj cennik
                                    Cen = sfera.PodajObiektTypu<ICenniki>();
                                    cennik = Cen.Dane.Wszystkie().Where(c => c.Tytul == nazwaCennika).FirstOrDefault();

                                    if (cennik != null)
                                    {
                                        
                                            using (var edytCennik = Cen.Znajdz(cennik))
                                            {
                                                var pozycja = edytCennik.Pozycje.Wszystkie.Where(z => z.SymbolAsortymentu == oTw.Dane.Symbol).SingleOrDefault();
                                                if (pozycja == null)
                                                {
                                                    var newPozycja = oTw.Dane.PozycjeCennika.Where(z => z.Cennik.PoziomCen.Nazwa == nazwaCennika).SingleOrDefault();
                                                    if (newPozycja != null)
                                                    {
                                                        // The brutto price is set on the new position, and
                                                        // the calculation price again comes from the record
                                                        // price.
                                                        newPozycja.CenaBrutto = Convert.ToDecimal(sValue);
                                                        newPozycja.CenaKalkulacyjna = oTw.Dane.CenaEwidencyjna;
                                                    }
                                                }
                                                else
                                                {
                                                    var edPoz = pozycja.RozpocznijEdycje();
                                                    edPoz.Dane.CenaBrutto = Convert.ToDecimal(sValue);
                                                    if (!pozycja.ZakonczEdycje())
                                                        edPoz.WypiszBledy();
                                                }
                                                if (!edytCennik.Zapisz())
                                                    edytCennik.WypiszBledy();
                                            }
                                        
                                    }
                                    
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Existing items are skipped when overwriting is off. This is logged as
                    // "Pominięto <symbol>".
                    iIlePominieto++;
                    // Only the symbol is logged here, whichever key found the item.
                    sWynik = String.Format("{0} {1}", "Pominięto", sSymbol);
                }
            }
            catch (Exception ex)
            {
                // Any uncaught failure counts the row as skipped and appends the message and stack
                // trace to whatever result text was built so far.
                iIlePominieto++;
                String sWyn = String.Format("{0} {1}", ex.Message, ex.StackTrace);
                sWynik += sWyn;
            }
            finally
            {
                // The item is disposed in every outcome, including skips. Objects opened with
                // using above are disposed by their own blocks.
                if (oTw != null) oTw.Dispose();
            }
            // False for skipped, failed or unsaved rows. ZapiszExcel does not use this value; it
            // relies on the counters and sWynik.
            return zapisano;
        }

        private void radMenuKonfiguracja_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Path of the last run's log. It is empty until the first import, and both log controls
        /// open whatever path it holds.
        /// </summary>
        private String sPlikLog = "";
        /// <summary>
        /// The result label and the log button open the same viewer on sPlikLog.
        /// </summary>
        private void radLabelWynik_Click(object sender, EventArgs e)
        {
            PodgladPlikuLogu ppl = new PodgladPlikuLogu(sPlikLog);
            ppl.ShowDialog();

        }

        private void radLog_Click(object sender, EventArgs e)
        {
            PodgladPlikuLogu ppl = new PodgladPlikuLogu(sPlikLog);
            ppl.ShowDialog();
        }

        /// <summary>
        /// Reads the first sheet of the current file and shows it in a preview grid. An unreadable
        /// or unset file shows the exception message. The table is kept in dtExcel, but ZapiszExcel
        /// reads the file again on its own.
        /// </summary>
        private void radPodglad_Click(object sender, EventArgs e)
        {
            try
            {
                PodgladPliku ppl = new PodgladPliku();
                dtExcel = pomExcel.CzytajExcel("").Tables[0];
                ppl.ZasilGrida(dtExcel.DataSet);
                ppl.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "");
            }
        }

        Int32 iLicznik = 0;

        /// <summary>
        /// Reads the whole first sheet again on every run, then passes each row to ZapiszKartoteke.
        /// Rows are logged as they go and the totals are shown at the end. PlikLog must already be
        /// open (radWizard1_Finish opens it).
        /// </summary>
        private void ZapiszExcel()
        {
            try
            {
                // Reading again here means changes saved to the file after the preview are
                // included in the run.
                dtExcel = pomExcel.CzytajExcel("").Tables[0];
                radLabelWynik.Visible = false;
                radProgressBar.Visible = true;
                // bCzyDemo starts as true and is set from the licence only in JestLicencja, so a
                // run without a passing licence check counts as demo.
                if (bCzyDemo)
                    RadMessageBox.Show(this, "Licencja demo.\nFunfcjonalność ograniczona.");
                // The bar's maximum must match the number of rows actually processed. For example,
                // a 250-row sheet in demo mode gives a maximum of 10, not 250.
                radProgressBar.Maximum = bCzyDemo ? Math.Min(10, dtExcel.Rows.Count) : dtExcel.Rows.Count;
                int lp = 0;

                // In demo mode only the first 10 rows of the sheet are imported; the rest are
                // never read or logged.
                var res = bCzyDemo ? dtExcel.Rows.Cast<DataRow>().Take(10) : dtExcel.Rows.Cast<DataRow>();

                foreach (DataRow dr in res)
                {
                    lp++;
                    // Value1 goes from 1 up to the maximum set above, one step per processed row.
                    radProgressBar.Value1 = lp;
                    // res.Count() enumerates the row sequence again for every row. The number it
                    // shows equals the bar maximum.
                    radProgressBar.Text = String.Format("Wczytuję wiersz {0} z {1}.", lp, res.Count());
                    // The loop runs on the UI thread, so the bar is laid out and repainted here;
                    // otherwise it would not update until the run ends.
                    radProgressBar.PerformLayout();
                    radProgressBar.Refresh();
                    String sWynik = "";
                    // The overwrite choice is read from the radio button for each row. The row
                    // outcome reaches the summary through iIleWczytano, iIlePominieto and sWynik.
                    ZapiszKartoteke(dr, radRBNadpisuj.CheckState == CheckState.Checked, out sWynik);
                    // One log line per row, for example "3. - Dodawanie ABC - OK". A failed row
                    // carries the exception message and stack trace instead of "OK".
                    PlikLog.WriteLine(String.Format("{0}. - {1}", lp, sWynik));

                }
                radLabelWynik.Visible = true;
                // lp counts processed rows, so in demo mode the total shown is at most 10.
                radLabelWynik.Text = String.Format("Wszytkich pozycji: {0}, wczytanych: {1}, pominiętych: {2}.\nMożesz zobaczyć log z wczytania.", lp, iIleWczytano, iIlePominieto);
                radLog.Visible = true;

            }
            catch (Exception ex)
            {
                // Only the stack trace is shown. Rows handled before the error are already in the
                // log and the counters.
                MessageBox.Show(ex.StackTrace);
            }
            finally
            {
                radProgressBar.Visible = false;
            }
        }

        private void Glowny_Load(object sender, EventArgs e)
        {

        }

        private void ZapiszProfil()
        {
            Profil prf = new Profil()
            {
                PlikExcel = pomExcel.PlikExcel, 
                TabelaMapingu = pomExcel.TabelaMapingu
            };
            Properties.Settings.Default.Profil = prf.ToString();
        }

        private void WczytajProfil()
        {
            radWizard1_Finish(new object(), new EventArgs());
            Profil prf = new Profil();

            prf.FromString(Properties.Settings.Default.Profil);
            pomExcel.TabelaMapingu = prf.TabelaMapingu;
            pomExcel.PlikExcel = prf.PlikExcel;
            pomExcel.KolumnyWzorcowe = prf.KolumnyWzorcowe.ToList();
        }

        private void radMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void radMenuItem2_Click(object sender, EventArgs e)
        {
        }

        private void radMenuItem3_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Loads a saved import profile chosen in a dialog and makes its file, mapping and grid
        /// current. If the profile's file no longer exists, pomExcel is still replaced by the
        /// profile, while the settings and the file label keep showing the old file.
        /// </summary>
        private void radButton_WczytajProfil_Click(object sender, EventArgs e)
        {
            // The dialog is offered only when the Profil setting holds any text.
            if (!String.IsNullOrEmpty(Properties.Settings.Default.Profil))
            {
                WyborProfilu f = new WyborProfilu();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    Profil prof = f.profil;
                    if (prof != null)
                    {
                        // The profile replaces the whole helper object, so the profile's file,
                        // mapping and columns become current.
                        pomExcel = prof.ToDlaExcel();
                        if (File.Exists(pomExcel.PlikExcel))
                        {
                            // Target columns are taken from the settings, not from the profile, so
                            // columns added since the profile was saved are offered too.
                            pomExcel.KolumnyWzorcowe = pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe);
                            Properties.Settings.Default.PlikExcel = pomExcel.PlikExcel;
                            Properties.Settings.Default.Save();
                            radLabelPlikExcel.Text = pomExcel.PlikExcel;
                            // The grid is rebuilt from the file's columns first, then the
                            // profile's saved mapping is restored over it.
                            var dt = pomExcel.TabelaMapingu;
                            pomExcel.ZbudujTabeleMapingu(false);
                            pomExcel.TabelaMapingu = dt;
                            mapowanieKolumn1.ZasilGrida(pomExcel.TabelaMapingu, pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe));
                            radLog.Visible = false;
                            radLabelWynik.Visible = false;

                            RadMessageBox.Show(this, "Poprawnie wczytano profil importu", "Wczytano Profil", MessageBoxButtons.OK, RadMessageIcon.Info);
                        }
                        else
                            RadMessageBox.Show(this, "Nie znaleziono pliku importu", "Brak pliku", MessageBoxButtons.OK, RadMessageIcon.Error);

                    }
                    else
                        RadMessageBox.Show(this, "Nie znaleziono profilu importu", "Brak Profilu", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            else
            {
                RadMessageBox.Show("Nie masz jeszcze zapisanych profili", "Uwaga", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }

        /// <summary>
        /// Builds a profile from the current file path, the grid's mapping and the configured
        /// target columns, and hands it to the save dialog, which does the storing. A confirmation
        /// is shown only when that dialog returns OK.
        /// </summary>
        private void radButton_ZapiszProfil_Click(object sender, EventArgs e)
        {
            // The profile stores the mapping currently shown in the grid, not the one held in
            // pomExcel.
            ZapisProfilu f = new ZapisProfilu(new Profil() { PlikExcel = pomExcel.PlikExcel, TabelaMapingu = mapowanieKolumn1.DajTabeleMapowania(), KolumnyWzorcowe = pomExcel.getList(Properties.Settings.Default.KolumnyDocelowe).ToArray() });
            if (f.ShowDialog() == DialogResult.OK)
                RadMessageBox.Show(this, "Poprawnie zapisano profil importu", "Zapisano Profil", MessageBoxButtons.OK, RadMessageIcon.Info);
        }

        private void radMenuPomoc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each helper table is created only when missing: the query returns 'NIE' when the table
        /// does not exist and an empty string otherwise. The licence table brings its two
        /// procedures with it.
        /// </summary>
        private void SprawdzDB()
        {

           
            try
            {
                // Uses the field sConStr. While it is empty, Open throws and the error box is
                // shown instead of any table check.
                using(SqlConnection sConn = new SqlConnection(sConStr))
                {
                    String query = "";
                    sConn.Open();
                    using (var oSQLCmd = new SqlCommand())
                    {
                        query = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[__i-sys_Logi]') AND type in (N'U')) SELECT 'NIE' AS [Wynik]  ELSE SELECT '' AS [Wynik]";
                        // Any non-empty result, which here can only be "NIE", means the table is
                        // missing, so its script is installed.
                        if(Pomocne.Pomocne.RunSQLRetString(sConn, query, "Wynik",true).Length >0)
                        {                                
                            DlaNexo.Instalator inst = new DlaNexo.Instalator();
                            // Scripts come from the DlaNexo resources and run on this open
                            // connection.
                            inst.InstallSQLScript(DlaNexo.Properties.Resources.___i_sys_Logi_, sConn);
                        }
                        query = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[__i-sys_Parametry]') AND type in (N'U')) SELECT 'NIE' AS [Wynik]  ELSE SELECT '' AS [Wynik]";
                        if (Pomocne.Pomocne.RunSQLRetString(sConn, query, "Wynik", true).Length > 0)
                        {
                            DlaNexo.Instalator inst = new DlaNexo.Instalator();
                            inst.InstallSQLScript(DlaNexo.Properties.Resources.___i_sys_Parametry_, sConn);
                        }
                        query = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[__i-sys_Licencje]') AND type in (N'U')) SELECT 'NIE' AS [Wynik]  ELSE SELECT '' AS [Wynik]";
                        if (Pomocne.Pomocne.RunSQLRetString(sConn, query, "Wynik", true).Length > 0)
                        {
                            DlaNexo.Instalator inst = new DlaNexo.Instalator();
                            inst.InstallSQLScript(DlaNexo.Properties.Resources.___i_sys_Licencje_, sConn);
                            // The two procedure scripts run only when the licence table itself was
                            // missing; they are not checked on their own.
                            inst.InstallSQLScript(DlaNexo.Properties.Resources.___i_sys_Licencja_Daj_, sConn);
                            inst.InstallSQLScript(DlaNexo.Properties.Resources.___i_sys_Licencja_Zmien_, sConn);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                RadMessageBox.Show(this, String.Format("Błąd:{0}\nŚlad:{1}", ex.Message, ex.StackTrace), "SprawdzDB()", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Adds price-list target columns read from the database named by the current connection
        /// string.
        /// </summary>
        private void radButton_ZaakDocel_Click(object sender, EventArgs e)
        {
            doceloweUpload(sConStr);
        }



        /// <summary>
        /// Adds a net and a brutto target column, unless already there, for every price list with
        /// status 1. The settings are not saved here, so the columns persist only for this session
        /// unless something else saves them.
        /// </summary>
        private void doceloweUpload(string connectToNexoDB)
        {
            try
            {
                using (var nexoDB = new SqlConnection(connectToNexoDB))
                {
                    nexoDB.Open();
                    // Only price lists with status 1 are read, and their titles become the suffix
                    // of the column names.
                    SqlCommand cmd = new SqlCommand(@"SELECT tytul FROM ModelDanychContainer.Cenniki WHERE [status]=1", nexoDB);
                    var read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        // For example, a price list titled Hurtowa gives "Cena netto Hurtowa" and
                        // "Cena brutto Hurtowa". ZapiszKartoteke maps these back to that title
                        // when it writes prices.
                        string sNetto = String.Format("Cena netto {0}", (string)read["tytul"]);
                        string sBrutto = String.Format("Cena brutto {0}", (string)read["tytul"]);
                        // The Contains tests keep the list free of duplicates when the button is
                        // pressed again.
                        if (!Properties.Settings.Default.KolumnyDocelowe.Contains(sNetto))
                            Properties.Settings.Default.KolumnyDocelowe.Add(sNetto);
                        if (!Properties.Settings.Default.KolumnyDocelowe.Contains(sBrutto))
                            Properties.Settings.Default.KolumnyDocelowe.Add(sBrutto);
                    }
                    // The controls are refreshed inside the using block, so the new target columns
                    // appear in the grid at once.
                    ZasilKontrolki();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doceloweUpload()");
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            WizardPage wizardPage2;
            WizardPage wizardPage3;
            Telerik.WinControls.UI.RadMenuItem radMenuItem2;
            this.radMenu1 = new Telerik.WinControls.UI.RadMenu();
            this.radMenuKonfiguracja = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuPolaczenie = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuLicencja = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuLicencjaPobierz = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuLicencjaLicencja = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuLicencjaUzytkownicy = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuParametry = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuPolacz = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuWyglad = new Telerik.WinControls.UI.RadMenuItem();
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.radLabelStatus = new Telerik.WinControls.UI.RadLabelElement();
            this.radWizard1 = new Telerik.WinControls.UI.RadWizard();
            this.wizardCompletionPage1 = new Telerik.WinControls.UI.WizardCompletionPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.wizardWelcomePage1 = new Telerik.WinControls.UI.WizardWelcomePage();
            this.wizardPage1 = new Telerik.WinControls.UI.WizardPage();
            this.radProgressBar = new Telerik.WinControls.UI.RadProgressBar();
            this.radLog = new Telerik.WinControls.UI.RadButton();
            this.radButton_ZapiszProfil = new Telerik.WinControls.UI.RadButton();
            this.radButton_WczytajProfil = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radRBPomijaj = new Telerik.WinControls.UI.RadRadioButton();
            this.radRBNadpisuj = new Telerik.WinControls.UI.RadRadioButton();
            this.radButton_PrzywrocMapowanie = new Telerik.WinControls.UI.RadButton();
            this.radButton_UsunMapowanie = new Telerik.WinControls.UI.RadButton();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.mapowanieKolumn1 = new PomocneExcel.MapowanieKolumn();
            this.radButton_Wyczysc = new Telerik.WinControls.UI.RadButton();
            this.radPodglad = new Telerik.WinControls.UI.RadButton();
            this.radButton_Wybierz = new Telerik.WinControls.UI.RadButton();
            this.radLabelWynik = new Telerik.WinControls.UI.RadLabel();
            this.radLabelPlikExcel = new Telerik.WinControls.UI.RadLabel();
            this.radButton_ZaakDocel = new Telerik.WinControls.UI.RadButton();
            wizardPage2 = new Telerik.WinControls.UI.WizardPage();
            wizardPage3 = new Telerik.WinControls.UI.WizardPage();
            radMenuItem2 = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.radWizard1)).BeginInit();
            this.radWizard1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_ZapiszProfil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_WczytajProfil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radRBPomijaj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRBNadpisuj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_PrzywrocMapowanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_UsunMapowanie)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_Wyczysc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPodglad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_Wybierz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabelWynik)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabelPlikExcel)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardPage2
            // 
            wizardPage2.Location = new System.Drawing.Point(228, 101);
            wizardPage2.Name = "wizardPage2";
            wizardPage2.Size = new System.Drawing.Size(1194, 579);
            wizardPage2.Text = "Podawanie kolumn z Excela";
            // 
            // wizardPage3
            // 
            wizardPage3.Location = new System.Drawing.Point(228, 101);
            wizardPage3.Name = "wizardPage3";
            wizardPage3.Size = new System.Drawing.Size(1194, 579);
            wizardPage3.Text = "Mapowanie kolumn z Excela";
            // 
            // radMenuItem2
            // 
            radMenuItem2.Name = "radMenuItem2";
            radMenuItem2.Text = "Zapisz profil";
            radMenuItem2.Click += new System.EventHandler(this.radButton_ZapiszProfil_Click);
            // 
            // radMenu1
            // 
            this.radMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuKonfiguracja});
            this.radMenu1.Location = new System.Drawing.Point(0, 0);
            this.radMenu1.Name = "radMenu1";
            this.radMenu1.Size = new System.Drawing.Size(1440, 29);
            this.radMenu1.TabIndex = 3;
            // 
            // radMenuKonfiguracja
            // 
            this.radMenuKonfiguracja.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuPolaczenie,
            this.radMenuLicencja,
            this.radMenuParametry,
            this.radMenuPolacz,
            this.radMenuSeparatorItem3,
            this.radMenuWyglad});
            this.radMenuKonfiguracja.Name = "radMenuKonfiguracja";
            this.radMenuKonfiguracja.Text = "Bazy danych";
            this.radMenuKonfiguracja.Click += new System.EventHandler(this.radMenuKonfiguracja_Click);
            // 
            // radMenuPolaczenie
            // 
            this.radMenuPolaczenie.Name = "radMenuPolaczenie";
            this.radMenuPolaczenie.Text = "Połączenie";
            this.radMenuPolaczenie.Click += new System.EventHandler(this.radMenuPolaczenie_Click);
            // 
            // radMenuLicencja
            // 
            this.radMenuLicencja.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuLicencjaPobierz,
            this.radMenuLicencjaLicencja,
            this.radMenuLicencjaUzytkownicy});
            this.radMenuLicencja.Name = "radMenuLicencja";
            this.radMenuLicencja.Text = "Licencja";
            this.radMenuLicencja.Click += new System.EventHandler(this.radMenuLicencja_Click);
            // 
            // radMenuLicencjaPobierz
            // 
            this.radMenuLicencjaPobierz.Name = "radMenuLicencjaPobierz";
            this.radMenuLicencjaPobierz.Text = "Pobierz";
            this.radMenuLicencjaPobierz.Click += new System.EventHandler(this.radMenuLicencjaPobierz_Click);
            // 
            // radMenuLicencjaLicencja
            // 
            this.radMenuLicencjaLicencja.Name = "radMenuLicencjaLicencja";
            this.radMenuLicencjaLicencja.Text = "O licencji";
            this.radMenuLicencjaLicencja.Click += new System.EventHandler(this.radMenuLicencjaLicencja_Click);
            // 
            // radMenuLicencjaUzytkownicy
            // 
            this.radMenuLicencjaUzytkownicy.Name = "radMenuLicencjaUzytkownicy";
            this.radMenuLicencjaUzytkownicy.Text = "Użytkownicy";
            this.radMenuLicencjaUzytkownicy.Click += new System.EventHandler(this.radMenuLicencjaUzytkownicy_Click);
            // 
            // radMenuParametry
            // 
            this.radMenuParametry.Name = "radMenuParametry";
            this.radMenuParametry.Text = "Parametry";
            this.radMenuParametry.Click += new System.EventHandler(this.radMenuParametry_Click);
            // 
            // radMenuPolacz
            // 
            this.radMenuPolacz.Name = "radMenuPolacz";
            this.radMenuPolacz.Text = "Połącz";
            this.radMenuPolacz.Click += new System.EventHandler(this.radMenuPolacz_Click);
            // 
            // radMenuSeparatorItem3
            // 
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            // 
            // 
            // 
            this.radMenuSeparatorItem3.SeparatorElement.StretchHorizontally = true;
            this.radMenuSeparatorItem3.SeparatorElement.StretchVertically = false;
            // 
            // radMenuWyglad
            // 
            this.radMenuWyglad.Name = "radMenuWyglad";
            this.radMenuWyglad.Text = "Wygląd";
            this.radMenuWyglad.Click += new System.EventHandler(this.radMenuWyglad_Click);
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radLabelStatus});
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 718);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(1440, 30);
            this.radStatusStrip1.TabIndex = 2;
            // 
            // radLabelStatus
            // 
            this.radLabelStatus.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radLabelStatus.AutoSize = false;
            this.radLabelStatus.Bounds = new System.Drawing.Rectangle(0, 0, 1050, 20);
            this.radLabelStatus.Class = "StatusLabel";
            this.radLabelStatus.Text = "Brak połączenia";
            // 
            // radWizard1
            // 
            this.radWizard1.Buttons = Telerik.WinControls.UI.WizardButtons.Cancel;
            this.radWizard1.CancelText = "&Zamknij";
            this.radWizard1.Location = new System.Drawing.Point(0, 0);
            this.radWizard1.Name = "radWizard1";
            this.radWizard1.Pages.AddRange(new Telerik.WinControls.RadPageViewPage[] {
            this.wizardPage1,
            wizardPage2,
            wizardPage3,
            this.wizardWelcomePage1,
            this.wizardCompletionPage1});
            this.radWizard1.Size = new System.Drawing.Size(1440, 718);
            this.radWizard1.TabIndex = 1;
            this.radWizard1.Text = "radWizard1";
            this.radWizard1.Finish += new System.EventHandler(this.radWizard1_Finish);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radWizard1.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radWizard1.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radWizard1.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radWizard1.GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            // 
            // wizardCompletionPage1
            // 
            this.wizardCompletionPage1.Location = new System.Drawing.Point(228, 101);
            this.wizardCompletionPage1.Name = "wizardCompletionPage1";
            this.wizardCompletionPage1.Size = new System.Drawing.Size(1194, 579);
            this.wizardCompletionPage1.Text = "Import zakończony";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(228, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 579);
            this.panel3.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1194, 101);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(228, 579);
            this.panel2.TabIndex = 1;
            // 
            // wizardWelcomePage1
            // 
            this.wizardWelcomePage1.Location = new System.Drawing.Point(228, 101);
            this.wizardWelcomePage1.Name = "wizardWelcomePage1";
            this.wizardWelcomePage1.Size = new System.Drawing.Size(1194, 579);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.radProgressBar);
            this.wizardPage1.Controls.Add(this.radLog);
            this.wizardPage1.Controls.Add(this.radButton_ZapiszProfil);
            this.wizardPage1.Controls.Add(this.radButton_ZaakDocel);
            this.wizardPage1.Controls.Add(this.radButton_WczytajProfil);
            this.wizardPage1.Controls.Add(this.radGroupBox1);
            this.wizardPage1.Controls.Add(this.radButton_PrzywrocMapowanie);
            this.wizardPage1.Controls.Add(this.radButton_UsunMapowanie);
            this.wizardPage1.Controls.Add(this.radPanel1);
            this.wizardPage1.Controls.Add(this.radButton_Wyczysc);
            this.wizardPage1.Controls.Add(this.radPodglad);
            this.wizardPage1.Controls.Add(this.radButton_Wybierz);
            this.wizardPage1.Controls.Add(this.radLabelWynik);
            this.wizardPage1.Controls.Add(this.radLabelPlikExcel);
            this.wizardPage1.Location = new System.Drawing.Point(228, 101);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(1194, 579);
            this.wizardPage1.Text = "Plik Excel i miejsce zapisu do NEXO";
            // 
            // radProgressBar
            // 
            this.radProgressBar.Location = new System.Drawing.Point(0, 556);
            this.radProgressBar.Name = "radProgressBar";
            this.radProgressBar.ProgressIndicatorText = "radProgressBar1";
            this.radProgressBar.Size = new System.Drawing.Size(1191, 20);
            this.radProgressBar.TabIndex = 13;
            this.radProgressBar.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radProgressBar.Visible = false;
            // 
            // radLog
            // 
            this.radLog.Location = new System.Drawing.Point(984, 85);
            this.radLog.Name = "radLog";
            this.radLog.Size = new System.Drawing.Size(207, 28);
            this.radLog.TabIndex = 10;
            this.radLog.Text = "Przeglądaj log";
            this.radLog.Visible = false;
            this.radLog.Click += new System.EventHandler(this.radLog_Click);
            // 
            // radButton_ZaakDocel
            // 
            this.radButton_ZaakDocel.Location = new System.Drawing.Point(4, 85);
            this.radButton_ZaakDocel.Name = "radButton_ZaakDocel";
            this.radButton_ZaakDocel.Size = new System.Drawing.Size(150, 28);
            this.radButton_ZaakDocel.TabIndex = 2;
            this.radButton_ZaakDocel.Text = "Kolumny cenników";
            this.radButton_ZaakDocel.Click += new System.EventHandler(this.radButton_ZaakDocel_Click);
            // 
            // radButton_ZapiszProfil
            // 
            this.radButton_ZapiszProfil.Location = new System.Drawing.Point(330, 85);
            this.radButton_ZapiszProfil.Name = "radButton_ZapiszProfil";
            this.radButton_ZapiszProfil.Size = new System.Drawing.Size(164, 28);
            this.radButton_ZapiszProfil.TabIndex = 2;
            this.radButton_ZapiszProfil.Text = "Zapisz profil";
            this.radButton_ZapiszProfil.Click += new System.EventHandler(this.radButton_ZapiszProfil_Click);
            // 
            // radButton_WczytajProfil
            // 
            this.radButton_WczytajProfil.Location = new System.Drawing.Point(160, 85);
            this.radButton_WczytajProfil.Name = "radButton_WczytajProfil";
            this.radButton_WczytajProfil.Size = new System.Drawing.Size(164, 28);
            this.radButton_WczytajProfil.TabIndex = 2;
            this.radButton_WczytajProfil.Text = "Wczytaj profil";
            this.radButton_WczytajProfil.Click += new System.EventHandler(this.radButton_WczytajProfil_Click);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Controls.Add(this.radRBPomijaj);
            this.radGroupBox1.Controls.Add(this.radRBNadpisuj);
            this.radGroupBox1.FooterText = "";
            this.radGroupBox1.HeaderText = "";
            this.radGroupBox1.Location = new System.Drawing.Point(830, 0);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.radGroupBox1.Size = new System.Drawing.Size(360, 44);
            this.radGroupBox1.Text = "";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BorderDrawMode = Telerik.WinControls.RoundRectShape.EnhancedDrawMode.ExcludeOutline;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BorderTopColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BorderLeftColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BorderRightColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BorderBottomColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BorderColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.ForeColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BackColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderTopColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderLeftColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderRightColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderBottomColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.TopColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.LeftColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.RightColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radGroupBox1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.BottomColorProperty, this.radGroupBox1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            // 
            // radRBPomijaj
            // 
            this.radRBPomijaj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radRBPomijaj.Location = new System.Drawing.Point(160, 16);
            this.radRBPomijaj.Name = "radRBPomijaj";
            this.radRBPomijaj.Size = new System.Drawing.Size(93, 18);
            this.radRBPomijaj.TabIndex = 8;
            this.radRBPomijaj.Text = "Pomijaj stare";
            this.radRBPomijaj.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // radRBNadpisuj
            // 
            this.radRBNadpisuj.Location = new System.Drawing.Point(4, 16);
            this.radRBNadpisuj.Name = "radRBNadpisuj";
            this.radRBNadpisuj.Size = new System.Drawing.Size(110, 18);
            this.radRBNadpisuj.TabIndex = 8;
            this.radRBNadpisuj.Text = "Nadpisuj istniejące";
            // 
            // radButton_PrzywrocMapowanie
            // 
            this.radButton_PrzywrocMapowanie.Location = new System.Drawing.Point(506, 85);
            this.radButton_PrzywrocMapowanie.Name = "radButton_PrzywrocMapowanie";
            // 
            // 
            // 
            this.radButton_PrzywrocMapowanie.RootElement.BindProperty(Telerik.WinControls.RadItem.EnabledProperty, null, Telerik.WinControls.RadItem.EnabledProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            this.radButton_PrzywrocMapowanie.Size = new System.Drawing.Size(233, 28);
            this.radButton_PrzywrocMapowanie.TabIndex = 2;
            this.radButton_PrzywrocMapowanie.Text = "Przywróć mapowanie";
            this.radButton_PrzywrocMapowanie.Click += new System.EventHandler(this.radButton_PrzywrocMapowanie_Click);
            // 
            // radButton_UsunMapowanie
            // 
            this.radButton_UsunMapowanie.Location = new System.Drawing.Point(747, 85);
            this.radButton_UsunMapowanie.Name = "radButton_UsunMapowanie";
            // 
            // 
            // 
            this.radButton_UsunMapowanie.RootElement.BindProperty(Telerik.WinControls.RadItem.EnabledProperty, null, Telerik.WinControls.RadItem.EnabledProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            this.radButton_UsunMapowanie.Size = new System.Drawing.Size(204, 28);
            this.radButton_UsunMapowanie.TabIndex = 2;
            this.radButton_UsunMapowanie.Text = "Wyczyść mapowanie";
            this.radButton_UsunMapowanie.Click += new System.EventHandler(this.radButton_UsunMapowanie_Click);
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.mapowanieKolumn1);
            this.radPanel1.Location = new System.Drawing.Point(0, 117);
            this.radPanel1.Name = "radPanel1";
            // 
            // 
            // 
            this.radPanel1.RootElement.EnableElementShadow = false;
            this.radPanel1.Size = new System.Drawing.Size(1191, 396);
            this.radPanel1.TabIndex = 0;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BackColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BackColor2Property, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BackColor2Property, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BackColor3Property, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BackColor3Property, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BackColor4Property, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BackColor4Property, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.GradientStyleProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).NumberOfColors = 1;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).StretchHorizontally = false;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).StretchVertically = false;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).FitToSizeMode = Telerik.WinControls.RadFitToSizeMode.FitToParentBounds;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).Shape = null;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BorderDrawMode = Telerik.WinControls.RoundRectShape.EnhancedDrawMode.ExcludeOutline;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BorderTopColor = System.Drawing.SystemColors.ControlDark;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BorderLeftColor = System.Drawing.SystemColors.ControlDark;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BorderRightColor = System.Drawing.SystemColors.ControlDark;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BorderBottomColor = System.Drawing.SystemColors.ControlDark;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.ForeColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BackColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderTopColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderLeftColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderRightColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderBottomColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(0))).BindProperty(Telerik.WinControls.Primitives.FillPrimitive.BorderColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BackColor2Property, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(0), Telerik.WinControls.Primitives.FillPrimitive.BackColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.TopColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.LeftColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.RightColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanel1.GetChildAt(0).GetChildAt(1))).BindProperty(Telerik.WinControls.Primitives.BorderPrimitive.BottomColorProperty, this.radPanel1.GetChildAt(0).GetChildAt(1), Telerik.WinControls.Primitives.BorderPrimitive.ForeColorProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            // 
            // mapowanieKolumn1
            // 
            this.mapowanieKolumn1.Location = new System.Drawing.Point(4, 4);
            this.mapowanieKolumn1.Margin = new System.Windows.Forms.Padding(4);
            this.mapowanieKolumn1.Name = "mapowanieKolumn1";
            this.mapowanieKolumn1.Size = new System.Drawing.Size(1192, 251);
            this.mapowanieKolumn1.TabIndex = 0;
            // 
            // radButton_Wyczysc
            // 
            this.radButton_Wyczysc.Location = new System.Drawing.Point(830, 47);
            this.radButton_Wyczysc.Name = "radButton_Wyczysc";
            // 
            // 
            // 
            this.radButton_Wyczysc.RootElement.BindProperty(Telerik.WinControls.RadItem.EnabledProperty, null, Telerik.WinControls.RadItem.EnabledProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            this.radButton_Wyczysc.Size = new System.Drawing.Size(93, 29);
            this.radButton_Wyczysc.TabIndex = 2;
            this.radButton_Wyczysc.Text = "Wyczyść";
            this.radButton_Wyczysc.Click += new System.EventHandler(this.radButton_Wyczysc_Click);
            // 
            // radPodglad
            // 
            this.radPodglad.Location = new System.Drawing.Point(930, 47);
            this.radPodglad.Name = "radPodglad";
            // 
            // 
            // 
            this.radPodglad.RootElement.BindProperty(Telerik.WinControls.RadItem.EnabledProperty, null, Telerik.WinControls.RadItem.EnabledProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            this.radPodglad.Size = new System.Drawing.Size(93, 29);
            this.radPodglad.TabIndex = 2;
            this.radPodglad.Text = "Podgląd";
            this.radPodglad.Click += new System.EventHandler(this.radPodglad_Click);
            // 
            // radButton_Wybierz
            // 
            this.radButton_Wybierz.Location = new System.Drawing.Point(1030, 47);
            this.radButton_Wybierz.Name = "radButton_Wybierz";
            // 
            // 
            // 
            this.radButton_Wybierz.RootElement.BindProperty(Telerik.WinControls.RadItem.EnabledProperty, null, Telerik.WinControls.RadItem.EnabledProperty, true, Telerik.WinControls.Data.ValueResetMode.None);
            this.radButton_Wybierz.Size = new System.Drawing.Size(160, 29);
            this.radButton_Wybierz.TabIndex = 2;
            this.radButton_Wybierz.Text = "Wybierz plik Excel";
            this.radButton_Wybierz.Click += new System.EventHandler(this.radButton_Wybierz_Click);
            // 
            // radLabelWynik
            // 
            this.radLabelWynik.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabelWynik.AutoEllipsis = true;
            this.radLabelWynik.AutoSize = false;
            this.radLabelWynik.Location = new System.Drawing.Point(749, 517);
            this.radLabelWynik.Margin = new System.Windows.Forms.Padding(4);
            this.radLabelWynik.Name = "radLabelWynik";
            // 
            // 
            // 
            this.radLabelWynik.RootElement.EnableElementShadow = false;
            this.radLabelWynik.Size = new System.Drawing.Size(442, 25);
            this.radLabelWynik.TabIndex = 1;
            this.radLabelWynik.Text = "Aby otworzyć plik excel kliknij w tym obszarze";
            this.radLabelWynik.TextWrap = false;
            this.radLabelWynik.Visible = false;
            this.radLabelWynik.Click += new System.EventHandler(this.radLabelWynik_Click);
            // 
            // radLabelPlikExcel
            // 
            this.radLabelPlikExcel.AutoSize = false;
            this.radLabelPlikExcel.Location = new System.Drawing.Point(4, 47);
            this.radLabelPlikExcel.Margin = new System.Windows.Forms.Padding(4);
            this.radLabelPlikExcel.Name = "radLabelPlikExcel";
            // 
            // 
            // 
            this.radLabelPlikExcel.RootElement.EnableElementShadow = false;
            this.radLabelPlikExcel.Size = new System.Drawing.Size(821, 33);
            this.radLabelPlikExcel.TabIndex = 1;
            this.radLabelPlikExcel.Text = "Plik Excel z danymi do importu";
            this.radLabelPlikExcel.Enter += new System.EventHandler(this.radWizard1_Finish);
            // 
            // Glowny
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1440, 748);
            this.Controls.Add(this.radMenu1);
            this.Controls.Add(this.radWizard1);
            this.Controls.Add(this.radStatusStrip1);
            this.Name = "Glowny";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import asortymenów NEXO";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Glowny_FormClosing);
            this.Load += new System.EventHandler(this.Glowny_Load);
            this.Shown += new System.EventHandler(this.Glowny_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.radWizard1)).EndInit();
            this.radWizard1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_ZapiszProfil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_WczytajProfil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radRBPomijaj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRBNadpisuj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_PrzywrocMapowanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_UsunMapowanie)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radButton_Wyczysc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPodglad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton_Wybierz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabelWynik)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabelPlikExcel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Standard designer disposal: the components container is disposed together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Top menu bar. Its only root item, "Bazy danych", holds all connection, licence,
        /// parameter and appearance commands.
        /// </summary>
        private RadMenu radMenu1;
    }

}

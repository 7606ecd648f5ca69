/*
 * Base class for tests that drive the main window Glowny. Each test starts from default
 * application settings, reached by reflection. When a SerwerSql fixture is given, the settings
 * point at that server with an encrypted operator logon. Windows are opened through Otworz so that
 * Dispose can close them. Polaczony runs the two private connection steps that sit behind the
 * licence check, and Zapytaj queries the server directly.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using i_ImpAsExlNexo;
using Telerik.WinControls.UI;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Okno główne tak, jak łączy je Program: ustawienia wskazują zastępczy SQL Server, a zadania za
    /// kontrolą licencji startują za nią (ZrobPolaczenieSferaSubiekt, UstawKontrolki), w trybie demo.
    /// </summary>
    public abstract class TestGlowny : IDisposable
    {
        protected readonly SerwerSql serwer;
        protected readonly List<Glowny> okna = new List<Glowny>();

        protected TestGlowny(SerwerSql serwer)
        {
            this.serwer = serwer;
            // After Reset, each property is set explicitly to its default so that no setting from
            // one test leaks into the next. A null server leaves the connection settings at their
            // defaults, which is what the file-page tests use.
            Ustawienia.Reset();
            // Pod Mono Reset w nowym procesie nie przywraca wartości domyślnych.
            foreach (SettingsProperty p in Ustawienia.Properties) Ustawienia[p.Name] = new SettingsPropertyValue(p).PropertyValue;
            if (serwer == null) return;
            // Both values are stored with Szyfrujv2, the same encryption the window reads back.
            // The logon holds three pipe-separated fields: operator id, name and password.
            Ustawienia["StringPolaczenia"] = DlaNexo.Pomocne.Szyfrujv2(serwer.ConnectionString);
            Ustawienia["LogonUser"] = DlaNexo.Pomocne.Szyfrujv2("1|Administrator|admin1");
        }

        public static ApplicationSettingsBase Ustawienia
        {
            // The settings class is looked up by name in the application's assembly, and its
            // static Default instance is returned. This is the same object the window reads and
            // writes.
            get { return (ApplicationSettingsBase)typeof(Glowny).Assembly.GetType("i_ImpAsExlNexo.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        protected Glowny Otworz()
        {
            Glowny g = new Glowny();
            okna.Add(g);
            // Show followed by DoEvents lets the form's load-time handlers run before the test
            // reads its fields.
            g.Show();
            Application.DoEvents();
            return g;
        }

        protected Glowny Polaczony(string sPlik = null)
        {
            // PlikExcel must be set before the window opens so that it loads the workbook on
            // start. A null argument clears the setting.
            Ustawienia["PlikExcel"] = sPlik == null ? "" : Wspolne.Dane(sPlik);
            Glowny g = Otworz();
            // The two steps run in this order inside ObsluzOkna, which closes any message box they
            // raise so the test cannot block on it.
            Wspolne.ObsluzOkna(() =>
            {
                Wspolne.Wywolaj(g, "ZrobPolaczenieSferaSubiekt");
                Wspolne.Wywolaj(g, "UstawKontrolki");
            });
            return g;
        }

        protected string Zapytaj(string sZapytanie)
        {
            using (SqlConnection sConn = new SqlConnection(serwer.ConnectionString))
            {
                sConn.Open();
                // The query must produce a column named Wynik, because that name is passed to
                // RunSQLRetString.
                return Pomocne.Pomocne.RunSQLRetString(sConn, sZapytanie, "Wynik", true);
            }
        }

        public void Dispose()
        {
            // Windows are disposed first. ZakonczSfere is then called after every test, whether or
            // not it connected.
            okna.ForEach(g => g.Dispose());
            NexoHelperClass.Core.NexoHelperClass.ZakonczSfere();
        }
    }
}

/*
 * Shared test helpers and the SQL server fixture. Wspolne finds data files next to the test
 * binaries, reaches private members by reflection, walks control trees, runs an action while a
 * timer answers the modal windows it opens, and checks that a control is not covered. SerwerSql
 * starts a separate dotnet process serving SQL on a free loopback port with its data in a
 * temporary folder, and waits until it accepts connections. On dispose it kills the process and
 * deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testy
{
    /// <summary>
    /// Pomocnicze wywołania: prywatne metody i pola, okna modalne zamykane z timera.
    /// </summary>
    static class Wspolne
    {
        public static string Dane(string sPlik)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", sPlik);
        }

        public static object Wywolaj(object o, string sMetoda, params object[] args)
        {
            try
            {
                // Instance members are searched whether public or not. Invoke wraps any thrown
                // exception in TargetInvocationException, so the inner exception is rethrown to
                // let callers and Assert.ThrowsAny see the real type.
                return o.GetType().GetMethod(sMetoda, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Pole<T>(object o, string sPole)
        {
            // The value is cast to T, so the requested type must match the field. Value types such
            // as bool or int are unboxed.
            return (T)o.GetType().GetField(sPole, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void UstawPole(object o, string sPole, object wartosc)
        {
            o.GetType().GetField(sPole, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, wartosc);
        }

        public static IEnumerable<Control> Wszystkie(Control c)
        {
            // Depth-first: the control itself comes first, then each child subtree in Controls
            // order.
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Wszystkie));
        }

        static string Teksty(Control c)
        {
            // Joins the texts of a window's controls, skipping empty ones, so the title and the
            // message text end up in one string.
            return String.Join(" ", Wszystkie(c).Select(k => k.Text).Where(s => s.Length > 0));
        }

        /// <summary>
        /// Wykonuje akcję; każde nowe okno modalne dostaje obsługa (domyślnie: zamknięcie). Zwraca
        /// tytuły i teksty tych okien.
        /// </summary>
        public static List<string> ObsluzOkna(Action akcja, Action<Form> obsluga = null)
        {
            // A WinForms timer ticks on the UI thread. While akcja is blocked inside ShowDialog or
            // MessageBox, that modal loop keeps pumping messages, so Tick still runs every 50 ms.
            List<string> lTeksty = new List<string>();
            HashSet<Form> widziane = new HashSet<Form>();
            Exception blad = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only modal, visible forms not seen before are taken. The list is copied
                    // first because the handlers can open or close forms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !widziane.Contains(f)).ToList())
                    {
                        widziane.Add(f);
                        lTeksty.Add(Teksty(f));
                        // Poza obsługą Tick: okno otwarte przez obsługę też musi dostać swój tick.
                        Form okno = f;
                        okno.BeginInvoke((Action)(() =>
                        {
                            try { if (obsluga != null) obsluga(okno); else okno.Close(); }
                            catch (Exception ex)
                            {
                                // Także okna pod nim (np. dialog pod komunikatem), inaczej akcja nie wraca.
                                blad = blad ?? ex;
                                foreach (Form w in new[] { okno }.Concat(widziane.Where(w => w.Visible)).Distinct().ToList()) w.Close();
                            }
                        }));
                    }
                };
                timer.Start();
                akcja();
            }
            if (blad != null) throw blad;
            return lTeksty;
        }

        public static T Kontrolka<T>(Control c, string sNazwa) where T : Control
        {
            // Find searches all descendants by Name. First throws if nothing matches, and the cast
            // fails if the type differs.
            return (T)c.Controls.Find(sNazwa, true).First();
        }

        /// <summary>
        /// Kontrolka jest w swoim środku na wierzchu: żadna widoczna kontrolka w rodzicach aż do okna jej nie przykrywa.
        /// </summary>
        public static void NaWierzchu(Control k)
        {
            // Starts at the control's centre in its own coordinates and adds each Location on the
            // way up, so the point is always expressed in the parent's coordinates. For example,
            // an 80x24 button at (10,20) inside a panel at (5,5) has centre (40,12), which is
            // (50,32) in the panel and (55,37) on the form. At each level, the parent's topmost
            // visible child at that point must be the control on the chain.
            System.Drawing.Point pt = new System.Drawing.Point(k.Width / 2, k.Height / 2);
            for (Control c = k; !(c is Form); c = c.Parent)
            {
                pt.Offset(c.Location);
                Assert.Same(c, c.Parent.GetChildAtPoint(pt, GetChildAtPointSkip.Invisible));
            }
        }
    }
}

namespace Testy
{
    /// <summary>
    /// Zastępczy SQL Server (stubs/SqlSerwer) na wolnym porcie pętli zwrotnej, z danymi w folderze tymczasowym.
    /// </summary>
    public sealed class SerwerSql : IDisposable
    {
        readonly Process proces;
        /// <summary>
        /// A new GUID folder per fixture instance keeps each server's data apart.
        /// </summary>
        readonly string sFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly int Port;

        public SerwerSql()
        {
            // Binding to port 0 lets the system pick a free loopback port. The listener is stopped
            // so that the server process can bind to that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // The path goes four levels up from the test output folder to the server project's
            // Debug build, so that project must be built first.
            string sDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "SqlSerwer", "bin", "Debug", "net10.0", "SqlSerwer.dll");
            // The server receives the dll path, the port and the data folder. Both paths are
            // quoted in case they contain spaces.
            proces = Process.Start(new ProcessStartInfo("dotnet", String.Format("\"{0}\" {1} \"{2}\"", sDll, Port, sFolder)) { UseShellExecute = false });
            // Polls up to 300 times, 100 ms apart, which is about 30 seconds. The constructor
            // returns as soon as a TCP connection succeeds.
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public string ConnectionString
        {
            // Built from the same address,port form that the connection-dialog test types, with a
            // fixed database and login.
            get { return String.Format("Data Source=127.0.0.1,{0};Initial Catalog=Nexo_Demo;Persist Security Info=False;User ID=sa;Password=Demo.Nexo1", Port); }
        }

        public void Dispose()
        {
            // Killing the process and waiting for it to exit releases its files before the folder
            // is deleted recursively.
            proces.Kill();
            proces.WaitForExit();
            Directory.Delete(sFolder, true);
        }
    }
}

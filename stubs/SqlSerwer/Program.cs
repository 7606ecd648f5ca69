// Stand-in for Microsoft SQL Server: listens on 127.0.0.1 and serves TDS clients from SQLite files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlSerwer
{
    public static class Program
    {
        public static string Login, Haslo, Baza, Folder;

        public static void Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var ust = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ustawienia.json"))).RootElement;
            Login = ust.GetProperty("Login").GetString();
            Haslo = ust.GetProperty("Haslo").GetString();
            Baza = ust.GetProperty("Baza").GetString();
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            Folder = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "dane"));
            if (args.Length > 3)
            {
                Login = args[2];
                Haslo = args[3];
            }
            Directory.CreateDirectory(Folder);
            if (!File.Exists(Plik(Baza)))
            {
                string skrypt = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, Baza + ".sql"));
                using (var baza = Otworz(Baza))
                {
                    var sesja = new Sesja(baza);
                    foreach (string wsad in Regex.Split(skrypt, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        sesja.Wykonaj(wsad, null, new List<Wynik>());
                    }
                }
            }
            // Only the loopback address is served, unlike SQL Server, which can accept remote
            // clients; each client runs on its own background thread.
            var nasluch = new TcpListener(IPAddress.Loopback, port);
            nasluch.Start();
            Console.WriteLine("SqlSerwer: 127.0.0.1,{0} dane: {1}", port, Folder);
            while (true)
            {
                var klient = nasluch.AcceptTcpClient();
                new Thread(new Polaczenie(klient).Obsluz) { IsBackground = true }.Start();
            }
        }

        public static string Plik(string baza)
        {
            return Path.Combine(Folder, baza + ".db");
        }

        public static SqliteConnection Otworz(string baza)
        {
            var c = new SqliteConnection("Data Source=" + Plik(baza));
            c.Open();
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS __procedury (nazwa TEXT PRIMARY KEY COLLATE NOCASE, tresc TEXT)";
                cmd.ExecuteNonQuery();
            }
            return c;
        }
    }
}

// Stand-in for the InsERT nexo Sfera SDK: the session handle and the common business-object shapes.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Kontrahenci;
using InsERT.Moria.Magazyny;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Slowniki;
using InsERT.Moria.Waluty;

namespace InsERT
{
    public interface IObiektBiznesowy<T> : IDisposable
    {
        T Dane { get; }
        bool Zapisz();
        void WypiszBledy();
    }

    public interface IDaneObiektow<T>
    {
        IEnumerable<T> Wszystkie();
    }

    internal class Dane<T> : List<T>, IDaneObiektow<T>
    {
        public IEnumerable<T> Wszystkie()
        {
            return ToArray();
        }
    }

    internal class Obiekt<T> : IObiektBiznesowy<T>
    {
        private readonly List<T> zbior;
        private readonly Func<T, string> sprawdz;
        private string bledy;

        public Obiekt(T dane, List<T> zbior, Func<T, string> sprawdz)
        {
            Dane = dane;
            this.zbior = zbior;
            this.sprawdz = sprawdz;
        }

        public T Dane { get; }

        /// <summary>
        /// Saving runs the one check and adds the object once to the session's list; the SDK writes
        /// it to the database instead.
        /// </summary>
        public bool Zapisz()
        {
            bledy = sprawdz(Dane);
            if (bledy != null)
                return false;
            if (!zbior.Contains(Dane))
                zbior.Add(Dane);
            return true;
        }

        public void WypiszBledy()
        {
            if (bledy != null)
                Console.Error.WriteLine(bledy);
        }

        public void Dispose()
        {
        }
    }

    internal static class Walidacja
    {
        internal static string Wymagane(string wartosc, string pole)
        {
            return String.IsNullOrEmpty(wartosc) ? String.Format("Pole {0} jest wymagane.", pole) : null;
        }
    }
}

namespace InsERT.Moria.Sfera
{
    /// <summary>
    /// A session on one nexo database: operators, price lists, warehouses and contractors are read
    /// once at opening; everything the session creates or changes stays in memory.
    /// </summary>
    public class Uchwyt
    {
        internal readonly Dane<Asortyment> Asortymenty = new Dane<Asortyment>();
        internal readonly Dane<JednostkaMiary> JednostkiMiar = new Dane<JednostkaMiary>();
        internal readonly Dane<GrupaAsortymentu> Grupy = new Dane<GrupaAsortymentu>();
        internal readonly Dane<CechaAsortymentu> Cechy = new Dane<CechaAsortymentu>();
        internal readonly Dane<Cennik> Cenniki = new Dane<Cennik>();
        internal readonly Dane<Magazyn> Magazyny = new Dane<Magazyn>();
        internal readonly Dane<Podmiot> Podmioty = new Dane<Podmiot>();
        private readonly Dictionary<string, string> operatorzy = new Dictionary<string, string>();
        private readonly object[] obiekty;
        private bool zalogowany;

        /// <summary>
        /// logowanieSql true: SQL login uzytkownik/haslo; false: integrated security.
        /// </summary>
        public Uchwyt(string serwer, string baza, bool logowanieSql, string uzytkownik, string haslo)
        {
            var csb = new SqlConnectionStringBuilder { DataSource = serwer, InitialCatalog = baza };
            if (logowanieSql)
            {
                csb.UserID = uzytkownik;
                csb.Password = haslo;
            }
            else
                csb.IntegratedSecurity = true;

            using (var c = new SqlConnection(csb.ConnectionString))
            {
                c.Open();
                foreach (var r in Czytaj(c, "SELECT Symbol, Haslo FROM ModelDanychContainer.Uzytkownicy"))
                    operatorzy[(string)r[0]] = r[1] as string;
                var poziomy = Czytaj(c, "SELECT Id, Nazwa FROM ModelDanychContainer.PoziomyCen")
                    .ToDictionary(r => Convert.ToInt32(r[0]), r => new PoziomCen { Nazwa = r[1] as string });
                foreach (var r in Czytaj(c, "SELECT Id, Tytul, PoziomCen_Id FROM ModelDanychContainer.Cenniki"))
                    Cenniki.Add(new Cennik { Id = Convert.ToInt32(r[0]), Tytul = r[1] as string, PoziomCen = poziomy[Convert.ToInt32(r[2])] });
                foreach (var r in Czytaj(c, "SELECT Id, Symbol, Nazwa, MagazynGlowny FROM ModelDanychContainer.Magazyny"))
                    Magazyny.Add(new Magazyn { Id = Convert.ToInt32(r[0]), Symbol = r[1] as string, Nazwa = r[2] as string, MagazynGlowny = Convert.ToBoolean(r[3]) });
                foreach (var r in Czytaj(c, "SELECT Id, Symbol, Nazwa, NazwaPelna, NIP FROM ModelDanychContainer.Podmioty"))
                    Podmioty.Add(new Podmiot { Id = Convert.ToInt32(r[0]), Symbol = r[1] as string, Nazwa = r[2] as string, NazwaPelna = r[3] as string, NIP = r[4] as string });
            }

            var jm = new JednostkiMiarSesji(this);
            JednostkiMiar.AddRange(new[] { jm.DaneDomyslne.Kilogram, jm.DaneDomyslne.Metr, jm.DaneDomyslne.MetrSzescieny });
            var rodzaje = new RodzajeSesji();
            obiekty = new object[]
            {
                new AsortymentySesji(this, rodzaje.DaneDomyslne.Towar), jm, rodzaje, new GrupySesji(this), new CechySesji(this),
                new WalutySesji(), new StawkiVatSesji(), new CennikiSesji(this), new MagazynySesji(this), new PodmiotySesji(this)
            };
        }

        /// <summary>
        /// Checks the operator's symbol and password against ModelDanychContainer.Uzytkownicy.
        /// </summary>
        public bool ZalogujOperatora(string symbol, string haslo)
        {
            string h;
            zalogowany = symbol != null && operatorzy.TryGetValue(symbol, out h) && h == haslo;
            return zalogowany;
        }

        public T PodajObiektTypu<T>()
        {
            if (!zalogowany)
                throw new InvalidOperationException("Operator nie jest zalogowany.");
            return obiekty.OfType<T>().First();
        }

        private static List<object[]> Czytaj(SqlConnection c, string sql)
        {
            var wynik = new List<object[]>();
            using (var cmd = new SqlCommand(sql, c))
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    var w = new object[r.FieldCount];
                    r.GetValues(w);
                    wynik.Add(w);
                }
            }
            return wynik;
        }
    }
}

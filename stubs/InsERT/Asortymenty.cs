// Stand-in for the InsERT nexo Sfera SDK: assortment items, units of measure, groups, features, kinds.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;

namespace InsERT.Moria.Asortymenty
{
    public enum TypJednostkiMiary
    {
        Wartosc,
        Ilosc
    }

    public interface IAsortymenty
    {
        IDaneObiektow<Asortyment> Dane { get; }
        IAsortyment Utworz();
        IAsortyment Znajdz(string symbol);
        IAsortyment Znajdz(Asortyment asortyment);
    }

    public interface IAsortyment : IObiektBiznesowy<Asortyment>
    {
        IJednostkiMiaryAsortymentu JednostkiMiary { get; }
        IDostawcyAsortymentu Dostawcy { get; }
        IProducentAsortymentu Producent { get; }
        void UstawStanMinimalny(Magazyn magazyn, decimal stan);
        void UstawStanOptymalny(Magazyn magazyn, decimal stan);
    }

    public interface IJednostkiMiaryAsortymentu
    {
        JednostkaMiaryAsortymentu DodajPodstawowaJednostkeMiary(JednostkaMiary jednostka);
        JednostkaMiaryAsortymentu PobierzPodstawowaJednostkaMiary();
        JednostkaMiaryAsortymentu DodajJednostkeMiary(JednostkaMiary jednostka, JednostkaMiaryAsortymentu nadrzedna, decimal liczbaPodrzednej, decimal liczbaNadrzednej);
    }

    public interface IDostawcyAsortymentu
    {
        DostawcaAsortymentu Dodaj(Podmiot podmiot);
        void Usun(Podmiot podmiot);
    }

    public interface IProducentAsortymentu
    {
        ProducentAsortymentu Ustaw(Podmiot podmiot);
    }

    public interface IJednostkiMiar
    {
        IDaneJednostekMiar Dane { get; }
        JednostkiMiarDomyslne DaneDomyslne { get; }
        IObiektBiznesowy<JednostkaMiary> Utworz();
    }

    public interface IDaneJednostekMiar
    {
        JednostkaMiary WyszukajPoSymbolu(string symbol);
    }

    public class JednostkiMiarDomyslne
    {
        public JednostkaMiary Kilogram { get; } = new JednostkaMiary { Symbol = "kg", Nazwa = "kilogram", Precyzja = 3, Typ = TypJednostkiMiary.Ilosc };
        public JednostkaMiary Metr { get; } = new JednostkaMiary { Symbol = "m", Nazwa = "metr", Precyzja = 3, Typ = TypJednostkiMiary.Ilosc };
        public JednostkaMiary MetrSzescieny { get; } = new JednostkaMiary { Symbol = "m3", Nazwa = "metr sześcienny", Precyzja = 3, Typ = TypJednostkiMiary.Ilosc };
    }

    /// <summary>Groups (and features, below) are found by name; Znajdz gives null when absent.</summary>
    public interface IGrupyAsortymentu
    {
        IObiektBiznesowy<GrupaAsortymentu> Znajdz(string nazwa);
        IObiektBiznesowy<GrupaAsortymentu> Utworz();
    }

    public interface ICechyAsortymentu
    {
        IObiektBiznesowy<CechaAsortymentu> Znajdz(string nazwa);
        IObiektBiznesowy<CechaAsortymentu> Utworz();
    }

    public interface IRodzajeAsortymentu
    {
        RodzajeAsortymentuDomyslne DaneDomyslne { get; }
    }

    public class RodzajeAsortymentuDomyslne
    {
        public RodzajAsortymentu Towar { get; } = new RodzajAsortymentu { Nazwa = "Towar" };
        public RodzajAsortymentu Usluga { get; } = new RodzajAsortymentu { Nazwa = "Usługa" };
        public RodzajAsortymentu Komplet { get; } = new RodzajAsortymentu { Nazwa = "Komplet" };
        public RodzajAsortymentu Opakowanie { get; } = new RodzajAsortymentu { Nazwa = "Opakowanie" };
    }

    internal class AsortymentySesji : IAsortymenty
    {
        private readonly Uchwyt u;
        private readonly RodzajAsortymentu domyslny;

        public AsortymentySesji(Uchwyt u, RodzajAsortymentu domyslny)
        {
            this.u = u;
            this.domyslny = domyslny;
        }

        public IDaneObiektow<Asortyment> Dane => u.Asortymenty;

        public IAsortyment Utworz()
        {
            var a = new Asortyment { Rodzaj = domyslny };
            a.PozycjeCennika.AddRange(u.Cenniki.Select(c => new PozycjaCennika { Cennik = c }));
            return new AsortymentSesji(a, u);
        }

        public IAsortyment Znajdz(string symbol)
        {
            var a = u.Asortymenty.FirstOrDefault(x => x.Symbol == symbol);
            return a == null ? null : new AsortymentSesji(a, u);
        }

        public IAsortyment Znajdz(Asortyment asortyment) => new AsortymentSesji(asortyment, u);
    }

    /// <summary>
    /// Changes go straight to the entity; Zapisz checks symbol and name (required, symbol unique
    /// among saved items) and adds a new item to the session.
    /// </summary>
    internal class AsortymentSesji : Obiekt<Asortyment>, IAsortyment, IJednostkiMiaryAsortymentu, IDostawcyAsortymentu, IProducentAsortymentu
    {
        public AsortymentSesji(Asortyment a, Uchwyt u) : base(a, u.Asortymenty, x => Sprawdz(x, u))
        {
        }

        private static string Sprawdz(Asortyment a, Uchwyt u)
        {
            var bledy = new[]
            {
                Walidacja.Wymagane(a.Symbol, "Symbol"),
                Walidacja.Wymagane(a.Nazwa, "Nazwa"),
                u.Asortymenty.Any(x => x != a && x.Symbol == a.Symbol) ? String.Format("Symbol {0} jest już używany.", a.Symbol) : null
            }.Where(b => b != null);
            return bledy.Any() ? String.Join(Environment.NewLine, bledy) : null;
        }

        public IJednostkiMiaryAsortymentu JednostkiMiary => this;
        public IDostawcyAsortymentu Dostawcy => this;
        public IProducentAsortymentu Producent => this;

        public void UstawStanMinimalny(Magazyn magazyn, decimal stan) => Dane.StanyMinimalne[magazyn] = stan;

        public void UstawStanOptymalny(Magazyn magazyn, decimal stan) => Dane.StanyOptymalne[magazyn] = stan;

        public JednostkaMiaryAsortymentu DodajPodstawowaJednostkeMiary(JednostkaMiary jednostka)
        {
            var j = new JednostkaMiaryAsortymentu { JednostkaMiary = jednostka };
            Dane.JednostkiMiar.Add(j);
            Dane.PodstawowaJednostkaMiaryAsortymentu = j;
            return j;
        }

        public JednostkaMiaryAsortymentu PobierzPodstawowaJednostkaMiary() => Dane.PodstawowaJednostkaMiaryAsortymentu;

        public JednostkaMiaryAsortymentu DodajJednostkeMiary(JednostkaMiary jednostka, JednostkaMiaryAsortymentu nadrzedna, decimal liczbaPodrzednej, decimal liczbaNadrzednej)
        {
            var j = new JednostkaMiaryAsortymentu { JednostkaMiary = jednostka };
            Dane.JednostkiMiar.Add(j);
            nadrzedna.PrzelicznikJednostkiNadrzednej.Add(new PrzelicznikJednostekMiar { JednostkaPodrzedna = j, LiczbaJednostkiPodrzednej = liczbaPodrzednej, LiczbaJednostkiNadrzednej = liczbaNadrzednej });
            return j;
        }

        public DostawcaAsortymentu Dodaj(Podmiot podmiot)
        {
            var d = Dane.ListaDostawcow.FirstOrDefault(x => x.Podmiot.Id == podmiot.Id);
            if (d == null)
            {
                d = new DostawcaAsortymentu { Podmiot = podmiot };
                Dane.ListaDostawcow.Add(d);
            }
            return d;
        }

        public void Usun(Podmiot podmiot) => Dane.ListaDostawcow.RemoveAll(x => x.Podmiot.Id == podmiot.Id);

        public ProducentAsortymentu Ustaw(Podmiot podmiot)
        {
            Dane.Producent = podmiot == null ? null : new ProducentAsortymentu { Podmiot = podmiot };
            return Dane.Producent;
        }
    }

    internal class JednostkiMiarSesji : IJednostkiMiar, IDaneJednostekMiar
    {
        private readonly Uchwyt u;

        public JednostkiMiarSesji(Uchwyt u)
        {
            this.u = u;
        }

        public IDaneJednostekMiar Dane => this;
        public JednostkiMiarDomyslne DaneDomyslne { get; } = new JednostkiMiarDomyslne();

        public JednostkaMiary WyszukajPoSymbolu(string symbol) => u.JednostkiMiar.FirstOrDefault(j => j.Symbol == symbol);

        public IObiektBiznesowy<JednostkaMiary> Utworz() =>
            new Obiekt<JednostkaMiary>(new JednostkaMiary(), u.JednostkiMiar, j => Walidacja.Wymagane(j.Symbol, "Symbol"));
    }

    internal class GrupySesji : IGrupyAsortymentu
    {
        private readonly Uchwyt u;

        public GrupySesji(Uchwyt u)
        {
            this.u = u;
        }

        public IObiektBiznesowy<GrupaAsortymentu> Znajdz(string nazwa)
        {
            var g = u.Grupy.FirstOrDefault(x => x.Nazwa == nazwa);
            return g == null ? null : Opakuj(g);
        }

        public IObiektBiznesowy<GrupaAsortymentu> Utworz() => Opakuj(new GrupaAsortymentu());

        private IObiektBiznesowy<GrupaAsortymentu> Opakuj(GrupaAsortymentu g) =>
            new Obiekt<GrupaAsortymentu>(g, u.Grupy, x => Walidacja.Wymagane(x.Nazwa, "Nazwa"));
    }

    internal class CechySesji : ICechyAsortymentu
    {
        private readonly Uchwyt u;

        public CechySesji(Uchwyt u)
        {
            this.u = u;
        }

        public IObiektBiznesowy<CechaAsortymentu> Znajdz(string nazwa)
        {
            var c = u.Cechy.FirstOrDefault(x => x.Nazwa == nazwa);
            return c == null ? null : Opakuj(c);
        }

        public IObiektBiznesowy<CechaAsortymentu> Utworz() => Opakuj(new CechaAsortymentu());

        private IObiektBiznesowy<CechaAsortymentu> Opakuj(CechaAsortymentu c) =>
            new Obiekt<CechaAsortymentu>(c, u.Cechy, x => Walidacja.Wymagane(x.Nazwa, "Nazwa"));
    }

    internal class RodzajeSesji : IRodzajeAsortymentu
    {
        public RodzajeAsortymentuDomyslne DaneDomyslne { get; } = new RodzajeAsortymentuDomyslne();
    }
}

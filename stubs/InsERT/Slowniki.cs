// Stand-in for the InsERT nexo Sfera SDK: currencies, VAT rates, warehouses and contractors.
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;

namespace InsERT.Moria.Waluty
{
    public interface IWaluty
    {
        WalutyDomyslne DaneDomyslne { get; }
    }

    public class WalutyDomyslne
    {
        public Waluta PLN { get; } = new Waluta { Symbol = "PLN" };
        public Waluta CHF { get; } = new Waluta { Symbol = "CHF" };
        public Waluta BYR { get; } = new Waluta { Symbol = "BYR" };
        public Waluta CZK { get; } = new Waluta { Symbol = "CZK" };
        public Waluta DKK { get; } = new Waluta { Symbol = "DKK" };
        public Waluta EUR { get; } = new Waluta { Symbol = "EUR" };
        public Waluta GBP { get; } = new Waluta { Symbol = "GBP" };
        public Waluta LTL { get; } = new Waluta { Symbol = "LTL" };
        public Waluta RUB { get; } = new Waluta { Symbol = "RUB" };
        public Waluta SEK { get; } = new Waluta { Symbol = "SEK" };
        public Waluta UAH { get; } = new Waluta { Symbol = "UAH" };
        public Waluta USD { get; } = new Waluta { Symbol = "USD" };
    }

    internal class WalutySesji : IWaluty
    {
        public WalutyDomyslne DaneDomyslne { get; } = new WalutyDomyslne();
    }
}

namespace InsERT.Moria.Slowniki
{
    public interface IStawkiVat
    {
        StawkiVatDomyslne DaneDomyslne { get; }
    }

    public class StawkiVatDomyslne
    {
        public StawkaVat Stawka23 { get; } = new StawkaVat { Symbol = "23" };
        public StawkaVat Stawka8 { get; } = new StawkaVat { Symbol = "8" };
        public StawkaVat Stawka5 { get; } = new StawkaVat { Symbol = "5" };
        public StawkaVat Stawka0 { get; } = new StawkaVat { Symbol = "0" };
    }

    internal class StawkiVatSesji : IStawkiVat
    {
        public StawkiVatDomyslne DaneDomyslne { get; } = new StawkiVatDomyslne();
    }
}

namespace InsERT.Moria.Magazyny
{
    public interface IMagazyny
    {
        IDaneObiektow<Magazyn> Dane { get; }
    }

    internal class MagazynySesji : IMagazyny
    {
        private readonly Uchwyt u;

        public MagazynySesji(Uchwyt u)
        {
            this.u = u;
        }

        public IDaneObiektow<Magazyn> Dane => u.Magazyny;
    }
}

namespace InsERT.Moria.Kontrahenci
{
    public interface IPodmioty
    {
        IDaneObiektow<Podmiot> Dane { get; }
        IObiektBiznesowy<Podmiot> Utworz();
    }

    internal class PodmiotySesji : IPodmioty
    {
        private readonly Uchwyt u;

        public PodmiotySesji(Uchwyt u)
        {
            this.u = u;
        }

        public IDaneObiektow<Podmiot> Dane => u.Podmioty;

        public IObiektBiznesowy<Podmiot> Utworz() =>
            new Obiekt<Podmiot>(new Podmiot { Id = u.Podmioty.Select(p => p.Id).DefaultIfEmpty().Max() + 1 }, u.Podmioty, p => Walidacja.Wymagane(p.Nazwa, "Nazwa"));
    }
}

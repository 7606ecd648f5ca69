// Stand-in for the InsERT nexo Sfera SDK: price lists and their positions.
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;

namespace InsERT.Moria.CennikiICeny
{
    public interface ICenniki
    {
        IDaneObiektow<Cennik> Dane { get; }
        ICennik Znajdz(Cennik cennik);
    }

    public interface ICennik : IObiektBiznesowy<Cennik>
    {
        IPozycjeCennika Pozycje { get; }
    }

    /// <summary>The positions of the saved items in this price list (the items' own PozycjaCennika objects).</summary>
    public interface IPozycjeCennika
    {
        IEnumerable<IPozycjaCennika> Wszystkie { get; }
    }

    public interface IPozycjaCennika
    {
        string SymbolAsortymentu { get; }
        PozycjaCennika Dane { get; }
        IPozycjaCennika RozpocznijEdycje();
        bool ZakonczEdycje();
        void WypiszBledy();
    }

    internal class CennikiSesji : ICenniki
    {
        private readonly Uchwyt u;

        public CennikiSesji(Uchwyt u)
        {
            this.u = u;
        }

        public IDaneObiektow<Cennik> Dane => u.Cenniki;

        public ICennik Znajdz(Cennik cennik) => new CennikSesji(cennik, u);
    }

    internal class CennikSesji : Obiekt<Cennik>, ICennik, IPozycjeCennika
    {
        private readonly Uchwyt u;

        public CennikSesji(Cennik c, Uchwyt u) : base(c, u.Cenniki, x => null)
        {
            this.u = u;
        }

        public IPozycjeCennika Pozycje => this;

        public IEnumerable<IPozycjaCennika> Wszystkie =>
            u.Asortymenty.SelectMany(a => a.PozycjeCennika.Where(p => p.Cennik == Dane).Select(p => new PozycjaSesji(a.Symbol, p))).ToList();
    }

    internal class PozycjaSesji : IPozycjaCennika
    {
        public PozycjaSesji(string symbol, PozycjaCennika p)
        {
            SymbolAsortymentu = symbol;
            Dane = p;
        }

        public string SymbolAsortymentu { get; }
        public PozycjaCennika Dane { get; }
        public IPozycjaCennika RozpocznijEdycje() => this;
        /// <summary>
        /// Always true and nothing is checked, while the SDK can refuse the edit and report its
        /// errors.
        /// </summary>
        public bool ZakonczEdycje() => true;

        public void WypiszBledy()
        {
        }
    }
}

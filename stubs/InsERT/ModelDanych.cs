// Stand-in for the InsERT nexo Sfera SDK: the entities (plain data classes).
using System.Collections.Generic;
using InsERT.Moria.Asortymenty;
using InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe;

namespace InsERT.Moria.ModelDanych
{
    public class Asortyment
    {
        internal readonly List<DostawcaAsortymentu> ListaDostawcow = new List<DostawcaAsortymentu>();
        internal readonly MediaDokumentyAsortymentu Media = new MediaDokumentyAsortymentu();

        public RodzajAsortymentu Rodzaj { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string PelnaCharakterystyka { get; set; }
        public string StronaWWW { get; set; }
        public string PKWiU { get; set; }
        public string Uwagi { get; set; }
        public PolaWlasneAsortymentu PolaWlasne { get; } = new PolaWlasneAsortymentu();
        public StawkaVat StawkaVatSprzedaz { get; set; }
        public StawkaVat StawkaVatKupno { get; set; }
        public List<JednostkaMiaryAsortymentu> JednostkiMiar { get; } = new List<JednostkaMiaryAsortymentu>();
        public JednostkaMiaryAsortymentu PodstawowaJednostkaMiaryAsortymentu { get; set; }
        public decimal CenaEwidencyjna { get; set; }
        public Waluta WalutaCenyEwidencyjnej { get; set; }
        public GrupaAsortymentu Grupa { get; set; }
        public HashSet<CechaAsortymentu> Cechy { get; } = new HashSet<CechaAsortymentu>();
        public bool SprzedazMobilna { get; set; }
        public bool SklepInternetowy { get; set; }
        public bool SerwisAukcyjny { get; set; }
        public List<PozycjaCennika> PozycjeCennika { get; } = new List<PozycjaCennika>();
        public ProducentAsortymentu Producent { get; set; }
        public Dictionary<Magazyn, decimal> StanyMinimalne { get; } = new Dictionary<Magazyn, decimal>();
        public Dictionary<Magazyn, decimal> StanyOptymalne { get; } = new Dictionary<Magazyn, decimal>();

        public IEnumerable<DostawcaAsortymentu> Dostawcy()
        {
            return ListaDostawcow;
        }
    }

    public class PolaWlasneAsortymentu
    {
        public string PoleWlasne1 { get; set; }
        public string PoleWlasne2 { get; set; }
        public string PoleWlasne3 { get; set; }
        public string PoleWlasne4 { get; set; }
        public string PoleWlasne5 { get; set; }
        public string PoleWlasne6 { get; set; }
        public string PoleWlasne7 { get; set; }
        public string PoleWlasne8 { get; set; }
    }

    public class JednostkaMiary
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public int Precyzja { get; set; }
        public TypJednostkiMiary Typ { get; set; }
    }

    public class JednostkaMiaryAsortymentu
    {
        public JednostkaMiary JednostkaMiary { get; set; }
        public List<KodKreskowy> KodyKreskowe { get; } = new List<KodKreskowy>();
        public KodKreskowy PodstawowyKodKreskowy { get; set; }
        public string NazwaAsortymentuDlaUrzadzeniaFiskalnego { get; set; }
        public JednostkaMiary JednostkaMiaryObjetosci { get; set; }
        public decimal Objetosc { get; set; }
        public JednostkaMiary JednostkaMiaryMasy { get; set; }
        public decimal Masa { get; set; }
        public JednostkaMiary JednostkaMiaryRozmiaru { get; set; }
        public decimal RozmiarWysokosc { get; set; }
        public decimal RozmiarSzerokosc { get; set; }
        public decimal RozmiarDlugosc { get; set; }
        public List<PrzelicznikJednostekMiar> PrzelicznikJednostkiNadrzednej { get; } = new List<PrzelicznikJednostekMiar>();
    }

    /// <summary>LiczbaJednostkiPodrzednej of JednostkaPodrzedna = LiczbaJednostkiNadrzednej of the unit holding this entry.</summary>
    public class PrzelicznikJednostekMiar
    {
        public JednostkaMiaryAsortymentu JednostkaPodrzedna { get; set; }
        public decimal LiczbaJednostkiNadrzednej { get; set; }
        public decimal LiczbaJednostkiPodrzednej { get; set; }
    }

    public class KodKreskowy
    {
        public string Kod { get; set; }
    }

    public class RodzajAsortymentu
    {
        public string Nazwa { get; set; }
    }

    public class StawkaVat
    {
        public string Symbol { get; set; }
    }

    public class Waluta
    {
        public string Symbol { get; set; }
    }

    public class GrupaAsortymentu
    {
        public string Nazwa { get; set; }
    }

    public class CechaAsortymentu
    {
        public string Nazwa { get; set; }
    }

    public class Cennik
    {
        public int Id { get; set; }
        public string Tytul { get; set; }
        public PoziomCen PoziomCen { get; set; }
    }

    public class PoziomCen
    {
        public string Nazwa { get; set; }
    }

    public class PozycjaCennika
    {
        public Cennik Cennik { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
        public decimal CenaKalkulacyjna { get; set; }
    }

    public class Magazyn
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public bool MagazynGlowny { get; set; }
    }

    public class Podmiot
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string NazwaPelna { get; set; }
        public string NIP { get; set; }
    }

    public class DostawcaAsortymentu
    {
        public Podmiot Podmiot { get; set; }
        public Waluta WalutaCenyDeklarowanej { get; set; }
        public decimal CenaDeklarowana { get; set; }
    }

    public class ProducentAsortymentu
    {
        public Podmiot Podmiot { get; set; }
        public Waluta WalutaCenyDeklarowanej { get; set; }
        public decimal CenaDeklarowana { get; set; }
    }
}

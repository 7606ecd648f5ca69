using System;
using System.Linq;
using InsERT.Moria.Kontrahenci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;

namespace NexoHelperClass.Core
{
    public enum NexoRozpoznajKontrahentaPo
    {
        Nazwa,
        Nip
    }

    /// <summary>
    /// Starts and ends the Sfera session and finds or adds contractors in it.
    /// </summary>
    public static class NexoHelperClass
    {
        public static Uchwyt Sfera { get; set; }

        /// <summary>
        /// bSql true: the SQL login uzytkownik/haslo; false: integrated security.
        /// </summary>
        public static void UruchomSfere(String serwer, String baza, Boolean bSql, String uzytkownik, String haslo)
        {
            Sfera = null;
            Sfera = new Uchwyt(serwer, baza, bSql, uzytkownik, haslo);
        }

        public static Boolean CzySferaUruchomiona()
        {
            return Sfera != null;
        }

        public static void ZakonczSfere()
        {
            Sfera = null;
        }

        /// <summary>
        /// The contractor whose name (or NIP) equals the text, or null.
        /// </summary>
        public static Podmiot Kontrahent_Szukaj(String tekst, NexoRozpoznajKontrahentaPo po)
        {
            return Sfera.PodajObiektTypu<IPodmioty>().Dane.Wszystkie()
                .FirstOrDefault(p => (po == NexoRozpoznajKontrahentaPo.Nazwa ? p.Nazwa : p.NIP) == tekst);
        }

        /// <summary>
        /// Adds a contractor to the session; null when it is refused (the errors are written out).
        /// </summary>
        public static Podmiot Kontrahent_DodajPodmiot(SubObjects.SubKontrahent kontrahent)
        {
            using (var p = Sfera.PodajObiektTypu<IPodmioty>().Utworz())
            {
                p.Dane.Nazwa = kontrahent.Nazwa;
                p.Dane.NazwaPelna = kontrahent.NazwaPelna;
                p.Dane.Symbol = kontrahent.Symbol;
                if (!p.Zapisz())
                {
                    p.WypiszBledy();
                    return null;
                }
                return p.Dane;
            }
        }
    }
}

namespace SubObjects
{
    public class SubKontrahent
    {
        public String Nazwa { get; set; }
        public String NazwaPelna { get; set; }
        public String Symbol { get; set; }
    }
}

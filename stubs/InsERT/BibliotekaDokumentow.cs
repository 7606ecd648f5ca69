// Stand-in for the InsERT nexo Sfera SDK: media documents (pictures) of an item.
using System.Collections.Generic;
using InsERT.Moria.Asortymenty;

namespace InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe
{
    public class DokumentZawartosc
    {
        public byte[] Dane { get; set; }
    }

    public class MediaDokument
    {
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public int Szerokosc { get; set; }
        public int Wysokosc { get; set; }
        public string Typ { get; set; }
        public long Rozmiar { get; set; }
        public DokumentZawartosc DokumentZawartosc { get; set; }
    }

    public class MediaDokumentyAsortymentu : List<MediaDokument>
    {
        /// <summary>The new document is in the list at once.</summary>
        public IObiektBiznesowy<MediaDokument> UtworzMediaDokument()
        {
            var d = new MediaDokument();
            Add(d);
            return new Obiekt<MediaDokument>(d, this, x => null);
        }
    }

    public static class MediaDokumentyRozszerzenia
    {
        public static MediaDokumentyAsortymentu MediaDokumenty(this IAsortyment asortyment) => asortyment.Dane.Media;
    }
}

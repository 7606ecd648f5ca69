/*
 * Converts a profile to one text line with ToString and back with FromString. Zapisane rebuilds
 * all saved profiles from the Profil setting, and ToDlaExcel hands the parts to Pomocne.DlaExcel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace i_ImpAsExlNexo
{
    /// <summary>
    /// Profil importu: plik Excel, mapowanie kolumn i kolumny docelowe, zapisany pod nazwą. W ustawieniu
    /// Profil każdy profil zajmuje jedną linię, a jego części rozdziela tabulator.
    /// </summary>
    public class Profil
    {
        public string Nazwa { get; set; } = "";
        public string PlikExcel { get; set; } = "";
        public DataTable TabelaMapingu { get; set; }
        public string[] KolumnyWzorcowe { get; set; } = new string[0];

        public override string ToString()
        {
            string sMapowanie = "";
            if (TabelaMapingu != null)
            {
                // For example, rows (A, nazwa) and (B, symbol) give "A=nazwa|B=symbol". A Source
                // containing '=' or '|' would not read back the same.
                sMapowanie = String.Join("|", TabelaMapingu.Rows.Cast<DataRow>().Select(r => String.Format("{0}={1}", r["Source"], r["Destination"])));
            }
            return String.Join("\t", Nazwa, PlikExcel, String.Join("|", KolumnyWzorcowe), sMapowanie);
        }

        public void FromString(string sProfil)
        {
            // Needs at least four tab-separated parts, or the indexing below throws. ToString of a
            // profile with no columns and no mapping gives "n\tp\t\t", which splits into ["n",
            // "p", "", ""] and reads back as empty arrays.
            string[] aCzesci = sProfil.Split('\t');
            Nazwa = aCzesci[0];
            PlikExcel = aCzesci[1];
            KolumnyWzorcowe = aCzesci[2].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            // The table is always rebuilt with the two string columns that ToString reads, even
            // when the mapping part is empty.
            TabelaMapingu = new DataTable("TabelaMapowania");
            TabelaMapingu.Columns.Add("Source", typeof(string));
            TabelaMapingu.Columns.Add("Destination", typeof(string));
            foreach (string sPara in aCzesci[3].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The count 2 splits only at the first '=', so a Destination may contain '='. A
                // pair with no '=' leaves aPara with one element, and aPara[1] throws.
                string[] aPara = sPara.Split(new[] { '=' }, 2);
                TabelaMapingu.Rows.Add(aPara[0], aPara[1]);
            }
        }

        public Pomocne.DlaExcel ToDlaExcel()
        {
            // DlaExcel gets this profile's own DataTable object, not a copy, while KolumnyWzorcowe
            // is copied into a new list.
            return new Pomocne.DlaExcel() { PlikExcel = PlikExcel, TabelaMapingu = TabelaMapingu, KolumnyWzorcowe = KolumnyWzorcowe.ToList() };
        }

        /// <summary>
        /// Profile zapisane w ustawieniu Profil.
        /// </summary>
        public static List<Profil> Zapisane()
        {
            List<Profil> lProfile = new List<Profil>();
            // Lines are separated by '\n', matching the String.Join in ZapisProfilu, and blank
            // lines are skipped. An empty setting gives an empty list.
            foreach (string sLinia in Properties.Settings.Default.Profil.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Profil prf = new Profil();
                prf.FromString(sLinia);
                lProfile.Add(prf);
            }
            return lProfile;
        }
    }
}

/*
 * Unit tests for two helpers that need no database. LinqPorównywacz is an equality comparer built
 * from a key selector. MapowanieKolumn is a grid control that edits a Source/Destination table and
 * keeps a list of targets that are still free. Klucz supplies a nullable key so the tests can
 * check that null compares equal to null.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LinqHelper;
using PomocneExcel;
using Telerik.WinControls.UI;
using Xunit;

namespace Testy
{
    public class TestyPomocne
    {
        class Klucz
        {
            public int? Id;
        }

        [Fact]
        public void LinqPorownywacz_WExcept_UsuwaRowneKluczeINullJakoRowne()
        {
            var a = new[] { new Klucz { Id = 1 }, new Klucz { Id = 2 }, new Klucz { Id = null } };
            // Except uses the comparer on Id. Id 2 matches 2 and null matches null, so only Id 1
            // remains.
            var wynik = a.Except(new[] { new Klucz { Id = 2 }, new Klucz { Id = null } }, new LinqPorównywacz<Klucz>(k => k.Id)).ToList();
            Assert.Equal(new int?[] { 1 }, wynik.Select(k => k.Id));
        }

        static DataTable Mapowanie()
        {
            DataTable dt = new DataTable("TabelaMapowania");
            dt.Columns.Add("Source");
            dt.Columns.Add("Destination");
            dt.Rows.Add("Symbol", "symbol");
            dt.Rows.Add("Nazwa", "nazwa");
            dt.Rows.Add("Kolor", "");
            return dt;
        }

        [Fact]
        public void MapowanieKolumn_EdycjaZabieraNowaNazweIOddajeStara_UsunMapowanieCzysci()
        {
            // The control is placed on a shown form so that its grid can go into edit mode.
            using (Form f = new Form())
            {
                MapowanieKolumn mk = new MapowanieKolumn() { Dock = DockStyle.Fill };
                f.Controls.Add(mk);
                f.Show();
                DataTable dt = Mapowanie();
                List<string> wzorcowe = new List<string> { "symbol", "nazwa", "opis", "grupa" };
                // The free-target list starts with "(brak)" and is followed by the templates not
                // yet used as a Destination. Symbol and nazwa are taken, so opis and grupa remain.
                mk.ZasilGrida(dt, wzorcowe);
                List<string> wolne = Wspolne.Pole<List<string>>(mk, "lPozostaleKolumny");
                Assert.Equal(new[] { "(brak)", "opis", "grupa" }, wolne);

                RadGridView siatka = Wspolne.Pole<RadGridView>(mk, "radGridViewKolumny");
                // The edit goes through the grid. Changing row 1 from nazwa to opis writes to the
                // bound table, removes opis from the free list and returns nazwa to it.
                siatka.CurrentCell = siatka.Rows[1].Cells["Destination"];
                siatka.BeginEdit(true);
                siatka.CurrentCell.Value = "opis";
                siatka.EndEdit();

                Assert.Equal("opis", dt.Rows[1]["Destination"]);
                Assert.DoesNotContain("opis", wolne);
                Assert.Contains("nazwa", wolne);

                mk.UsunMapowanie();
                Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("", r["Destination"]));

                // Ponowne zasilenie tą samą listą jej nie czyści.
                mk.ZasilGrida(dt, wzorcowe);
                Assert.Equal(new[] { "symbol", "nazwa", "opis", "grupa" }, wzorcowe);
                Assert.Equal(new[] { "(brak)", "symbol", "nazwa", "opis", "grupa" }, wolne);
            }
        }
    }
}

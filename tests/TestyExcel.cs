/*
 * Tests DlaExcel directly, without a window or a database. Otworz builds a reader over a workbook
 * from the test data folder, sets four lower-case template columns and fills the mapping table.
 * The theory then checks the source-to-target mapping and the read result for both .xlsx and .xls
 * files. The fact checks that reading with nothing mapped throws. The mapping table must be built
 * before CzytajExcel runs, because reading uses its Destination column to choose and rename
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Pomocne;
using Xunit;

namespace Testy
{
    public class TestyExcel
    {
        static readonly List<string> Wzorcowe = new List<string> { "symbol", "nazwa", "rodzaj", "grupa" };

        static DlaExcel Otworz(string sPlik)
        {
            DlaExcel excel = new DlaExcel() { PlikExcel = Wspolne.Dane(sPlik), KolumnyWzorcowe = Wzorcowe };
            excel.ZbudujTabeleMapingu();
            return excel;
        }

        [Theory]
        [InlineData("asortyment.xlsx")]
        [InlineData("asortyment.xls")]
        public void CzytajExcel_DajeKolumnyZmapowaneIWartosci(string sPlik)
        {
            DlaExcel excel = Otworz(sPlik);
            // Source headers keep their workbook case while targets are the lower-case template
            // names. A header with no template match, such as "Kolor", maps to an empty string.
            var mapowanie = excel.TabelaMapingu.Rows.Cast<DataRow>().ToDictionary(r => (string)r["Source"], r => (string)r["Destination"]);
            Assert.Equal("symbol", mapowanie["Symbol"]);
            Assert.Equal("grupa", mapowanie["Grupa"]);
            Assert.Equal("", mapowanie["Kolor"]);

            // The last mapping row is set to "(brak)". The read table must still hold exactly the
            // four template columns, in template order.
            excel.TabelaMapingu.Rows[excel.TabelaMapingu.Rows.Count - 1]["Destination"] = "(brak)";
            DataTable dt = excel.CzytajExcel("").Tables[0];
            Assert.Equal(new[] { "symbol", "nazwa", "rodzaj", "grupa" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("Młotek stalowy", dt.Rows[0]["nazwa"]);
            Assert.Equal("US-001", dt.Rows[2]["symbol"]);
        }

        [Fact]
        public void CzytajExcel_BezMapowania_Blad()
        {
            DlaExcel excel = Otworz("asortyment.xlsx");
            foreach (DataRow r in excel.TabelaMapingu.Rows)
            {
                r["Destination"] = "(brak)";
            }
            Assert.ThrowsAny<Exception>(() => excel.CzytajExcel(""));
        }
    }
}

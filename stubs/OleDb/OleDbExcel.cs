// Stand-in for the OLE DB Excel provider (Jet 4.0 / ACE 12.0), reading the sheet through ExcelDataReader.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    /// <summary>
    /// A new random Guid on each run, unlike System.Data.OleDb, where Tables is a fixed GUID.
    /// </summary>
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = Guid.NewGuid();
    }

    /// <summary>
    /// Open reads every sheet of the file named by Data Source into a table "Name$". Wholly empty
    /// rows are skipped; the first row gives the headers (an empty or repeated one becomes Fn).
    /// </summary>
    public sealed class OleDbConnection : IDisposable
    {
        private readonly string sPlik;
        private DataSet dsArkusze;

        /// <summary>
        /// Only Data Source is read. Provider and Extended Properties such as HDR=No or IMEX=1 are
        /// ignored, unlike the real connection.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            sPlik = m.Groups[1].Value.Trim();
        }

        internal DataSet Arkusze
        {
            get { if (dsArkusze == null) Open(); return dsArkusze; }
        }

        public void Open()
        {
            DataSet ds = new DataSet();
            using (FileStream fs = File.Open(sPlik, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader rd = ExcelReaderFactory.CreateReader(fs))
            {
                do
                {
                    List<object[]> wiersze = new List<object[]>();
                    while (rd.Read())
                    {
                        object[] w = new object[rd.FieldCount];
                        for (int j = 0; j < w.Length; j++)
                            w[j] = rd.GetValue(j);
                        if (w.Any(v => v != null))
                            wiersze.Add(w);
                    }
                    ds.Tables.Add(ZbudujTabele(rd.Name + "$", wiersze));
                } while (rd.NextResult());
            }
            dsArkusze = ds;
        }

        private static DataTable ZbudujTabele(string sNazwa, List<object[]> wiersze)
        {
            DataTable dt = new DataTable(sNazwa);
            int n = wiersze.Count == 0 ? 0 : wiersze[0].Length;
            for (int j = 0; j < n; j++)
            {
                string sKolumna = Convert.ToString(wiersze[0][j]);
                if (sKolumna.Trim() == "" || dt.Columns.Contains(sKolumna))
                    sKolumna = "F" + (j + 1);
                // A column of one kind of value keeps its type; a mixed one becomes text.
                List<Type> typy = wiersze.Skip(1).Where(w => w[j] != null).Select(w => w[j].GetType()).Distinct().ToList();
                // The type comes from all data rows. By default, Jet and ACE guess it from the
                // first eight rows and may give null for cells of another type.
                dt.Columns.Add(sKolumna, typy.Count == 1 ? typy[0] : typeof(string));
            }
            foreach (object[] w in wiersze.Skip(1))
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < n; j++)
                {
                    if (w[j] != null)
                        dr[j] = dt.Columns[j].DataType == typeof(string) ? Convert.ToString(w[j]) : w[j];
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Both arguments are ignored. The real method filters by them and returns more
            // columns, such as TABLE_TYPE.
            DataTable dt = new DataTable("Tables");
            dt.Columns.Add("TABLE_NAME", typeof(string));
            foreach (DataTable arkusz in Arkusze.Tables)
                dt.Rows.Add(arkusz.TableName);
            return dt;
        }

        public void Close()
        {
            dsArkusze = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }

        public string CommandText { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Runs "SELECT * FROM [Sheet$]" or "SELECT [Source] AS [Target], [Other] FROM [Sheet$]";
    /// column and sheet names are matched case-insensitively, headers also without their spaces.
    /// </summary>
    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand cmd;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            cmd = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            Match m = Regex.Match(cmd.CommandText, @"^\s*SELECT\s(.*)\sFROM\s+\[([^\]]+)\]\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                throw new InvalidOperationException("Błąd składni w instrukcji SQL: " + cmd.CommandText);
            string sLista = m.Groups[1].Value.Trim();
            if (sLista == "")
                throw new InvalidOperationException("Błąd składni w instrukcji SQL: pusta lista kolumn w SELECT.");

            DataTable src = cmd.Connection.Arkusze.Tables.Cast<DataTable>()
                .FirstOrDefault(t => string.Equals(t.TableName, m.Groups[2].Value, StringComparison.OrdinalIgnoreCase));
            if (src == null)
                throw new InvalidOperationException("Nie znaleziono arkusza '" + m.Groups[2].Value + "'.");

            List<KeyValuePair<DataColumn, string>> kolumny = new List<KeyValuePair<DataColumn, string>>();
            if (sLista == "*")
            {
                foreach (DataColumn c in src.Columns)
                    kolumny.Add(new KeyValuePair<DataColumn, string>(c, c.ColumnName));
            }
            else
            {
                MatchCollection mc = Regex.Matches(sLista, @"\G\s*\[([^\]]+)\](?:\s+AS\s+\[([^\]]+)\])?\s*(?:,|$)", RegexOptions.IgnoreCase);
                if (mc.Cast<Match>().Sum(x => x.Length) != sLista.Length)
                    throw new InvalidOperationException("Błąd składni w liście kolumn: " + sLista);
                foreach (Match k in mc)
                {
                    string sZrodlo = k.Groups[1].Value;
                    DataColumn c = src.Columns.Cast<DataColumn>()
                        .FirstOrDefault(x => string.Equals(x.ColumnName.Trim(), sZrodlo.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (c == null)
                        throw new InvalidOperationException("Arkusz '" + src.TableName + "' nie ma kolumny '" + sZrodlo + "'.");
                    kolumny.Add(new KeyValuePair<DataColumn, string>(c, k.Groups[2].Success ? k.Groups[2].Value : sZrodlo));
                }
            }

            foreach (KeyValuePair<DataColumn, string> k in kolumny)
                dataTable.Columns.Add(k.Value, k.Key.DataType);
            foreach (DataRow dr in src.Rows)
                dataTable.Rows.Add(kolumny.Select(k => dr[k.Key]).ToArray());
            return src.Rows.Count;
        }
    }
}

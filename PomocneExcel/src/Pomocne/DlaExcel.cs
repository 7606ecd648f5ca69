/*
 * Reads the first worksheet of an Excel workbook over OLE DB and maps its header names onto a list
 * of expected column names. The file is set by WybierzPlik or PlikExcel. ZbudujTabeleMapingu reads
 * the sheet's columns through CzytajKolumnyExcel and fills a Source/Destination table. CzytajExcel
 * later turns that table into a SELECT list that renames each mapped column. KolumnyWzorcowe must
 * be set before the mapping is built, and the table can be replaced through TabelaMapingu in
 * between.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;

namespace Pomocne
{
	public class DlaExcel
	{
		public string PlikExcel
		{
			get { return sFileName; }
			set { sFileName = value; }
		}

		public List<string> KolumnyWzorcowe
		{
			set { aKolumnyWzorcowe = value; }
		}

		public DataTable TabelaMapingu
		{
			get {	return dtTabelaMapingu;	}
			set {	dtTabelaMapingu = value;	}
		}

		/// <summary>
		/// Cancelling leaves the current file and mapping untouched; on OK the full path is stored
		/// and the mapping is rebuilt at once, so KolumnyWzorcowe must already be set.
		/// </summary>
		public void WybierzPlik() 
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Plik excel 97 (*.xls)|*.xls|Plik excel (*.xlsx)|*.xlsx|Wszystkie pliki (*.*)|*.*";

            if (ofd.ShowDialog() == DialogResult.OK) 
            {
                sFileName = Path.GetFullPath(ofd.FileName);
                ZbudujTabeleMapingu();
            }
        }

		/// <summary>
		/// Does nothing when no file is set; otherwise it replaces the mapping table with one row
		/// per column of the first sheet. A header is trimmed for Source and lowercased for the
		/// exact lookup, so ' Nazwa ' gives Source 'Nazwa' and Destination 'nazwa' only if the
		/// expected list holds lowercase 'nazwa', else an empty Destination.
		/// </summary>
		public void ZbudujTabeleMapingu(bool bWielkoscLiter=false)
		{
			if (!String.IsNullOrEmpty(sFileName))
			{
				dtTabelaMapingu = new DataTable("TabelaMapowania");

				DataColumn column = new DataColumn();
				column.DataType = System.Type.GetType("System.String");
				column.ColumnName = "Source";
				dtTabelaMapingu.Columns.Add(column);

				column = new DataColumn();
				column.DataType = System.Type.GetType("System.String");
				column.ColumnName = "Destination";
				dtTabelaMapingu.Columns.Add(column);

				DataSet dsKolumny = CzytajKolumnyExcel();

				DataTable dtKolumny = dsKolumny.Tables[0];

				foreach (DataColumn kolumna in dtKolumny.Columns)
				{
					string sKolumna = kolumna.ColumnName.Trim();

					DataRow workRow = dtTabelaMapingu.NewRow();
					workRow["Source"] = sKolumna;

					string sSzukana = sKolumna.ToLower();

					if (aKolumnyWzorcowe.Contains(sSzukana))
					{
						workRow["Destination"] = aKolumnyWzorcowe.FirstOrDefault(w => w == sSzukana);
					}
					else
					{
						workRow["Destination"] = "";
					}
					dtTabelaMapingu.Rows.Add(workRow);
				}
			}
		}

		/// <summary>
		/// An explicit column list is used as is; an empty one is built from the mapping table,
		/// which must then exist. Only the first sheet the provider reports is read, into a
		/// one-table DataSet named after that sheet.
		/// </summary>
		public DataSet CzytajExcel(string sKolumny="")
		{
			if (sKolumny.Length == 0)
			{
				sKolumny = BudujMapingSQL();
			}

			DataSet dsExcelArkusze = new DataSet();

			string connectionString = GetConnectionString();

			using (OleDbConnection conn = new OleDbConnection(connectionString))
			{
				conn.Open();

				using (OleDbCommand cmd = new OleDbCommand())
				{
					cmd.Connection = conn;

					DataTable dt = new DataTable();

					string[] sheetNames = GetSheetNames(connectionString);

					// With rows Nazwa→nazwa and Cena→cena this becomes SELECT [Nazwa] AS [nazwa],
					// [Cena] AS [cena]  FROM [sheet], so the result's columns carry the expected
					// names.
					cmd.CommandText = "SELECT " + sKolumny + "  FROM [" + sheetNames[0] + "]";

					dt.TableName = sheetNames[0];

					OleDbDataAdapter adap = new OleDbDataAdapter(cmd);
					adap.Fill(dt);

					dsExcelArkusze.Tables.Add(dt);
				}
				return dsExcelArkusze;
			}
		}

		/// <summary>
		/// Opens its own connection and returns every table the provider lists, trimmed, in
		/// schema-table order; an empty connection string gives null, not an empty array.
		/// </summary>
		private string[] GetSheetNames(string cs)
		{
			string[] sheetNames = null;

			if (cs.Length > 0)
			{
				using (OleDbConnection conn = new OleDbConnection(cs))
				{
					conn.Open();
					// get all Sheets:
					DataTable dtSheet = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

					sheetNames = new string[dtSheet.Rows.Count];
					// add each Table name from dtSheet to sheetNames:
					int i = 0;
					foreach (DataRow drSheet in dtSheet.Rows)
					{
						sheetNames[i] = drSheet["TABLE_NAME"].ToString().Trim();
						i++;
					}
				}
			}
			return sheetNames;
		}

		/// <summary>
		/// Picks the ACE provider when the path contains '.xlsx' anywhere and Jet otherwise, then
		/// joins the entries as Key=Value; pairs; with no file set it returns an empty string.
		/// </summary>
		private string GetConnectionString()
		{
			Dictionary<string, string> props = new Dictionary<string, string>();

			StringBuilder sProps = new StringBuilder();

			if (!string.IsNullOrEmpty(sFileName))
			{
				if (sFileName.Contains(".xlsx"))
				{
					props["Provider"] = "Microsoft.ACE.OLEDB.12.0;";
					props["Extended Properties"] = "Excel 12.0 XML";
					props["Data Source"] = sFileName;
				}
				else
				{
					props["Provider"] = "Microsoft.Jet.OLEDB.4.0";
					props["Extended Properties"] = "Excel 8.0";
					props["Data Source"] = sFileName;
				}

				foreach (KeyValuePair<string, string> prop in props)
				{
					sProps.Append(prop.Key);
					sProps.Append('=');
					sProps.Append(prop.Value);
					sProps.Append(';');
				}
			}

			return sProps.ToString();
		}

		public List<string> getList(System.Collections.Specialized.StringCollection lista)
		{
			List<string> lLista = new List<string>();

			for (int i = 0; i < lista.Count; i++)
			{
				lLista.Add(lista[i]);
			}

			return lLista;
		}

        #region wewnetrzne funckcje
        /// <summary>
        /// Adds one '[Source] AS [Destination], ' item per row whose Destination is neither empty
        /// nor '(brak)', then drops the trailing comma and space. When no row qualifies, Remove(-2,
        /// 2) throws and the catch lets an empty string be returned.
        /// </summary>
        private string BudujMapingSQL()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dtTabelaMapingu.Rows.Count; i++)
            {
                if (dtTabelaMapingu.Rows[i]["Destination"].ToString() != "" && dtTabelaMapingu.Rows[i]["Destination"].ToString() != "(brak)")
                    sb.Append(string.Format("[{0}] AS [{1}], ", dtTabelaMapingu.Rows[i]["Source"], dtTabelaMapingu.Rows[i]["Destination"]));
            }

            try
            {
                sb.Remove(sb.Length - 2, 2);
            }
            catch
            {
                // najprawdopodobniej usunieto mapowanie - tabela sb bedzie pusta
            }
            return sb.ToString();
        }

        /// <summary>
        /// SELECT * over the first sheet makes the DataTable's column names equal the sheet's
        /// headers, which is all ZbudujTabeleMapingu reads from it.
        /// </summary>
        private DataSet CzytajKolumnyExcel()
        {
            DataSet dsExcelArkusze = new DataSet();

            string connectionString = GetConnectionString();

            string[] sheetNames = GetSheetNames(connectionString);

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();

                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = conn;

                DataTable dt = new DataTable();

                cmd.CommandText = "SELECT * FROM [" + sheetNames[0] + "]";

                dt.TableName = sheetNames[0];

                OleDbDataAdapter adap = new OleDbDataAdapter(cmd);
                adap.Fill(dt);

                dsExcelArkusze.Tables.Add(dt);

                return dsExcelArkusze;
            }
        }
        /// <summary>
        /// Static, so every DlaExcel instance shares one file name, mapping table and expected-name
        /// list; changing them through one instance changes them for all.
        /// </summary>
        private static DataTable dtTabelaMapingu = null;
        private static string sFileName;
        private static List<string> aKolumnyWzorcowe;
        #endregion
    } 
} 

using System;
using System.Data.SqlClient;

namespace Pomocne
{
    public class Pomocne
    {
        /// <summary>
        /// The named column of the query's first row as text; "" when there is no row. The
        /// connection is opened and closed here unless bOtwarte says it is already open.
        /// </summary>
        public static string RunSQLRetString(SqlConnection sConn, string sQuery, string sKolumna, bool bOtwarte)
        {
            if (!bOtwarte)
            {
                sConn.Open();
            }
            try
            {
                using (SqlCommand cmd = new SqlCommand(sQuery, sConn))
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    return rd.Read() ? Convert.ToString(rd[sKolumna]) : "";
                }
            }
            finally
            {
                if (!bOtwarte)
                {
                    sConn.Close();
                }
            }
        }
    }
}

using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace DlaNexo
{
    public class Instalator
    {
        /// <summary>
        /// Runs the script on the open connection, batch by batch; a line holding only GO ends a batch.
        /// </summary>
        public void InstallSQLScript(string sSkrypt, SqlConnection sConn)
        {
            foreach (string sPaczka in Regex.Split(sSkrypt, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (sPaczka.Trim().Length > 0)
                {
                    using (SqlCommand cmd = new SqlCommand(sPaczka, sConn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}

/*
 * Confirms that the nexo user kept in encrypted settings exists in the database of an already open
 * connection, and exposes that user's id. The constructor does all the work and throws on any
 * failure, so a constructed object always holds a checked id.
 */
using System;
using System.Data.SqlClient;

namespace DlaNexo
{
    public class LogowanieNexo
    {
        public int IdUsera { get; private set; }

        /// <summary>
        /// sUser is the encrypted "id|login|password". The user must exist with that Id and Nazwa
        /// in the open connection's database; the password is checked only when bSprawdzHaslo.
        /// </summary>
        public LogowanieNexo(string sUser, SqlConnection sConn, bool bSprawdzHaslo)
        {
            // The text decrypts to "id|login|password". Undecryptable input becomes "", which
            // splits into a single element and so raises the first exception.
            string[] aUser = Pomocne.Deszyfrujv2(sUser).Split('|');
            int iId;
            if (aUser.Length < 3 || !Int32.TryParse(aUser[0], out iId))
            {
                throw new Exception("Nie wybrano użytkownika nexo (Bazy danych > Połączenie).");
            }
            string sQuery = "SELECT Id FROM ModelDanychContainer.Uzytkownicy WHERE Id = @Id AND Nazwa = @Nazwa";
            // The connection must already be open, as nothing here opens it.
            using (SqlCommand cmd = new SqlCommand(bSprawdzHaslo ? sQuery + " AND Haslo = @Haslo" : sQuery, sConn))
            {
                cmd.Parameters.AddWithValue("@Id", iId);
                cmd.Parameters.AddWithValue("@Nazwa", aUser[1]);
                if (bSprawdzHaslo)
                {
                    cmd.Parameters.AddWithValue("@Haslo", aUser[2]);
                }
                if (cmd.ExecuteScalar() == null)
                {
                    throw new Exception(String.Format("Użytkownik nexo '{0}' (Id {1}) nie istnieje w bazie danych{2}.", aUser[1], iId, bSprawdzHaslo ? " albo ma inne hasło" : ""));
                }
            }
            IdUsera = iId;
        }
    }
}

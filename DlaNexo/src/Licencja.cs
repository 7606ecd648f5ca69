/*
 * Checks a distributor-signed licence key against the NIP, program and version given to the
 * constructor, and reads and writes the stored licence row and the list of licensed user ids.
 * SprawdzLicencje parses and verifies a key and, on success, fills the public properties.
 * WczytajDaneLicencjiDB fills the same properties from the stored row, with no signature check.
 * SprawdzIloscStanowisk compares against DajUzytkownikow, so that list must be loaded first by
 * WczytajDaneLicencjiDB or ZapiszUserowLicencji. Errors go to a Telerik message box only when the
 * caller asks for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DlaNexo
{
    /// <summary>
    /// A licence key is base64(payload) + "." + base64(RSA SHA-256 signature), the payload being
    /// "NIP|Program|Wersja|yyyy-MM-dd|stanowiska|demo(0/1)|numer|dystrybutor". Only the distributor
    /// can sign; this library holds the public key alone, so it can check keys but never make one.
    /// </summary>
    public class Licencja
    {
        /// <summary>
        /// The distributor's RSA public key in the .NET XML key format. Sprawdz uses it only to
        /// verify signatures.
        /// </summary>
        private const string sKluczPubliczny = "<RSAKeyValue><Modulus>0+9u4CQ9k84S7ZdfHGSYDasKWv30VITr6zVNzoyz5LiY89YoN/RlQI3qs94aRz2QRrYZpj1rpVdJIL3jD00QxjSi291mUzvltS0zAvhst6wmjxUGZ6lprIj5Z4wG1MlGf1UT+/eIbNxcK10jw5Z7gVDDHELUK8IfGp4NBknHpA8DPmlM8wIISTYdQXck5eFm4ZXgxPPFJyzwADjavFOaKgtNpiXSU0waqnwKjKr5myXO7yJQF6W5jdZRaBd/VRZ5D3QD6tOFZv5MMuBvVZnlI1/2eHtWPei2ekXfKEQhQUT91E/az6ZrSkg3P171ESjRcdQXA/dEoR/3/hFGvLKbmw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Set once by the constructor. Sprawdz compares the key's NIP against it by digits only,
        /// and the key's program and version against the next two fields exactly.
        /// </summary>
        private readonly string sNip;
        private readonly string sProgram;
        /// <summary>
        /// ZapiszUserowLicencji uses program and version as its row filter. In contrast,
        /// PobierzLicencjeDB and ZapiszLicencjeDB take their own arguments instead.
        /// </summary>
        private readonly string sWersja;

        public string DajNrLicencji { get; private set; } = "";
        public string Dystrybutor { get; private set; } = "";
        public int DajIloscStanowisk { get; private set; }
        public DateTime DataWaznosci { get; private set; }
        /// <summary>
        /// Starts true, so a fresh object counts as a demo until a verified key or a stored row
        /// says otherwise.
        /// </summary>
        public bool CzyDemo { get; private set; } = true;
        public string DajTypLicencji { get { return CzyDemo ? "Demo" : "Pełna"; } }
        /// <summary>
        /// Empty until WczytajDaneLicencjiDB or ZapiszUserowLicencji fills it. Until then,
        /// CzyUserMaLicencje returns false for every id and the user count in SprawdzIloscStanowisk
        /// is 0.
        /// </summary>
        public List<int> DajUzytkownikow { get; private set; } = new List<int>();

        public Licencja(string sNip, string sProgram, string sWersja)
        {
            this.sNip = sNip;
            this.sProgram = sProgram;
            this.sWersja = sWersja;
        }

        /// <summary>
        /// Reads the stored licence row of this program and version; false when there is none or
        /// it cannot be read (the error is shown when bPokazBlad).
        /// </summary>
        public bool WczytajDaneLicencjiDB(string sConStr, bool bPokazBlad)
        {
            try
            {
                DataTable dt = DajWiersz(sConStr, sProgram, sWersja);
                // Only the first row is used; a missing row returns false and leaves every
                // property unchanged.
                if (dt.Rows.Count == 0)
                {
                    return false;
                }
                DataRow r = dt.Rows[0];
                DajNrLicencji = Convert.ToString(r["NrLicencji"]);
                Dystrybutor = Convert.ToString(r["Dystrybutor"]);
                DajIloscStanowisk = Convert.ToInt32(r["IloscStanowisk"]);
                DataWaznosci = Convert.ToDateTime(r["DataWaznosci"]);
                CzyDemo = Convert.ToBoolean(r["CzyDemo"]);
                // The ids are stored as one ';'-joined text. For example, "3;7;;12" gives [3, 7,
                // 12], because empty entries are dropped. A non-numeric entry makes Int32.Parse
                // throw, and the catch then returns false while the properties assigned above keep
                // their new values.
                DajUzytkownikow = Convert.ToString(r["Uzytkownicy"]).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Int32.Parse).ToList();
                return true;
            }
            catch (Exception ex)
            {
                if (bPokazBlad)
                {
                    // There is no owner window here, so the box is shown without a parent.
                    Komunikat(null, ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// The stored key; "" when there is none.
        /// </summary>
        public string PobierzLicencjeDB(string sConStr, string sProgram, string sWersja)
        {
            try
            {
                DataTable dt = DajWiersz(sConStr, sProgram, sWersja);
                // Uses the program and version passed in, not the fields. Any failure, including
                // an unreachable server, gives the same "" as a missing row.
                return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["Licencja"]) : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Writes through the __i-sys_Licencja_Zmien procedure on its own connection. Exceptions
        /// reach the caller, and a null licence number or distributor is stored as "".
        /// </summary>
        public void ZapiszLicencjeDB(string sConStr, string sProgram, string sWersja, bool bCzyDemo, string sLicencja, DateTime dDataWaznosci, int iIleStanowisk, string sNrLicencji, string sDystrybutor, int iTyp)
        {
            using (SqlConnection sConn = new SqlConnection(sConStr))
            using (SqlCommand cmd = new SqlCommand("[dbo].[__i-sys_Licencja_Zmien]", sConn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Program", sProgram);
                cmd.Parameters.AddWithValue("@Wersja", sWersja);
                cmd.Parameters.AddWithValue("@Licencja", sLicencja);
                cmd.Parameters.AddWithValue("@CzyDemo", bCzyDemo);
                cmd.Parameters.AddWithValue("@DataWaznosci", dDataWaznosci);
                cmd.Parameters.AddWithValue("@IloscStanowisk", iIleStanowisk);
                cmd.Parameters.AddWithValue("@NrLicencji", sNrLicencji ?? "");
                cmd.Parameters.AddWithValue("@Dystrybutor", sDystrybutor ?? "");
                cmd.Parameters.AddWithValue("@Typ", iTyp);
                sConn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void ZapiszUserowLicencji(string sConStr, List<int> aIdUserow)
        {
            using (SqlConnection sConn = new SqlConnection(sConStr))
            using (SqlCommand cmd = new SqlCommand("UPDATE [dbo].[__i-sys_Licencje] SET [Uzytkownicy] = @Uzytkownicy WHERE [Program] = @Program AND [Wersja] = @Wersja", sConn))
            {
                // For example, [3, 7] is stored as "3;7", and an empty list is stored as "".
                // WczytajDaneLicencjiDB reads this same format back.
                cmd.Parameters.AddWithValue("@Uzytkownicy", String.Join(";", aIdUserow));
                cmd.Parameters.AddWithValue("@Program", sProgram);
                cmd.Parameters.AddWithValue("@Wersja", sWersja);
                sConn.Open();
                cmd.ExecuteNonQuery();
            }
            // Reached only after the UPDATE succeeded. The caller's list object itself is kept, so
            // later changes the caller makes to it show up here too.
            DajUzytkownikow = aIdUserow;
        }

        /// <summary>
        /// True when the key is signed by the distributor for this NIP, program and version and
        /// has not expired; then its data fill the properties. Otherwise the reason is shown
        /// when bKomunikat.
        /// </summary>
        public bool SprawdzLicencje(IWin32Window owner, string sKlucz, bool bKomunikat)
        {
            // Sprawdz returns "" on success and a user-facing reason otherwise; that single value
            // drives both the message and the result.
            string sBlad = Sprawdz(sKlucz);
            if (sBlad.Length > 0 && bKomunikat)
            {
                Komunikat(owner, sBlad);
            }
            return sBlad.Length == 0;
        }

        /// <summary>
        /// The key must be valid, and neither the last stored seat count nor the assigned users
        /// may exceed its seats.
        /// </summary>
        public bool SprawdzIloscStanowisk(IWin32Window owner, string sKlucz, int iOstatniaIlosc, bool bKomunikat)
        {
            if (!SprawdzLicencje(owner, sKlucz, bKomunikat))
            {
                return false;
            }
            // Both counts may equal the seat count. For example, with 3 seats, a last count of 2
            // and 4 assigned users, this test fails and the method returns false.
            if (iOstatniaIlosc <= DajIloscStanowisk && DajUzytkownikow.Count <= DajIloscStanowisk)
            {
                return true;
            }
            if (bKomunikat)
            {
                Komunikat(owner, String.Format("Licencja obejmuje {0} stanowisk, przypisano więcej.", DajIloscStanowisk));
            }
            return false;
        }

        public bool CzyUserMaLicencje(IWin32Window owner, int iIdUsera)
        {
            // Looks only at the list in memory, not the database.
            return DajUzytkownikow.Contains(iIdUsera);
        }

        private string Sprawdz(string sKlucz)
        {
            if (String.IsNullOrWhiteSpace(sKlucz))
            {
                return "Nie podano klucza licencji.";
            }
            string[] aDane;
            try
            {
                // Trimming first tolerates spaces and line breaks around a key pasted into a
                // multi-line box. A key with more than one dot yields more than two parts and is
                // rejected below.
                string[] aCzesci = sKlucz.Trim().Split('.');
                byte[] aTresc = Convert.FromBase64String(aCzesci[0]);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(sKluczPubliczny);
                    // The short-circuit means aCzesci[1] is read only when exactly two parts
                    // exist. The signature is checked before the payload is decoded as text, so no
                    // field of an unsigned key is ever used.
                    if (aCzesci.Length != 2 || !rsa.VerifyData(aTresc, "SHA256", Convert.FromBase64String(aCzesci[1])))
                    {
                        return "Klucz licencji jest nieprawidłowy.";
                    }
                }
                // The split limit of 8 lets the last field, the distributor, itself contain '|'. A
                // payload with fewer than eight fields is rejected.
                aDane = Encoding.UTF8.GetString(aTresc).Split(new[] { '|' }, 8);
                if (aDane.Length != 8)
                {
                    return "Klucz licencji jest nieprawidłowy.";
                }
                // These two properties are assigned before the NIP, program, version and expiry
                // checks. So a properly signed key that is then rejected still leaves its date and
                // seat count in the properties.
                DataWaznosci = DateTime.ParseExact(aDane[3], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                DajIloscStanowisk = Int32.Parse(aDane[4]);
            }
            catch
            {
                return "Klucz licencji jest nieprawidłowy.";
            }
            // Cyfry makes "123-456-32-18" and "1234563218" compare equal. Program and version must
            // match exactly, including case.
            if (Cyfry(aDane[0]) != Cyfry(sNip) || aDane[1] != sProgram || aDane[2] != sWersja)
            {
                return String.Format("Klucz licencji jest wystawiony dla NIP {0}, programu {1} {2}.", aDane[0], aDane[1], aDane[2]);
            }
            // Compared with today's date at midnight, so a key dated today still passes and fails
            // from the next day on.
            if (DataWaznosci < DateTime.Today)
            {
                return String.Format("Licencja wygasła {0:yyyy-MM-dd}.", DataWaznosci);
            }
            // Only "1" marks a demo; any other value means a full licence. These three properties
            // are set only after every check has passed.
            CzyDemo = aDane[5] == "1";
            DajNrLicencji = aDane[6];
            Dystrybutor = aDane[7];
            return "";
        }

        private static string Cyfry(string s)
        {
            // A null text counts as "", so it matches only a NIP with no digits.
            return new string((s ?? "").Where(Char.IsDigit).ToArray());
        }

        private static DataTable DajWiersz(string sConStr, string sProgram, string sWersja)
        {
            // Opens and closes its own connection on each call. Every row returned is loaded, but
            // callers read only the first.
            using (SqlConnection sConn = new SqlConnection(sConStr))
            using (SqlCommand cmd = new SqlCommand("[dbo].[__i-sys_Licencja_Daj]", sConn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Program", sProgram);
                cmd.Parameters.AddWithValue("@Wersja", sWersja);
                sConn.Open();
                DataTable dt = new DataTable();
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    dt.Load(rd);
                }
                return dt;
            }
        }

        private static void Komunikat(IWin32Window owner, string sTekst)
        {
            // owner may be null, in which case the box has no parent window.
            RadMessageBox.Show(owner, sTekst, "Licencja", MessageBoxButtons.OK, RadMessageIcon.Error);
        }
    }
}

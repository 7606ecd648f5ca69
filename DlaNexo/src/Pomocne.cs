using System;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DlaNexo
{
    public class Pomocne
    {
        // Fixed key and IV: the same text always gives the same cipher, so the caller can
        // tell whether the stored settings changed by comparing the encrypted texts.
        private static readonly byte[] aKlucz = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("DlaNexo.Pomocne.Szyfrujv2"));

        private static byte[] Przetworz(byte[] aDane, bool bSzyfruj)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = aKlucz;
                aes.IV = MD5.Create().ComputeHash(aKlucz);
                ICryptoTransform ct = bSzyfruj ? aes.CreateEncryptor() : aes.CreateDecryptor();
                return ct.TransformFinalBlock(aDane, 0, aDane.Length);
            }
        }

        public static string Szyfrujv2(string sTekst)
        {
            if (String.IsNullOrEmpty(sTekst))
            {
                return "";
            }
            return Convert.ToBase64String(Przetworz(Encoding.UTF8.GetBytes(sTekst), true));
        }

        /// <summary>
        /// "" for an empty text and for a text that does not decrypt.
        /// </summary>
        public static string Deszyfrujv2(string sTekst)
        {
            try
            {
                return String.IsNullOrEmpty(sTekst) ? "" : Encoding.UTF8.GetString(Przetworz(Convert.FromBase64String(sTekst), false));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// The operator Symbol of the nexo user named sLogin (Uzytkownicy.Nazwa); "" when none.
        /// </summary>
        public static string DajLoginDla(string sLogin, string sConStr)
        {
            using (SqlConnection sConn = new SqlConnection(sConStr))
            using (SqlCommand cmd = new SqlCommand("SELECT Symbol FROM ModelDanychContainer.Uzytkownicy WHERE Nazwa = @Nazwa", sConn))
            {
                cmd.Parameters.AddWithValue("@Nazwa", sLogin);
                sConn.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        public static string DajNIP(string sConStr)
        {
            return DajDaneFirmy(sConStr, "NIP");
        }

        public static string DajNazwe(string sConStr)
        {
            return DajDaneFirmy(sConStr, "Nazwa");
        }

        /// <summary>
        /// A column of the owner company (the first row of Firmy); "" when it cannot be read.
        /// </summary>
        private static string DajDaneFirmy(string sConStr, string sKolumna)
        {
            try
            {
                using (SqlConnection sConn = new SqlConnection(sConStr))
                using (SqlCommand cmd = new SqlCommand("SELECT Id, Nazwa, NIP FROM ModelDanychContainer.Firmy ORDER BY Id", sConn))
                {
                    sConn.Open();
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        return rd.Read() ? Convert.ToString(rd[sKolumna]) : "";
                    }
                }
            }
            catch
            {
                return "";
            }
        }
    }
}

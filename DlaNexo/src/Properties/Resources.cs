/*
 * Exposes embedded SQL scripts as strings. Each property reads the manifest resource whose name
 * equals the property's own name, reopening it on every access. If no resource has that name, the
 * null stream makes the StreamReader constructor throw.
 */
using System.IO;

namespace DlaNexo.Properties
{
    /// <summary>
    /// The T-SQL scripts of the helper tables, embedded from src/Sql under their own names.
    /// </summary>
    public static class Resources
    {
        public static string ___i_sys_Logi_ { get { return Czytaj(nameof(___i_sys_Logi_)); } }
        public static string ___i_sys_Parametry_ { get { return Czytaj(nameof(___i_sys_Parametry_)); } }
        public static string ___i_sys_Licencje_ { get { return Czytaj(nameof(___i_sys_Licencje_)); } }
        public static string ___i_sys_Licencja_Daj_ { get { return Czytaj(nameof(___i_sys_Licencja_Daj_)); } }
        public static string ___i_sys_Licencja_Zmien_ { get { return Czytaj(nameof(___i_sys_Licencja_Zmien_)); } }

        private static string Czytaj(string sNazwa)
        {
            // The resource name must match the property name exactly, as nameof supplies it.
            using (StreamReader sr = new StreamReader(typeof(Resources).Assembly.GetManifestResourceStream(sNazwa)))
            {
                return sr.ReadToEnd();
            }
        }
    }
}

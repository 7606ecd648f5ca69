/*
 * Declares the program's settings on ApplicationSettingsBase. Each property reads and writes the
 * entry whose string key equals its name, casts the result to its type, and takes its default from
 * the attribute text. User-scoped entries have setters, while Nazwa and Wersja, which are
 * application-scoped, have only getters. Parametry, Profil and ZapisProfilu all use the one
 * Default instance, so a value set in one is seen by the others at once, whether or not Save has
 * run.
 */
namespace i_ImpAsExlNexo.Properties
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// Ustawienia użytkownika programu, zapisywane przez Save().
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a SettingsBase whose members are synchronized across threads, hence
        /// the cast back to Settings. The static field gives one instance per process.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// A user-scoped value is kept per Windows user in that user's config file, apart from the
        /// application config.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string StringPolaczenia
        {
            // The indexer returns object and is keyed by name. A key that matches no declared
            // setting makes it throw, so a renamed property needs the same key here.
            get { return ((string)(this["StringPolaczenia"])); }
            set { this["StringPolaczenia"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string LogonUser
        {
            get { return ((string)(this["LogonUser"])); }
            set { this["LogonUser"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string PlikExcel
        {
            get { return ((string)(this["PlikExcel"])); }
            set { this["PlikExcel"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string Profil
        {
            // Holds every saved import profile in one string, one per line. Profil.Zapisane parses
            // it and ZapisProfilu rewrites it whole, and the default "" means no profiles.
            get { return ((string)(this["Profil"])); }
            set { this["Profil"] = value; }
        }

        /// <summary>
        /// The default text is converted through the property type, so "False" becomes false on
        /// first read.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool AutoStart
        {
            get { return ((bool)(this["AutoStart"])); }
            set { this["AutoStart"] = value; }
        }

        [ApplicationScopedSetting()]
        [DefaultSettingValue("i_ImpAsExlNexo")]
        public string Nazwa
        {
            // Application-scoped values have no setter here and are not written by Save. They come
            // from the application config, and the attribute text applies only when the config
            // lacks them.
            get { return ((string)(this["Nazwa"])); }
        }

        [ApplicationScopedSetting()]
        [DefaultSettingValue("1.0")]
        public string Wersja
        {
            get { return ((string)(this["Wersja"])); }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool WyszykujPoSymbolu
        {
            // This is the only one of the four import options that defaults to true. Parametry
            // edits all four along with AutoStart.
            get { return ((bool)(this["WyszykujPoSymbolu"])); }
            set { this["WyszykujPoSymbolu"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool AktualizacjaUsunZdjecia
        {
            get { return ((bool)(this["AktualizacjaUsunZdjecia"])); }
            set { this["AktualizacjaUsunZdjecia"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool AktualizacjaUsunCechy
        {
            get { return ((bool)(this["AktualizacjaUsunCechy"])); }
            set { this["AktualizacjaUsunCechy"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool AktualizacjaUsunDostawce
        {
            get { return ((bool)(this["AktualizacjaUsunDostawce"])); }
            set { this["AktualizacjaUsunDostawce"] = value; }
        }

        /// <summary>
        /// Nazwy kolumn, które czyta ZapiszKartoteke, małymi literami, bo ZbudujTabeleMapingu porównuje
        /// nagłówki po zmianie na małe litery.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <string>symbol</string>
  <string>rodzaj</string>
  <string>dodatkowy kod kreskowy</string>
  <string>nazwa</string>
  <string>opis</string>
  <string>zdjęcie 1</string>
  <string>zdjęcie 2</string>
  <string>zdjęcie 3</string>
  <string>zdjęcie 4</string>
  <string>zdjęcie 5</string>
  <string>pełna charakterystyka</string>
  <string>strona www</string>
  <string>pkwiu</string>
  <string>pole własne produktu 1</string>
  <string>pole własne produktu 2</string>
  <string>pole własne produktu 3</string>
  <string>pole własne produktu 4</string>
  <string>pole własne produktu 5</string>
  <string>pole własne produktu 6</string>
  <string>pole własne produktu 7</string>
  <string>pole własne produktu 8</string>
  <string>stawka vat sprzedaży</string>
  <string>stawka vat zakupu</string>
  <string>podstawowa jednostka miary</string>
  <string>podstawowy kod kreskowy</string>
  <string>nazwa dla uf</string>
  <string>objętość towaru w m3</string>
  <string>masa towaru w kg</string>
  <string>wysokość w m</string>
  <string>szerokość w m</string>
  <string>długość w m</string>
  <string>dodatkowa jednostka miary - jednostka</string>
  <string>dodatkowa jednostka miary - przelicznik</string>
  <string>cena ewidencyjna</string>
  <string>grupa</string>
  <string>cecha 1</string>
  <string>cecha 2</string>
  <string>cecha 3</string>
  <string>cecha 4</string>
  <string>cecha 5</string>
  <string>ilość minimalna</string>
  <string>ilość optymalna</string>
  <string>uwagi</string>
  <string>do sprzedaży mobilnej</string>
  <string>do sklepu internetowego</string>
  <string>do serwisu aukcyjnego</string>
  <string>dostawca</string>
  <string>symbol u dostawcy</string>
  <string>waluta ceny dostawcy</string>
  <string>cena dostawcy</string>
  <string>producent</string>
  <string>symbol u producenta</string>
  <string>waluta ceny producenta</string>
  <string>cena producenta</string>
</ArrayOfString>")]
        public StringCollection KolumnyDocelowe
        {
            // Until a user value is saved, reading deserializes the XML default into a
            // StringCollection of 54 entries, each of them lowercase.
            get { return ((StringCollection)(this["KolumnyDocelowe"])); }
            set { this["KolumnyDocelowe"] = value; }
        }
    }
}

// Stand-in for Microsoft SQL Server: a thin T-SQL interpreter that rewrites statements for SQLite.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlSerwer
{
    public class Kolumna
    {
        public string Nazwa;
        public char Typ = 'S';
        public byte P = 18, S;
    }

    public class Wynik
    {
        public Kolumna[] Kolumny;
        public List<object[]> Wiersze;
        public long Ile = -1;
    }

    public class Sesja
    {
        static readonly HashSet<string> Poczatki = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "IF", "ELSE", "BEGIN", "END", "SET", "RETURN" };
        static readonly HashSet<string> Laczniki = new HashSet<string> { "UNION", "ALL", "EXCEPT", "INTERSECT" };
        static readonly HashSet<string> Tekstowe = new HashSet<string> { "NVARCHAR", "VARCHAR", "NCHAR", "CHAR", "NTEXT", "TEXT" };
        static readonly HashSet<string> Typy = new HashSet<string>(Tekstowe) { "INT", "BIGINT", "SMALLINT", "TINYINT", "BIT", "DECIMAL", "NUMERIC", "MONEY", "FLOAT", "REAL", "DATE", "DATETIME", "DATETIME2", "VARBINARY", "BINARY", "IMAGE" };
        /// <summary>
        /// sys.objects here gives each object's name as its object_id and types it 'U', 'P' or 'X',
        /// whereas SQL Server gives integer ids and specific types such as 'V' for views.
        /// </summary>
        const string SysObjects = "(SELECT name AS object_id, name, CASE type WHEN 'table' THEN 'U' ELSE 'X' END AS type FROM sqlite_master UNION ALL SELECT nazwa, nazwa, 'P' FROM __procedury)";

        public readonly SqliteConnection Baza;
        public bool NoCount;
        List<string> t;
        Dictionary<string, object> par;
        List<Wynik> wyniki;

        public Sesja(SqliteConnection baza)
        {
            Baza = baza;
        }

        public void Wykonaj(string sql, Dictionary<string, object> parametry, List<Wynik> lista)
        {
            t = Tokeny(sql);
            par = parametry ?? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            wyniki = lista;
            for (int i = 0; i < t.Count;)
            {
                i = Instrukcja(i);
            }
        }

        public void Procedura(string nazwa, Dictionary<string, object> parametry, List<Wynik> lista)
        {
            nazwa = Nazwa(nazwa.Split('.').Last());
            t = new List<string>();
            var cmd = Polecenie("SELECT tresc FROM __procedury WHERE nazwa = @n", 0, 0);
            cmd.Parameters.AddWithValue("@n", nazwa);
            var tresc = cmd.ExecuteScalar() as string ?? throw new Exception(string.Format("Could not find stored procedure '{0}'.", nazwa));
            new Sesja(Baza).Wykonaj(tresc, parametry, lista);
        }

        static List<string> Tokeny(string sql)
        {
            var t = new List<string>();
            char Z(int k) => k < sql.Length ? sql[k] : '\0';
            bool Slowo(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
            for (int i = 0; i < sql.Length;)
            {
                char c = sql[i];
                int j = i + 1;
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                if (c == '-' && Z(i + 1) == '-' || c == '/' && Z(i + 1) == '*')
                {
                    j = c == '-' ? sql.IndexOf('\n', i) : sql.IndexOf("*/", i + 2) + 2;
                    i = j < 2 ? sql.Length : j;
                    continue;
                }
                if ((c == 'N' || c == 'n') && Z(i + 1) == '\'')
                {
                    c = sql[++i];
                    j++;
                }
                if (c == '\'')
                {
                    while (j < sql.Length && (sql[j] != '\'' || Z(j + 1) == '\''))
                    {
                        j += sql[j] == '\'' ? 2 : 1;
                    }
                    j++;
                }
                else if (c == '[' || c == '"')
                {
                    j = sql.IndexOf(c == '[' ? ']' : '"', j) + 1;
                }
                else if (Slowo(c))
                {
                    while (j < sql.Length && (Slowo(sql[j]) || char.IsDigit(c) && sql[j] == '.'))
                    {
                        j++;
                    }
                }
                else if ("<>!".IndexOf(c) >= 0 && "=>".IndexOf(Z(j)) >= 0)
                {
                    j++;
                }
                t.Add(sql.Substring(i, Math.Min(j, sql.Length) - i));
                i = j;
            }
            return t;
        }

        string U(int i)
        {
            return i < t.Count ? Nazwa(t[i]).ToUpperInvariant() : "";
        }

        static string Nazwa(string s)
        {
            return s.Length > 1 && (s[0] == '[' || s[0] == '"') ? s.Substring(1, s.Length - 2) : s;
        }

        int Instrukcja(int i)
        {
            string k = U(i);
            if (k == ";")
            {
                return i + 1;
            }
            if (k == "IF")
            {
                int w = Skanuj(i + 1, k), e = Koniec(w);
                bool tak = Convert.ToInt64(Polecenie("SELECT CASE WHEN " + Sql(i + 1, w) + " THEN 1 ELSE 0 END", i + 1, w).ExecuteScalar()) == 1;
                if (tak)
                {
                    Instrukcja(w);
                }
                if (U(e) != "ELSE")
                {
                    return e;
                }
                if (!tak)
                {
                    Instrukcja(e + 1);
                }
                return Koniec(e + 1);
            }
            if (k == "BEGIN")
            {
                int j = i + 1;
                while (j < t.Count && U(j) != "END")
                {
                    j = Instrukcja(j);
                }
                return j + 1;
            }
            if ((k == "CREATE" || k == "DROP") && U(i + 1).StartsWith("PROC"))
            {
                int j = U(i + 3) == "." ? i + 4 : i + 2, a = j;
                var cmd = Polecenie(k == "DROP" ? "DELETE FROM __procedury WHERE nazwa = @n" : "INSERT INTO __procedury VALUES (@n, @t)", 0, 0);
                cmd.Parameters.AddWithValue("@n", Nazwa(t[j]));
                if (k == "DROP")
                {
                    cmd.ExecuteNonQuery();
                    return Koniec(i);
                }
                while (a < t.Count && U(a) != "AS")
                {
                    a++;
                }
                // The stored body is the tokens joined by single spaces, so comments and original
                // layout are lost, unlike the text SQL Server keeps for a procedure.
                cmd.Parameters.AddWithValue("@t", string.Join(" ", t.Skip(a + 1)));
                cmd.ExecuteNonQuery();
                return t.Count;
            }
            int koniec = Koniec(i);
            // SET options other than NOCOUNT are ignored, and RETURN does not leave the batch or
            // procedure: execution goes on with the next statement, unlike SQL Server.
            if (k == "SET" || k == "RETURN")
            {
                NoCount = U(i + 1) == "NOCOUNT" ? U(i + 2) == "ON" : NoCount;
                return koniec;
            }
            using (var cmd = Polecenie(Sql(i, koniec), i, koniec))
            using (var r = cmd.ExecuteReader())
            {
                if (r.FieldCount == 0)
                {
                    wyniki.Add(new Wynik { Ile = NoCount || !(k == "INSERT" || k == "UPDATE" || k == "DELETE") ? -1 : r.RecordsAffected });
                    return koniec;
                }
                var w = new List<object[]>();
                var dekl = new string[r.FieldCount];
                while (r.Read())
                {
                    for (int j = 0; w.Count == 0 && j < dekl.Length; j++)
                    {
                        dekl[j] = r.GetDataTypeName(j);
                    }
                    var x = new object[r.FieldCount];
                    r.GetValues(x);
                    w.Add(x);
                }
                wyniki.Add(new Wynik { Kolumny = dekl.Select((d, j) => Typ(r.GetName(j), d ?? "", w, j)).ToArray(), Wiersze = w, Ile = NoCount ? -1 : w.Count });
            }
            return koniec;
        }

        int Koniec(int i)
        {
            string k = U(i);
            if (k == ";")
            {
                return i + 1;
            }
            if (k == "IF")
            {
                int j = Koniec(Skanuj(i + 1, k));
                return U(j) == "ELSE" ? Koniec(j + 1) : j;
            }
            if (k == "BEGIN")
            {
                int j = i + 1;
                while (j < t.Count && U(j) != "END")
                {
                    j = Koniec(j);
                }
                return j + 1;
            }
            return Skanuj(i + 1, k);
        }

        // The end of a plain statement (or an IF condition): ';' or the next statement's keyword outside parentheses.
        int Skanuj(int j, string k)
        {
            int d = 0, c = 0;
            bool values = false, set = false;
            for (; j < t.Count; j++)
            {
                string u = U(j);
                if (t[j] == "(" || u == "CASE")
                {
                    d++;
                    c += u == "CASE" ? 1 : 0;
                }
                else if (t[j] == ")" || u == "END" && c > 0)
                {
                    d--;
                    c -= u == "END" ? 1 : 0;
                }
                else if (d > 0 || t[j][0] == '[' || t[j][0] == '"')
                {
                }
                else if (u == ";")
                {
                    return k == "IF" ? j : j + 1;
                }
                else if (u == "VALUES")
                {
                    values = true;
                }
                else if (u == "SET" && k == "UPDATE" && !set)
                {
                    set = true;
                }
                else if (u == "SELECT" && (k == "INSERT" && !values || Laczniki.Contains(U(j - 1))))
                {
                }
                else if (Poczatki.Contains(u))
                {
                    return j;
                }
            }
            return j;
        }

        SqliteCommand Polecenie(string sql, int a, int b)
        {
            var c = Baza.CreateCommand();
            c.CommandText = sql;
            for (int j = a; j < b; j++)
            {
                if (t[j][0] == '@' && !c.Parameters.Contains(t[j]))
                {
                    // A parameter with no supplied value is bound as NULL; procedure parameter
                    // declarations and defaults are never read, whereas SQL Server rejects a call
                    // missing a parameter without a default.
                    par.TryGetValue(t[j], out object v);
                    c.Parameters.AddWithValue(t[j], v is decimal m ? (double)m : v is DateTime dt ? dt.ToString("yyyy-MM-dd HH:mm:ss.fff") : v ?? DBNull.Value);
                }
            }
            return c;
        }

        // T-SQL tokens a..b as SQLite text.
        string Sql(int a, int b)
        {
            var o = new List<string>();
            string limit = "";
            bool tabela = U(a) == "CREATE" && U(a + 1) == "TABLE", identity = false;
            for (int j = a; j < b; j++)
            {
                string x = t[j], u = U(j), n = j + 1 < b ? t[j + 1] : "";
                if (x == ";")
                {
                    continue;
                }
                if ((u == "DBO" || u == "MODELDANYCHCONTAINER") && n == ".")
                {
                    j++;
                    continue;
                }
                if (u == "SYS" && n == "." && U(j + 2) == "OBJECTS")
                {
                    o.Add(SysObjects);
                    j += 2;
                    continue;
                }
                if (u == "TOP" && k0(o) == "SELECT")
                {
                    j += n == "(" ? 3 : 1;
                    limit = " LIMIT " + t[j - (n == "(" ? 1 : 0)];
                    continue;
                }
                if ((u == "GETDATE" || u == "SCOPE_IDENTITY") && n == "(")
                {
                    o.Add(u == "GETDATE" ? "(strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'))" : "last_insert_rowid()");
                    j += 2;
                    continue;
                }
                if (u == "OBJECT_ID" && n == "(")
                {
                    // OBJECT_ID yields the bare name as a string, even for an object that does not
                    // exist, whereas SQL Server returns an integer id or NULL.
                    o.Add("'" + Nazwa(t[j + 2].Trim('\'').Split('.').Last()) + "'");
                    j += 3;
                    continue;
                }
                if (x == "(" && U(j + 1) == "MAX" && U(j + 2) == ")")
                {
                    j += 2;
                    continue;
                }
                if ((u == "DECIMAL" || u == "NUMERIC") && n == "(")
                {
                    x = "DECIMAL_" + t[j + 2] + "_" + (t[j + 3] == "," ? t[j + 4] : "0");
                    j = t.IndexOf(")", j);
                }
                else if (tabela && Typy.Contains(u) && o.Count > 0 && o[^1] != "(" && o[^1] != ",")
                {
                    x = u;
                }
                else if (x[0] == '[')
                {
                    x = "\"" + Nazwa(x).Replace("\"", "\"\"") + "\"";
                }
                if (tabela && u == "IDENTITY" && n == "(")
                {
                    o[^1] = "INTEGER";
                    x = "PRIMARY KEY";
                    j = t.IndexOf(")", j);
                    identity = true;
                }
                if (tabela && (u == "CLUSTERED" || u == "NONCLUSTERED"))
                {
                    continue;
                }
                if (tabela && (u == "ON" || u == "TEXTIMAGE_ON") && Nazwa(n).ToUpperInvariant() == "PRIMARY")
                {
                    j++;
                    continue;
                }
                o.Add(x);
                if (tabela && Tekstowe.Contains(u) && x == u)
                {
                    if (n == "(")
                    {
                        o.AddRange(U(j + 2) == "MAX" ? new string[0] : t.Skip(j + 1).Take(3));
                        j += 3;
                    }
                    // Text columns get SQLite's NOCASE collation, which folds only ASCII letters,
                    // so comparisons involving Polish letters stay case-sensitive, unlike
                    // Polish_CI_AS.
                    o.Add("COLLATE NOCASE");
                }
            }
            // an IDENTITY column is SQLite's INTEGER PRIMARY KEY: drop the other primary key declaration
            for (int j = 0; identity && j + 1 < o.Count; j++)
            {
                if (o[j].ToUpperInvariant() == "PRIMARY" && o[j + 1].ToUpperInvariant() == "KEY")
                {
                    int p = j > 1 && o[j - 2].ToUpperInvariant() == "CONSTRAINT" ? j - 2 : j, q = j + 2;
                    for (int d = 0; q < o.Count && (q == j + 2 && o[q] == "(" || d > 0); q++)
                    {
                        d += o[q] == "(" ? 1 : o[q] == ")" ? -1 : 0;
                    }
                    if (o[p - 1] == "," && (o[q] == ")" || o[q] == ","))
                    {
                        p--;
                    }
                    o.RemoveRange(p, q - p);
                    break;
                }
            }
            return string.Join(" ", o) + limit;
        }

        static string k0(List<string> o)
        {
            return o.Count > 0 ? o[^1].ToUpperInvariant() : "";
        }

        // The TDS type of a result column: from the declared T-SQL type, else from the values.
        static Kolumna Typ(string nazwa, string d, List<object[]> w, int i)
        {
            var k = new Kolumna { Nazwa = nazwa };
            var v = w.Select(r => r[i]).Where(x => !(x is DBNull)).ToList();
            d = d.ToUpperInvariant();
            if (d == "" || d == "INTEGER" || d == "REAL" || d == "TEXT" || d == "BLOB")
            {
                d = v.Count == 0 ? "" : v[0] is long ? "INT" : v[0] is double ? "FLOAT" : v[0] is byte[] ? "BINARY" : "";
            }
            if (d.Contains("BIGINT"))
            {
                k.Typ = 'L';
            }
            else if (d.Contains("INT"))
            {
                k.Typ = v.All(x => Convert.ToInt64(x) >= int.MinValue && Convert.ToInt64(x) <= int.MaxValue) ? 'I' : 'L';
            }
            else if (d == "BIT")
            {
                k.Typ = 'B';
            }
            else if (d.StartsWith("DECIMAL") || d.StartsWith("NUMERIC") || d == "MONEY")
            {
                var c = d.Split('_');
                k.Typ = 'D';
                // MONEY columns are reported as decimal(19,4) rather than as SQL Server's money
                // type.
                k.P = c.Length == 3 ? byte.Parse(c[1]) : d == "MONEY" ? (byte)19 : (byte)18;
                k.S = c.Length == 3 ? byte.Parse(c[2]) : d == "MONEY" ? (byte)4 : (byte)0;
            }
            else if (d.Contains("DATE") || d.Contains("TIME"))
            {
                // Every date or time column, including date alone and time alone, is sent as
                // datetime, unlike SQL Server's separate date and time types.
                k.Typ = 'T';
            }
            else if (d.Contains("BINARY") || d == "IMAGE")
            {
                k.Typ = 'X';
            }
            else if (d == "FLOAT")
            {
                k.Typ = 'F';
            }
            return k;
        }
    }
}

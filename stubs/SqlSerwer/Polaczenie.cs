// Stand-in for Microsoft SQL Server: one client connection speaking TDS 7.4 (PRELOGIN, LOGIN7, SQL batch, RPC).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlSerwer
{
    public class Polaczenie
    {
        static readonly Encoding U = Encoding.Unicode;
        // Polish_CI_AS
        static readonly byte[] Kolacja = { 0x15, 0x04, 0xD0, 0x00, 0x00 };
        readonly TcpClient klient;
        readonly MemoryStream bufor = new MemoryStream();
        readonly BinaryWriter w;
        Stream s;
        int rozmiar = 4096;
        Sesja sesja;

        public Polaczenie(TcpClient klient)
        {
            this.klient = klient;
            w = new BinaryWriter(bufor);
        }

        public void Obsluz()
        {
            try
            {
                klient.NoDelay = true;
                s = klient.GetStream();
                while (true)
                {
                    byte[] d = Czytaj(out byte typ, out byte status);
                    if (d == null)
                    {
                        return;
                    }
                    // A reset-connection flag only turns NoCount back off and sends the reset
                    // acknowledgement; SQL Server also discards temp tables, open transactions and
                    // other SET options.
                    if ((status & 0x18) != 0 && sesja != null)
                    {
                        sesja.NoCount = false;
                        w.Write(new byte[] { 0xE3, 3, 0, 18, 0, 0 });
                    }
                    if (typ == 0x12)
                    {
                        PreLogin();
                    }
                    else if (typ == 0x10)
                    {
                        if (!Loguj(d))
                        {
                            Wyslij();
                            return;
                        }
                    }
                    else if (typ == 0x06)
                    {
                        Done(0xFD, 0x20, 0, 0);
                    }
                    else
                    {
                        Zadanie(typ, d);
                    }
                    Wyslij();
                }
            }
            catch (Exception ex)
            {
                if (!(ex is IOException || ex is SocketException || ex is ObjectDisposedException))
                {
                    Console.Error.WriteLine(ex);
                }
            }
            finally
            {
                sesja?.Baza.Dispose();
                klient.Dispose();
            }
        }

        byte[] Czytaj(out byte typ, out byte status)
        {
            var ms = new MemoryStream();
            var h = new byte[8];
            typ = status = 0;
            do
            {
                if (!Pelne(h))
                {
                    return null;
                }
                if (ms.Length == 0)
                {
                    typ = h[0];
                    status = h[1];
                }
                var b = new byte[(h[2] << 8 | h[3]) - 8];
                if (!Pelne(b))
                {
                    return null;
                }
                ms.Write(b);
            } while ((h[1] & 1) == 0);
            return ms.ToArray();
        }

        bool Pelne(byte[] b)
        {
            try
            {
                s.ReadExactly(b);
                return true;
            }
            catch (EndOfStreamException)
            {
                return false;
            }
        }

        void Wyslij()
        {
            w.Flush();
            byte[] d = bufor.ToArray();
            bufor.SetLength(0);
            var wy = new MemoryStream();
            int i = 0;
            byte nr = 1;
            do
            {
                int n = Math.Min(rozmiar - 8, d.Length - i);
                // The SPID field of every outgoing packet header stays 0 here, whereas SQL Server
                // fills in the session id.
                wy.Write(new byte[] { 4, (byte)(i + n >= d.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, nr++, 0 });
                wy.Write(d, i, n);
                i += n;
            } while (i < d.Length);
            s.Write(wy.ToArray());
        }

        void PreLogin()
        {
            // VERSION, ENCRYPTION = not supported, INSTOPT, MARS = off
            byte[] kody = { 0, 1, 2, 4 };
            byte[][] dane = { new byte[] { 15, 0, 7, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            int off = kody.Length * 5 + 1;
            for (int i = 0; i < kody.Length; i++)
            {
                w.Write(new byte[] { kody[i], (byte)(off >> 8), (byte)off, 0, (byte)dane[i].Length });
                off += dane[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (var x in dane)
            {
                w.Write(x);
            }
        }

        bool Loguj(byte[] d)
        {
            string Pole(int p) => U.GetString(d, BitConverter.ToUInt16(d, p), BitConverter.ToUInt16(d, p + 2) * 2);
            string login = Pole(40), baza = Pole(68);
            var h = new byte[BitConverter.ToUInt16(d, 46) * 2];
            for (int i = 0; i < h.Length; i++)
            {
                int b = d[BitConverter.ToUInt16(d, 44) + i] ^ 0xA5;
                h[i] = (byte)(b >> 4 | b << 4);
            }
            if (baza == "")
            {
                baza = Program.Baza;
            }
            if (!string.Equals(login, Program.Login, StringComparison.OrdinalIgnoreCase) || U.GetString(h) != Program.Haslo)
            {
                return Blad(18456, 14, string.Format("Login failed for user '{0}'.", login));
            }
            if (baza.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(Program.Plik(baza)))
            {
                return Blad(4060, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", baza));
            }
            sesja = new Sesja(Program.Otworz(baza));
            Env(1, baza, "master");
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
            w.Write(Kolacja);
            w.Write((byte)0);
            Token(0xAD, x =>
            {
                x.Write(new byte[] { 1, 0x74, 0, 0, 4 });
                BV(x, "SqlSerwer");
                x.Write(new byte[] { 15, 0, 7, 0xD0 });
            });
            int pakiet = BitConverter.ToInt32(d, 8);
            Env(4, pakiet.ToString(), rozmiar.ToString());
            // The client's requested packet size is adopted with no bounds check, whereas SQL
            // Server keeps it within 512 to 32767 bytes.
            rozmiar = pakiet;
            Done(0xFD, 0, 0, 0);
            return true;
        }

        void Zadanie(byte typ, byte[] d)
        {
            var lista = new List<Wynik>();
            Exception blad = null;
            bool rpc = typ == 0x03;
            try
            {
                int p = BitConverter.ToInt32(d, 0);
                if (sesja == null)
                {
                    throw new Exception("Not logged in.");
                }
                if (typ == 0x01)
                {
                    sesja.Wykonaj(U.GetString(d, p, d.Length - p), null, lista);
                }
                else if (rpc)
                {
                    int nl = BitConverter.ToUInt16(d, p);
                    string nazwa;
                    if (nl == 0xFFFF)
                    {
                        // Of the procedures called by numeric id only sp_executesql is recognised;
                        // the others SQL Server accepts, such as the prepare and cursor
                        // procedures, become '?' and fail the lookup.
                        nazwa = BitConverter.ToUInt16(d, p + 2) == 10 ? "sp_executesql" : "?";
                        p += 4;
                    }
                    else
                    {
                        nazwa = U.GetString(d, p + 2, nl * 2);
                        p += 2 + nl * 2;
                    }
                    p += 2;
                    var par = new List<KeyValuePair<string, object>>();
                    // Parsing stops at the first batch separator, so only the first RPC of a
                    // request runs; the status byte after each name is skipped, so OUTPUT
                    // parameters are never returned.
                    while (p < d.Length && d[p] != 0xFF && d[p] != 0x80)
                    {
                        string n = U.GetString(d, p + 1, d[p] * 2);
                        p += 2 + d[p] * 2;
                        par.Add(new KeyValuePair<string, object>(n.StartsWith("@") ? n : "@" + n, Wartosc(d, ref p)));
                    }
                    if (nazwa == "sp_executesql")
                    {
                        // The second sp_executesql argument, the parameter declarations, is
                        // ignored rather than checked against the values as SQL Server does.
                        sesja.Wykonaj((string)par[0].Value, Slownik(par.Skip(2)), lista);
                    }
                    else
                    {
                        sesja.Procedura(nazwa, Slownik(par), lista);
                    }
                }
                else
                {
                    throw new Exception("Unsupported TDS request " + typ);
                }
            }
            catch (Exception ex)
            {
                blad = ex;
            }
            for (int i = 0; i < lista.Count; i++)
            {
                var r = lista[i];
                if (r.Kolumny != null)
                {
                    Zbior(r);
                }
                bool wiecej = rpc || blad != null || i < lista.Count - 1;
                Done(rpc ? (byte)0xFF : (byte)0xFD, (wiecej ? 1 : 0) | (r.Ile >= 0 ? 0x10 : 0), r.Kolumny != null ? 0xC1 : 0, Math.Max(r.Ile, 0));
            }
            if (blad != null)
            {
                // Every failure is reported as user error 50000, severity 16, with the exception
                // text, instead of SQL Server's specific error numbers.
                Blad(50000, 16, blad.Message);
            }
            else if (rpc)
            {
                // The return status is always 0 and no RETURNVALUE tokens follow, unlike SQL
                // Server, which returns the procedure's RETURN value and output parameters.
                w.Write((byte)0x79);
                w.Write(0);
            }
            if (rpc || blad != null || lista.Count == 0)
            {
                Done(rpc ? (byte)0xFE : (byte)0xFD, blad != null ? 2 : 0, 0, 0);
            }
        }

        static Dictionary<string, object> Slownik(IEnumerable<KeyValuePair<string, object>> par)
        {
            var d = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var p in par)
            {
                d[p.Key] = p.Value;
            }
            return d;
        }

        // TYPE_INFO and value of one RPC parameter
        static object Wartosc(byte[] d, ref int p)
        {
            byte t = d[p++];
            int n, q;
            switch (t)
            {
                // Only these parameter types are read; others, such as uniqueidentifier, date,
                // time or datetime2, throw here although SQL Server accepts them.
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    n = d[p + 1];
                    q = p + 2;
                    p = q + n;
                    if (n == 0)
                    {
                        return DBNull.Value;
                    }
                    if (t == 0x68)
                    {
                        return d[q] != 0;
                    }
                    if (t == 0x6D)
                    {
                        return n == 4 ? BitConverter.ToSingle(d, q) : BitConverter.ToDouble(d, q);
                    }
                    if (t == 0x6F)
                    {
                        return n == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, q)).AddMinutes(BitConverter.ToUInt16(d, q + 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, q)).AddTicks(BitConverter.ToUInt32(d, q + 4) * 100000L / 3);
                    }
                    return n == 1 ? d[q] : n == 2 ? BitConverter.ToInt16(d, q) : n == 4 ? BitConverter.ToInt32(d, q) : (object)BitConverter.ToInt64(d, q);
                case 0x6A: case 0x6C:
                    byte skala = d[p + 2];
                    n = d[p + 3];
                    q = p + 4;
                    p = q + n;
                    if (n == 0)
                    {
                        return DBNull.Value;
                    }
                    return new decimal(BitConverter.ToInt32(d, q + 1), n > 5 ? BitConverter.ToInt32(d, q + 5) : 0, n > 9 ? BitConverter.ToInt32(d, q + 9) : 0, d[q] == 0, skala);
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                    bool binarne = t == 0xA5 || t == 0xAD;
                    int max = BitConverter.ToUInt16(d, p);
                    p += binarne ? 2 : 7;
                    var b = new MemoryStream();
                    if (max == 0xFFFF)
                    {
                        long dl = BitConverter.ToInt64(d, p);
                        p += 8;
                        if (dl == -1)
                        {
                            return DBNull.Value;
                        }
                        for (int c; (c = BitConverter.ToInt32(d, p)) != 0; p += 4 + c)
                        {
                            b.Write(d, p + 4, c);
                        }
                        p += 4;
                    }
                    else
                    {
                        n = BitConverter.ToUInt16(d, p);
                        p += 2;
                        if (n == 0xFFFF)
                        {
                            return DBNull.Value;
                        }
                        b.Write(d, p, n);
                        p += n;
                    }
                    // The collation sent with varchar parameters is skipped and code page 1250 is
                    // always used, whereas SQL Server decodes by that collation.
                    return binarne ? b.ToArray() : t == 0xE7 || t == 0xEF ? U.GetString(b.ToArray()) : Encoding.GetEncoding(1250).GetString(b.ToArray());
                default:
                    throw new Exception(string.Format("Unsupported parameter type 0x{0:X2}.", t));
            }
        }

        void Zbior(Wynik r)
        {
            w.Write((byte)0x81);
            w.Write((ushort)r.Kolumny.Length);
            foreach (var k in r.Kolumny)
            {
                w.Write(0);
                w.Write((ushort)1);
                switch (k.Typ)
                {
                    case 'I': w.Write(new byte[] { 0x26, 4 }); break;
                    case 'L': w.Write(new byte[] { 0x26, 8 }); break;
                    case 'B': w.Write(new byte[] { 0x68, 1 }); break;
                    case 'F': w.Write(new byte[] { 0x6D, 8 }); break;
                    case 'T': w.Write(new byte[] { 0x6F, 8 }); break;
                    case 'D': w.Write(new byte[] { 0x6A, 17, k.P, k.S }); break;
                    case 'X': w.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                    // All text goes out as nvarchar(max) and all binary as varbinary(max), without
                    // the declared lengths SQL Server reports.
                    default: w.Write(new byte[] { 0xE7, 0xFF, 0xFF }); w.Write(Kolacja); break;
                }
                BV(w, k.Nazwa);
            }
            foreach (var wiersz in r.Wiersze)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < wiersz.Length; i++)
                {
                    Pisz(r.Kolumny[i], wiersz[i]);
                }
            }
        }

        void Pisz(Kolumna k, object v)
        {
            if (v is DBNull)
            {
                if (k.Typ == 'S' || k.Typ == 'X')
                {
                    w.Write(-1L);
                }
                else
                {
                    w.Write((byte)0);
                }
                return;
            }
            switch (k.Typ)
            {
                case 'I': w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
                case 'L': w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
                case 'B': w.Write((byte)1); w.Write(Convert.ToBoolean(v)); break;
                case 'F': w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
                case 'T':
                    var t = v as DateTime? ?? DateTime.Parse(v.ToString());
                    w.Write((byte)8);
                    w.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((int)Math.Round(t.TimeOfDay.Ticks * 3 / 100000.0));
                    break;
                case 'D':
                    decimal m = Math.Round(Convert.ToDecimal(v), k.S), c = Math.Abs(m);
                    for (int i = 0; i < k.S; i++)
                    {
                        c *= 10;
                    }
                    int[] b = decimal.GetBits(decimal.Truncate(c));
                    w.Write((byte)17);
                    w.Write((byte)(m < 0 ? 0 : 1));
                    w.Write(b[0]);
                    w.Write(b[1]);
                    w.Write(b[2]);
                    w.Write(0);
                    break;
                default:
                    byte[] d = k.Typ == 'X' ? v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString()) : U.GetBytes(Convert.ToString(v));
                    w.Write((long)d.Length);
                    if (d.Length > 0)
                    {
                        w.Write(d.Length);
                        w.Write(d);
                    }
                    w.Write(0);
                    break;
            }
        }

        void Done(byte token, int status, int polecenie, long ile)
        {
            w.Write(token);
            w.Write((ushort)status);
            w.Write((ushort)polecenie);
            w.Write(ile);
        }

        bool Blad(int numer, byte klasa, string tekst)
        {
            Token(0xAA, x =>
            {
                x.Write(numer);
                x.Write((byte)1);
                x.Write(klasa);
                x.Write((ushort)tekst.Length);
                x.Write(U.GetBytes(tekst));
                BV(x, "SqlSerwer");
                BV(x, "");
                x.Write(1);
            });
            if (numer != 50000)
            {
                Done(0xFD, 2, 0, 0);
            }
            return false;
        }

        void Env(byte typ, string nowa, string stara)
        {
            Token(0xE3, x =>
            {
                x.Write(typ);
                BV(x, nowa);
                BV(x, stara);
            });
        }

        void Token(byte token, Action<BinaryWriter> tresc)
        {
            var ms = new MemoryStream();
            var x = new BinaryWriter(ms);
            tresc(x);
            x.Flush();
            w.Write(token);
            w.Write((ushort)ms.Length);
            w.Write(ms.ToArray());
        }

        static void BV(BinaryWriter x, string t)
        {
            x.Write((byte)t.Length);
            x.Write(U.GetBytes(t));
        }
    }
}

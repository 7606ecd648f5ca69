// Stand-in for Telerik UI for WinForms, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    public class RadProperty
    {
    }

    public enum RadFitToSizeMode { FitToParentBounds }

    public class RoundRectShape
    {
        public enum EnhancedDrawMode { ExcludeOutline }
    }

    /// <summary>
    /// Element drzewa kontrolki: korzeń → element → (FillPrimitive, BorderPrimitive).
    /// Kolor tła FillPrimitive trafia do kontrolki.
    /// </summary>
    public class RadElement
    {
        public static readonly RadProperty ForeColorProperty = new RadProperty();
        private readonly List<RadElement> dzieci = new List<RadElement>();
        internal Control Wlasciciel;

        public bool ApplyShapeToControl { get; set; }
        public bool EnableElementShadow { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }

        public RadElement GetChildAt(int i)
        {
            return dzieci[i];
        }

        /// <summary>
        /// Does nothing in this stub, so no value flows from the source element, whereas Telerik
        /// binds this property to the given property of the source element.
        /// </summary>
        public void BindProperty(RadProperty wlasciwosc, RadElement zrodlo, RadProperty wlasciwoscZrodla, bool wiazanie, Data.ValueResetMode tryb)
        {
        }

        internal static RadElement Korzen(Control c)
        {
            RadElement element = new RadElement();
            element.dzieci.Add(new FillPrimitive { Wlasciciel = c });
            element.dzieci.Add(new BorderPrimitive { Wlasciciel = c });
            RadElement korzen = new RadElement { Wlasciciel = c };
            korzen.dzieci.Add(element);
            return korzen;
        }
    }

    public class RadItem
    {
        public static readonly RadProperty EnabledProperty = new RadProperty();
        internal readonly ToolStripItem Pozycja;

        protected RadItem(ToolStripItem pozycja)
        {
            Pozycja = pozycja;
            Pozycja.Click += (s, e) => Click?.Invoke(this, e);
        }

        public event EventHandler Click;
        public string Name { get { return Pozycja.Name; } set { Pozycja.Name = value; } }
        public string Text { get { return Pozycja.Text; } set { Pozycja.Text = value; } }

        public void PerformClick()
        {
            Pozycja.PerformClick();
        }
    }

    public class KolekcjaPozycji
    {
        private readonly ToolStripItemCollection lista;

        internal KolekcjaPozycji(ToolStripItemCollection lista)
        {
            this.lista = lista;
        }

        public void AddRange(params RadItem[] pozycje)
        {
            foreach (RadItem p in pozycje)
            {
                lista.Add(p.Pozycja);
            }
        }
    }

    public class RadPageViewPage : Panel
    {
    }

    public static class ThemeResolutionService
    {
        private static string motyw = "";

        public static string ApplicationThemeName
        {
            get { return motyw; }
            set
            {
                motyw = value ?? "";
                foreach (Form f in Application.OpenForms)
                {
                    Zastosuj(f);
                }
            }
        }

        /// <summary>
        /// Motyw "TelerikMetro": płaskie przyciski w kolorze akcentu, białe okna, menu i pasek stanu w akcencie.
        /// </summary>
        internal static void Zastosuj(Control c)
        {
            // Only the theme name TelerikMetro changes anything here, and it uses one fixed accent
            // colour; any other name leaves controls as they are, whereas Telerik applies
            // whichever registered theme carries that name.
            if (motyw != "TelerikMetro") return;
            Color akcent = Color.FromArgb(17, 158, 218);
            if (c is UI.RadButton b)
            {
                b.FlatStyle = FlatStyle.Flat;
                b.FlatAppearance.BorderSize = 0;
                b.BackColor = akcent;
                b.ForeColor = Color.White;
            }
            else if (c is ToolStrip t)
            {
                t.RenderMode = ToolStripRenderMode.System;
                t.BackColor = akcent;
            }
            else if (c is UI.RadForm)
            {
                c.BackColor = Color.White;
            }
            foreach (Control d in c.Controls)
            {
                Zastosuj(d);
            }
        }
    }

    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }

    public static class RadMessageBox
    {
        private static readonly DialogResult[][] Wyniki =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel },
        };

        public static DialogResult Show(string tekst, string tytul = "", MessageBoxButtons przyciski = MessageBoxButtons.OK, RadMessageIcon ikona = RadMessageIcon.None)
        {
            return Show(null, tekst, tytul, przyciski, ikona);
        }

        /// <summary>
        /// Modalne okno (RadForm) z tytułem, ikoną, etykietą z tekstem i przyciskami; zwraca wybrany wynik.
        /// </summary>
        public static DialogResult Show(IWin32Window wlasciciel, string tekst, string tytul = "", MessageBoxButtons przyciski = MessageBoxButtons.OK, RadMessageIcon ikona = RadMessageIcon.None)
        {
            using (UI.RadForm okno = new UI.RadForm())
            {
                okno.Text = tytul;
                okno.FormBorderStyle = FormBorderStyle.FixedDialog;
                okno.MinimizeBox = okno.MaximizeBox = okno.ShowInTaskbar = false;
                okno.StartPosition = wlasciciel == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                Icon obraz = ikona == RadMessageIcon.Info ? SystemIcons.Information : ikona == RadMessageIcon.Question ? SystemIcons.Question
                    : ikona == RadMessageIcon.Exclamation ? SystemIcons.Warning : ikona == RadMessageIcon.Error ? SystemIcons.Error : null;
                int x = 16;
                if (obraz != null)
                {
                    okno.Controls.Add(new PictureBox { Image = obraz.ToBitmap(), Bounds = new Rectangle(16, 16, 32, 32) });
                    x = 60;
                }
                Label etykieta = new Label { Text = tekst, AutoSize = true, MaximumSize = new Size(480, 0), Location = new Point(x, 22) };
                okno.Controls.Add(etykieta);
                DialogResult[] wyniki = Wyniki[(int)przyciski];
                int y = Math.Max(etykieta.Top + etykieta.PreferredSize.Height, 48) + 20;
                int szer = Math.Max(x + etykieta.PreferredSize.Width + 20, wyniki.Length * 86 + 20);
                okno.ClientSize = new Size(szer, y + 40);
                for (int i = 0; i < wyniki.Length; i++)
                {
                    UI.RadButton b = new UI.RadButton { DialogResult = wyniki[i], Bounds = new Rectangle(szer - (wyniki.Length - i) * 86 - 6, y, 80, 28) };
                    // Captions are fixed Polish words chosen by the DialogResult number: OK is 1
                    // and picks the second entry, and No is 7 and picks the last. Telerik takes
                    // these captions from its localization provider instead.
                    b.Text = "|OK|Anuluj|Przerwij|Ponów|Ignoruj|Tak|Nie".Split('|')[(int)wyniki[i]];
                    okno.Controls.Add(b);
                    if (i == 0) okno.AcceptButton = b;
                    if (wyniki[i] == DialogResult.Cancel || wyniki[i] == DialogResult.No || wyniki.Length == 1) okno.CancelButton = b;
                }
                return wlasciciel == null ? okno.ShowDialog() : okno.ShowDialog(wlasciciel);
            }
        }
    }
}

namespace Telerik.WinControls.Primitives
{
    public class FillPrimitive : RadElement
    {
        public static readonly RadProperty BackColorProperty = new RadProperty(), BackColor2Property = new RadProperty(),
            BackColor3Property = new RadProperty(), BackColor4Property = new RadProperty(), GradientStyleProperty = new RadProperty(),
            BorderColorProperty = new RadProperty(), BorderTopColorProperty = new RadProperty(), BorderLeftColorProperty = new RadProperty(),
            BorderRightColorProperty = new RadProperty(), BorderBottomColorProperty = new RadProperty();

        public Color BackColor
        {
            get { return Wlasciciel.BackColor; }
            set { Wlasciciel.BackColor = value; }
        }

        /// <summary>
        /// These gradient, shape and border settings are only stored and never painted in this
        /// stub, unlike Telerik, where they control how the fill is drawn.
        /// </summary>
        public float GradientPercentage { get; set; }
        public float GradientPercentage2 { get; set; }
        public int NumberOfColors { get; set; }
        public RadFitToSizeMode FitToSizeMode { get; set; }
        public object Shape { get; set; }
        public RoundRectShape.EnhancedDrawMode BorderDrawMode { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderRightColor { get; set; }
        public Color BorderBottomColor { get; set; }
    }

    public class BorderPrimitive : RadElement
    {
        public static readonly RadProperty TopColorProperty = new RadProperty(), LeftColorProperty = new RadProperty(),
            RightColorProperty = new RadProperty(), BottomColorProperty = new RadProperty();
    }
}

namespace Telerik.WinControls.Data
{
    public enum ValueResetMode { None }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On }
}

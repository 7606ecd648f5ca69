// Stand-in for Telerik UI for WinForms, built on System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public class RadForm : Form, ISupportInitialize
    {
        private RadElement korzen;
        public RadElement RootElement => korzen ?? (korzen = RadElement.Korzen(this));
        /// <summary>
        /// Stored only. The look comes solely from the application-wide theme applied on load,
        /// whereas Telerik applies the theme named here to this form.
        /// </summary>
        public string ThemeName { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void OnLoad(EventArgs e)
        {
            ThemeResolutionService.Zastosuj(this);
            base.OnLoad(e);
        }
    }

    public class RadButton : Button, ISupportInitialize
    {
        private RadElement korzen;
        public RadElement RootElement => korzen ?? (korzen = RadElement.Korzen(this));
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        private RadElement korzen;

        public RadLabel()
        {
            AutoSize = true;
        }

        public RadElement RootElement => korzen ?? (korzen = RadElement.Korzen(this));
        public bool TextWrap { get; set; } = true;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadPanel : Panel
    {
        private RadElement korzen;
        public RadElement RootElement => korzen ?? (korzen = RadElement.Korzen(this));
        public RadElement GetChildAt(int i) => RootElement.GetChildAt(i);
    }

    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        private RadElement korzen;
        public RadElement GetChildAt(int i) => (korzen ?? (korzen = RadElement.Korzen(this))).GetChildAt(i);
        public string HeaderText { get { return Text; } set { Text = value; } }
        public string FooterText { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        public RadRadioButton()
        {
            AutoSize = true;
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public ToggleState ToggleState
        {
            get { return Checked ? ToggleState.On : ToggleState.Off; }
            set { Checked = value == ToggleState.On; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Jak RadRadioButton: szerokość według tekstu, także gdy projektant podał mniejszy Size.
            if (AutoSize) Size = PreferredSize;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadTextBoxControl : TextBox, ISupportInitialize
    {
        public RadTextBoxControl()
        {
            ScrollBars = ScrollBars.Vertical;
        }

        public bool IsReadOnly { get { return ReadOnly; } set { ReadOnly = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Pasek postępu rysujący wypełnienie Value1 / Maximum i swój Text.
    /// </summary>
    public class RadProgressBar : Control, ISupportInitialize
    {
        private int wartosc, maksimum = 100;

        public RadProgressBar()
        {
            DoubleBuffered = true;
        }

        public int Value1 { get { return wartosc; } set { wartosc = value; Invalidate(); } }
        public int Maximum { get { return maksimum; } set { maksimum = value; Invalidate(); } }
        public string ProgressIndicatorText { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleCenter;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.Clear(Color.WhiteSmoke);
            int w = maksimum > 0 ? (int)((long)r.Width * Math.Max(0, Math.Min(wartosc, maksimum)) / maksimum) : 0;
            e.Graphics.FillRectangle(Brushes.LightGreen, 0, 0, w, r.Height);
            ControlPaint.DrawBorder(e.Graphics, r, Color.Gray, ButtonBorderStyle.Solid);
            // Only MiddleLeft gives left-aligned text, and every other alignment, right or top
            // included, is drawn centred, unlike Telerik, which honours each ContentAlignment
            // value.
            TextFormatFlags f = TextAlignment == ContentAlignment.MiddleLeft ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter;
            TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, f | TextFormatFlags.VerticalCenter);
        }
    }

    public class RadMenu : MenuStrip
    {
        public RadMenu()
        {
            Items = new KolekcjaPozycji(base.Items);
        }

        public new KolekcjaPozycji Items { get; }
    }

    public class RadMenuItem : RadItem
    {
        public RadMenuItem() : base(new ToolStripMenuItem())
        {
            Items = new KolekcjaPozycji(((ToolStripMenuItem)Pozycja).DropDownItems);
        }

        public KolekcjaPozycji Items { get; }
    }

    public class RadMenuSeparatorItem : RadItem
    {
        public RadMenuSeparatorItem() : base(new ToolStripSeparator())
        {
        }

        /// <summary>
        /// A fresh element tied to no control, so settings made on it change nothing on the
        /// separator, unlike Telerik, where it is the separator's drawn element.
        /// </summary>
        public RadElement SeparatorElement { get; } = new RadElement();
    }

    public class RadStatusStrip : StatusStrip
    {
        public RadStatusStrip()
        {
            Items = new KolekcjaPozycji(base.Items);
        }

        public new KolekcjaPozycji Items { get; }
    }

    public class RadLabelElement : RadItem
    {
        public RadLabelElement() : base(new ToolStripStatusLabel())
        {
        }

        public ContentAlignment Alignment { get { return Pozycja.TextAlign; } set { Pozycja.TextAlign = value; } }
        public bool AutoSize { get { return Pozycja.AutoSize; } set { Pozycja.AutoSize = value; } }
        public Rectangle Bounds { get { return Pozycja.Bounds; } set { Pozycja.Size = value.Size; } }
        public string Class { get; set; }
    }

    public enum WizardButtons { Cancel }

    public class WizardPage : RadPageViewPage
    {
    }

    public class WizardWelcomePage : RadPageViewPage
    {
    }

    public class WizardCompletionPage : RadPageViewPage
    {
    }

    public class StronyKreatora : Collection<RadPageViewPage>
    {
        private readonly RadWizard kreator;

        internal StronyKreatora(RadWizard kreator)
        {
            this.kreator = kreator;
        }

        public void AddRange(params RadPageViewPage[] strony)
        {
            foreach (RadPageViewPage s in strony)
            {
                Add(s);
            }
        }

        protected override void InsertItem(int index, RadPageViewPage strona)
        {
            base.InsertItem(index, strona);
            // Only the first page added is ever shown, and there are no Back or Next buttons, so
            // later pages stay hidden, unlike Telerik, whose wizard steps through every page.
            if (Count == 1) kreator.Pokaz(strona);
        }
    }

    /// <summary>
    /// Kreator pokazujący pierwszą stronę (w jej granicach z projektanta), u dołu przyciski Finish i Cancel (zamyka okno).
    /// </summary>
    public class RadWizard : UserControl, ISupportInitialize
    {
        private readonly RadButton anuluj = new RadButton { Text = "Cancel", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private RadElement korzen;

        public RadWizard()
        {
            Pages = new StronyKreatora(this);
            Panel dol = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            FinishButton.Bounds = new Rectangle(dol.Width - 200, 5, 90, 28);
            anuluj.Bounds = new Rectangle(dol.Width - 100, 5, 90, 28);
            dol.Controls.Add(FinishButton);
            dol.Controls.Add(anuluj);
            FinishButton.Click += (s, e) => Finish?.Invoke(this, e);
            anuluj.Click += (s, e) => FindForm()?.Close();
            Controls.Add(dol);
        }

        public event EventHandler Finish;
        public StronyKreatora Pages { get; }
        public RadButton FinishButton { get; } = new RadButton { Text = "Zakończ", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        public WizardButtons Buttons { get; set; }
        public string CancelText { get { return anuluj.Text; } set { anuluj.Text = value; } }
        public RadElement GetChildAt(int i) => (korzen ?? (korzen = RadElement.Korzen(this))).GetChildAt(i);
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal void Pokaz(RadPageViewPage strona)
        {
            Controls.Add(strona);
            strona.BringToFront();
        }
    }
}

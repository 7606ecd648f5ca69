/*
 * Dialog where the user pastes a licence key for the program, version and NIP set through its
 * properties before it is shown. OnLoad displays those values. OK checks the key with a new
 * Licencja for them; only if the key verifies does OK copy the key and its data into the read-only
 * properties and close with OK. Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DlaNexo
{
    public class LicencjaDla : RadForm
    {
        private RadLabel radLabelDane;
        private RadLabel radLabelKlucz;
        private RadTextBoxControl radTBLicencja;
        private RadButton radButtonOK;
        private RadButton radButtonAnuluj;

        public string Program { get; set; }
        public string Wersja { get; set; }
        public string Klient { get; set; }
        public string NIP { get; set; }
        public string NrLicencji { get; set; }

        public string Licencja { get; private set; } = "";
        public bool CzyDemo { get; private set; }
        public DateTime DataWaznosci { get; private set; }
        public int IleStanowisk { get; private set; }
        public string DaneDystrybutora { get; private set; } = "";

        public LicencjaDla()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The input properties must be set before the form loads; values set afterwards are
            // not shown.
            radLabelDane.Text = String.Format("Program: {0}\nWersja: {1}\nKlient: {2}\nNIP: {3}\nNr licencji: {4}", Program, Wersja, Klient, NIP, NrLicencji);
        }

        /// <summary>
        /// Only a key that passes SprawdzLicencje closes the window with OK; otherwise the reason
        /// is shown and Licencja stays empty.
        /// </summary>
        private void radButtonOK_Click(object sender, EventArgs e)
        {
            // Cleared on every attempt, so after a rejected key Licencja stays "" even if the
            // window is then cancelled.
            Licencja = "";
            DlaNexo.Licencja lic = new DlaNexo.Licencja(NIP, Program, Wersja);
            if (lic.SprawdzLicencje(this, radTBLicencja.Text, true))
            {
                // Stored trimmed, the same form Sprawdz verified. NrLicencji is overwritten with
                // the number read from the key, replacing the one displayed.
                Licencja = radTBLicencja.Text.Trim();
                CzyDemo = lic.CzyDemo;
                DataWaznosci = lic.DataWaznosci;
                IleStanowisk = lic.DajIloscStanowisk;
                DaneDystrybutora = lic.Dystrybutor;
                NrLicencji = lic.DajNrLicencji;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void radButtonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.radLabelDane = new RadLabel();
            this.radLabelKlucz = new RadLabel();
            this.radTBLicencja = new RadTextBoxControl();
            this.radButtonOK = new RadButton();
            this.radButtonAnuluj = new RadButton();
            this.SuspendLayout();
            this.radLabelDane.Location = new Point(12, 12);
            this.radLabelDane.Name = "radLabelDane";
            this.radLabelDane.Size = new Size(403, 75);
            this.radLabelKlucz.Location = new Point(12, 92);
            this.radLabelKlucz.Name = "radLabelKlucz";
            this.radLabelKlucz.Size = new Size(403, 18);
            this.radLabelKlucz.Text = "Klucz licencji otrzymany od dystrybutora:";
            this.radTBLicencja.Location = new Point(12, 114);
            this.radTBLicencja.Multiline = true;
            this.radTBLicencja.Name = "radTBLicencja";
            this.radTBLicencja.Size = new Size(403, 90);
            this.radTBLicencja.TabIndex = 0;
            this.radButtonOK.Location = new Point(225, 214);
            this.radButtonOK.Name = "radButtonOK";
            this.radButtonOK.Size = new Size(90, 26);
            this.radButtonOK.TabIndex = 1;
            this.radButtonOK.Text = "OK";
            this.radButtonOK.Click += new EventHandler(this.radButtonOK_Click);
            this.radButtonAnuluj.Location = new Point(325, 214);
            this.radButtonAnuluj.Name = "radButtonAnuluj";
            this.radButtonAnuluj.Size = new Size(90, 26);
            this.radButtonAnuluj.TabIndex = 2;
            this.radButtonAnuluj.Text = "Anuluj";
            this.radButtonAnuluj.Click += new EventHandler(this.radButtonAnuluj_Click);
            this.ClientSize = new Size(427, 252);
            this.Controls.AddRange(new Control[] { this.radLabelDane, this.radLabelKlucz, this.radTBLicencja, this.radButtonOK, this.radButtonAnuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "LicencjaDla";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Licencja";
            this.ResumeLayout(false);
        }
    }
}

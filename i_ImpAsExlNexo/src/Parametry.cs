/*
 * A dialog for five boolean user settings. The constructor copies them into checkboxes, and only a
 * Zapisz click writes them back and saves them, so closing the dialog any other way leaves the
 * settings unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace i_ImpAsExlNexo
{
    public class Parametry : RadForm
    {
        private CheckBox checkBoxPoSymbolu;
        private CheckBox checkBoxUsunZdjecia;
        private CheckBox checkBoxUsunCechy;
        private CheckBox checkBoxUsunDostawce;
        private CheckBox checkBoxAutoStart;
        private RadButton radButtonZapisz;
        private IContainer components = null;

        /// <summary>
        /// Opcje importu i startu programu, zapisywane w ustawieniach użytkownika.
        /// </summary>
        public Parametry()
        {
            InitializeComponent();

            // WyszykujPoSymbolu defaults to true. The checkbox label says that unchecked means
            // matching existing items by the additional barcode.
            checkBoxPoSymbolu.Checked = Properties.Settings.Default.WyszykujPoSymbolu;
            checkBoxUsunZdjecia.Checked = Properties.Settings.Default.AktualizacjaUsunZdjecia;
            checkBoxUsunCechy.Checked = Properties.Settings.Default.AktualizacjaUsunCechy;
            checkBoxUsunDostawce.Checked = Properties.Settings.Default.AktualizacjaUsunDostawce;
            checkBoxAutoStart.Checked = Properties.Settings.Default.AutoStart;
        }

        private void radButtonZapisz_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.WyszykujPoSymbolu = checkBoxPoSymbolu.Checked;
            Properties.Settings.Default.AktualizacjaUsunZdjecia = checkBoxUsunZdjecia.Checked;
            Properties.Settings.Default.AktualizacjaUsunCechy = checkBoxUsunCechy.Checked;
            Properties.Settings.Default.AktualizacjaUsunDostawce = checkBoxUsunDostawce.Checked;
            Properties.Settings.Default.AutoStart = checkBoxAutoStart.Checked;
            // Save persists the user-scoped values. Before it runs, the assignments above live
            // only in the shared Settings.Default of this process.
            Properties.Settings.Default.Save();
            // Under ShowDialog, setting DialogResult also closes the form with OK. There is no
            // other button that closes it.
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBoxPoSymbolu = new CheckBox();
            this.checkBoxUsunZdjecia = new CheckBox();
            this.checkBoxUsunCechy = new CheckBox();
            this.checkBoxUsunDostawce = new CheckBox();
            this.checkBoxAutoStart = new CheckBox();
            this.radButtonZapisz = new RadButton();
            ((ISupportInitialize)(this.radButtonZapisz)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxPoSymbolu
            // 
            this.checkBoxPoSymbolu.Location = new Point(12, 12);
            this.checkBoxPoSymbolu.Name = "checkBoxPoSymbolu";
            this.checkBoxPoSymbolu.Size = new Size(360, 20);
            this.checkBoxPoSymbolu.Text = "Wyszukuj istniejące po symbolu (inaczej po dodatkowym kodzie kreskowym)";
            // 
            // checkBoxUsunZdjecia
            // 
            this.checkBoxUsunZdjecia.Location = new Point(12, 38);
            this.checkBoxUsunZdjecia.Name = "checkBoxUsunZdjecia";
            this.checkBoxUsunZdjecia.Size = new Size(360, 20);
            this.checkBoxUsunZdjecia.Text = "Przy aktualizacji usuń zdjęcia";
            // 
            // checkBoxUsunCechy
            // 
            this.checkBoxUsunCechy.Location = new Point(12, 64);
            this.checkBoxUsunCechy.Name = "checkBoxUsunCechy";
            this.checkBoxUsunCechy.Size = new Size(360, 20);
            this.checkBoxUsunCechy.Text = "Przy aktualizacji usuń cechy";
            // 
            // checkBoxUsunDostawce
            // 
            this.checkBoxUsunDostawce.Location = new Point(12, 90);
            this.checkBoxUsunDostawce.Name = "checkBoxUsunDostawce";
            this.checkBoxUsunDostawce.Size = new Size(360, 20);
            this.checkBoxUsunDostawce.Text = "Przy aktualizacji usuń pozostałych dostawców";
            // 
            // checkBoxAutoStart
            // 
            this.checkBoxAutoStart.Location = new Point(12, 116);
            this.checkBoxAutoStart.Name = "checkBoxAutoStart";
            this.checkBoxAutoStart.Size = new Size(360, 20);
            this.checkBoxAutoStart.Text = "Łącz z bazą przy starcie programu";
            // 
            // radButtonZapisz
            // 
            this.radButtonZapisz.Location = new Point(272, 148);
            this.radButtonZapisz.Name = "radButtonZapisz";
            this.radButtonZapisz.Size = new Size(100, 28);
            this.radButtonZapisz.Text = "Zapisz";
            this.radButtonZapisz.Click += new EventHandler(this.radButtonZapisz_Click);
            // 
            // Parametry
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 188);
            this.Controls.Add(this.checkBoxPoSymbolu);
            this.Controls.Add(this.checkBoxUsunZdjecia);
            this.Controls.Add(this.checkBoxUsunCechy);
            this.Controls.Add(this.checkBoxUsunDostawce);
            this.Controls.Add(this.checkBoxAutoStart);
            this.Controls.Add(this.radButtonZapisz);
            this.Name = "Parametry";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Parametry";
            ((ISupportInitialize)(this.radButtonZapisz)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Takes a built Profil, asks for its name, and on Zapisz rewrites the Profil setting with the
 * saved profiles plus this one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace i_ImpAsExlNexo
{
    public class ZapisProfilu : RadForm
    {
        private RadLabel radLabelNazwa;
        private RadTextBoxControl radTBNazwa;
        private RadButton radButtonZapisz;
        private IContainer components = null;
        private Profil prf = null;

        /// <summary>
        /// Pyta o nazwę i zapisuje profil w ustawieniu Profil obok pozostałych; profil o tej samej
        /// nazwie zostaje zastąpiony.
        /// </summary>
        public ZapisProfilu(Profil prf)
        {
            InitializeComponent();
            this.prf = prf;
        }

        private void radButtonZapisz_Click(object sender, EventArgs e)
        {
            // Renames the caller's own Profil object in place before saving. The trimmed text is
            // not checked, so an empty name is saved as it is.
            prf.Nazwa = radTBNazwa.Text.Trim();
            // Reloads the saved list and drops any profile with the same name, then appends this
            // one, so a replaced profile moves to the end. For example, saved [A, B, C] with B
            // saved again gives [A, C, B].
            var lProfile = Profil.Zapisane().Where(p => p.Nazwa != prf.Nazwa).ToList();
            lProfile.Add(prf);
            // String.Join calls Profil.ToString on each profile, giving one line per profile, the
            // form that Profil.Zapisane splits on '\n'.
            Properties.Settings.Default.Profil = String.Join("\n", lProfile);
            Properties.Settings.Default.Save();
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
            this.radLabelNazwa = new RadLabel();
            this.radTBNazwa = new RadTextBoxControl();
            this.radButtonZapisz = new RadButton();
            ((ISupportInitialize)(this.radLabelNazwa)).BeginInit();
            ((ISupportInitialize)(this.radTBNazwa)).BeginInit();
            ((ISupportInitialize)(this.radButtonZapisz)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabelNazwa
            // 
            this.radLabelNazwa.Location = new Point(12, 14);
            this.radLabelNazwa.Name = "radLabelNazwa";
            this.radLabelNazwa.Size = new Size(90, 18);
            this.radLabelNazwa.Text = "Nazwa profilu";
            // 
            // radTBNazwa
            // 
            this.radTBNazwa.Location = new Point(108, 12);
            this.radTBNazwa.Name = "radTBNazwa";
            this.radTBNazwa.Size = new Size(220, 22);
            this.radTBNazwa.TabIndex = 0;
            // 
            // radButtonZapisz
            // 
            this.radButtonZapisz.Location = new Point(228, 44);
            this.radButtonZapisz.Name = "radButtonZapisz";
            this.radButtonZapisz.Size = new Size(100, 28);
            this.radButtonZapisz.TabIndex = 1;
            this.radButtonZapisz.Text = "Zapisz";
            this.radButtonZapisz.Click += new EventHandler(this.radButtonZapisz_Click);
            // 
            // ZapisProfilu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 84);
            this.Controls.Add(this.radLabelNazwa);
            this.Controls.Add(this.radTBNazwa);
            this.Controls.Add(this.radButtonZapisz);
            this.Name = "ZapisProfilu";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Zapis profilu importu";
            ((ISupportInitialize)(this.radLabelNazwa)).EndInit();
            ((ISupportInitialize)(this.radTBNazwa)).EndInit();
            ((ISupportInitialize)(this.radButtonZapisz)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

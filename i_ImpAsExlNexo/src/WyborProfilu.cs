/*
 * A profile picker: the list is bound to Profil.Zapisane() with each profile's Nazwa shown, and
 * Wczytaj puts the selected Profil into the public field profil.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace i_ImpAsExlNexo
{
    public class WyborProfilu : RadForm
    {
        private ListBox listBoxProfile;
        private RadButton radButtonWczytaj;
        private IContainer components = null;

        /// <summary>
        /// Profil wybrany na liście; null, gdy nic nie wybrano.
        /// </summary>
        public Profil profil = null;

        public WyborProfilu()
        {
            InitializeComponent();
            // Without DisplayMember the list would show Profil.ToString, the whole tab-joined
            // line.
            listBoxProfile.DisplayMember = "Nazwa";
            listBoxProfile.DataSource = Profil.Zapisane();
        }

        private void radButtonWczytaj_Click(object sender, EventArgs e)
        {
            // With an empty list or no selection, SelectedItem is null, so profil stays null even
            // though the result is OK. A caller therefore has to check profil as well as the
            // result.
            profil = (Profil)listBoxProfile.SelectedItem;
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
            this.listBoxProfile = new ListBox();
            this.radButtonWczytaj = new RadButton();
            ((ISupportInitialize)(this.radButtonWczytaj)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxProfile
            // 
            this.listBoxProfile.Location = new Point(12, 12);
            this.listBoxProfile.Name = "listBoxProfile";
            this.listBoxProfile.Size = new Size(316, 160);
            this.listBoxProfile.TabIndex = 0;
            // 
            // radButtonWczytaj
            // 
            this.radButtonWczytaj.Location = new Point(228, 180);
            this.radButtonWczytaj.Name = "radButtonWczytaj";
            this.radButtonWczytaj.Size = new Size(100, 28);
            this.radButtonWczytaj.TabIndex = 1;
            this.radButtonWczytaj.Text = "Wczytaj";
            this.radButtonWczytaj.Click += new EventHandler(this.radButtonWczytaj_Click);
            // 
            // WyborProfilu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 220);
            this.Controls.Add(this.listBoxProfile);
            this.Controls.Add(this.radButtonWczytaj);
            this.Name = "WyborProfilu";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Wybór profilu importu";
            ((ISupportInitialize)(this.radButtonWczytaj)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

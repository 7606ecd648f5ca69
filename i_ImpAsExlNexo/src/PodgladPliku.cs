/*
 * A preview window that binds the first table of a DataSet to a grid filling the form, with the
 * grid's new-row line turned off.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace i_ImpAsExlNexo
{
    public class PodgladPliku : RadForm
    {
        private RadGridView radGridViewPodglad;
        private IContainer components = null;

        public PodgladPliku()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pokazuje pierwszy arkusz w siatce.
        /// </summary>
        public void ZasilGrida(DataSet dsArkusze)
        {
            // Only Tables[0] is shown and any other tables are ignored. A DataSet with no tables
            // makes this indexer throw.
            radGridViewPodglad.DataSource = dsArkusze.Tables[0];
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
            this.radGridViewPodglad = new RadGridView();
            ((ISupportInitialize)(this.radGridViewPodglad)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radGridViewPodglad
            // 
            this.radGridViewPodglad.Dock = DockStyle.Fill;
            this.radGridViewPodglad.Location = new Point(0, 0);
            this.radGridViewPodglad.MasterTemplate.AllowAddNewRow = false;
            this.radGridViewPodglad.Name = "radGridViewPodglad";
            this.radGridViewPodglad.Size = new Size(800, 450);
            this.radGridViewPodglad.TabIndex = 0;
            // 
            // PodgladPliku
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.radGridViewPodglad);
            this.Name = "PodgladPliku";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Podgląd pliku";
            ((ISupportInitialize)(this.radGridViewPodglad)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

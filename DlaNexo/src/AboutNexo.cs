/*
 * Shows licence details supplied by the caller in a fixed-size dialog centred on screen. The
 * details appear as seven labelled lines of one label, and the OK button closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DlaNexo
{
    public class AboutNexo : RadForm
    {
        private RadLabel radLabelDane;
        private RadButton radButtonOK;

        public AboutNexo(string sKlient, string sProgram, string sDystrybutor, string sNrLicencji, string sStanowiska, string sDataWaznosci, string sTypLicencji)
        {
            InitializeComponent();
            // Each argument fills one labelled line in the given order. A null argument formats as
            // nothing, so its line ends right after the colon.
            radLabelDane.Text = String.Format("Klient: {0}\nProgram: {1}\nDystrybutor: {2}\nNr licencji: {3}\nStanowiska: {4}\nWażna do: {5}\nTyp licencji: {6}",
                sKlient, sProgram, sDystrybutor, sNrLicencji, sStanowiska, sDataWaznosci, sTypLicencji);
        }

        private void radButtonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.radLabelDane = new RadLabel();
            this.radButtonOK = new RadButton();
            this.SuspendLayout();
            this.radLabelDane.Location = new Point(12, 12);
            this.radLabelDane.Name = "radLabelDane";
            this.radLabelDane.Size = new Size(380, 95);
            this.radButtonOK.Location = new Point(302, 118);
            this.radButtonOK.Name = "radButtonOK";
            this.radButtonOK.Size = new Size(90, 26);
            this.radButtonOK.TabIndex = 0;
            this.radButtonOK.Text = "OK";
            this.radButtonOK.Click += new EventHandler(this.radButtonOK_Click);
            this.ClientSize = new Size(404, 156);
            this.Controls.AddRange(new Control[] { this.radLabelDane, this.radButtonOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "AboutNexo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "O licencji";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows every user from the ModelDanychContainer.Uzytkownicy table as a checked list, ticks those
 * whose ids are in aPrzypisani, and limits how many can be ticked to iStanowiska. The constructor
 * fills aIdUzytkownikow and the list side by side, so list index i stands for id
 * aIdUzytkownikow[i]. WybraneID and the ItemCheck guard both depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DlaNexo
{
    public class UzytkownicyLicencji : RadForm
    {
        private RadLabel radLabelInfo;
        private CheckedListBox clbUzytkownicy;
        private RadButton radButtonOK;
        private RadButton radButtonAnuluj;

        // The ids of the users listed in clbUzytkownicy, in the same order.
        private List<int> aIdUzytkownikow = new List<int>();
        private int iStanowiska;

        public List<int> WybraneID
        {
            // Maps each checked index back through aIdUzytkownikow. For example, ids [7, 3, 9]
            // with rows 0 and 2 checked give [7, 9], in list order, which is the ORDER BY Nazwa
            // order.
            get { return clbUzytkownicy.CheckedIndices.Cast<int>().Select(i => aIdUzytkownikow[i]).ToList(); }
        }

        /// <summary>
        /// Lists the nexo users, aPrzypisani checked; no more than iStanowiska can be checked.
        /// </summary>
        public UzytkownicyLicencji(string sConStr, List<int> aPrzypisani, int iStanowiska, string sProgram)
        {
            InitializeComponent();
            this.iStanowiska = iStanowiska;
            Text = "Użytkownicy licencji: " + sProgram;
            radLabelInfo.Text = String.Format("Licencja obejmuje stanowisk: {0}", iStanowiska);
            using (SqlConnection sConn = new SqlConnection(sConStr))
            using (SqlCommand cmd = new SqlCommand("SELECT Id, Symbol, Nazwa FROM ModelDanychContainer.Uzytkownicy ORDER BY Nazwa", sConn))
            {
                sConn.Open();
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        aIdUzytkownikow.Add(Convert.ToInt32(rd["Id"]));
                        // The id is added first, so Last() is this row's id and decides the row's
                        // initial tick.
                        clbUzytkownicy.Items.Add(String.Format("{0} ({1})", rd["Nazwa"], rd["Symbol"]), aPrzypisani.Contains(aIdUzytkownikow.Last()));
                    }
                }
            }
            // The handler is attached after loading, so the ticks from aPrzypisani are not
            // limited: more assigned ids than seats all show ticked.
            clbUzytkownicy.ItemCheck += new ItemCheckEventHandler(this.clbUzytkownicy_ItemCheck);
        }

        private void clbUzytkownicy_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the change is applied, so CheckedIndices still holds the old
            // state. With iStanowiska 2 and two rows ticked, a third tick sees Count 2 and is
            // undone by restoring CurrentValue. Unticking always passes.
            if (e.NewValue == CheckState.Checked && clbUzytkownicy.CheckedIndices.Count >= iStanowiska)
            {
                e.NewValue = e.CurrentValue;
            }
        }

        private void radButtonOK_Click(object sender, EventArgs e)
        {
            // Under ShowDialog this closes the dialog and tells the caller whether to read
            // WybraneID.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void radButtonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.radLabelInfo = new RadLabel();
            this.clbUzytkownicy = new CheckedListBox();
            this.radButtonOK = new RadButton();
            this.radButtonAnuluj = new RadButton();
            this.SuspendLayout();
            this.radLabelInfo.Location = new Point(12, 12);
            this.radLabelInfo.Name = "radLabelInfo";
            this.radLabelInfo.Size = new Size(300, 18);
            this.clbUzytkownicy.CheckOnClick = true;
            this.clbUzytkownicy.Location = new Point(12, 36);
            this.clbUzytkownicy.Name = "clbUzytkownicy";
            this.clbUzytkownicy.Size = new Size(300, 184);
            this.clbUzytkownicy.TabIndex = 0;
            this.radButtonOK.Location = new Point(122, 230);
            this.radButtonOK.Name = "radButtonOK";
            this.radButtonOK.Size = new Size(90, 26);
            this.radButtonOK.TabIndex = 1;
            this.radButtonOK.Text = "OK";
            this.radButtonOK.Click += new EventHandler(this.radButtonOK_Click);
            this.radButtonAnuluj.Location = new Point(222, 230);
            this.radButtonAnuluj.Name = "radButtonAnuluj";
            this.radButtonAnuluj.Size = new Size(90, 26);
            this.radButtonAnuluj.TabIndex = 2;
            this.radButtonAnuluj.Text = "Anuluj";
            this.radButtonAnuluj.Click += new EventHandler(this.radButtonAnuluj_Click);
            this.ClientSize = new Size(324, 268);
            this.Controls.AddRange(new Control[] { this.radLabelInfo, this.clbUzytkownicy, this.radButtonOK, this.radButtonAnuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "UzytkownicyLicencji";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}

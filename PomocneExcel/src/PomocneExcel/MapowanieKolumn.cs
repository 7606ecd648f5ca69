/*
 * Shows a Source/Destination mapping table in a grid and lets the user give each source column one
 * expected name from a drop-down. ZasilGrida must run first: it binds the table and fills
 * lPozostaleKolumny, the still-unused names plus '(brak)', which serves as the drop-down's list.
 * CellBeginEdit and CellEndEdit put a cell's old value back and take the new one out.
 * UsunMapowanie resets the choices, and DajTabeleMapowania hands back the edited table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace PomocneExcel
{
    public partial class MapowanieKolumn : UserControl
    {
        public MapowanieKolumn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Value captured in CellBeginEdit and read in CellEndEdit to return the old choice to the
        /// list.
        /// </summary>
        private string curcell = "";

        /// <summary>
        /// Only cleared and edited, never reassigned, because this same object is the combo
        /// column's DataSource.
        /// </summary>
        List<string> lPozostaleKolumny = new List<string>();
        List<string> lKolumnyWzorcowe = new List<string>();
        DataTable dtTabelaMapowania = null;

        /// <summary>
        /// Builds the choices as '(brak)' followed by the expected names, minus one occurrence of
        /// each Destination already in the table: expected [a, b, c] with Destinations a and ''
        /// gives ['(brak)', b, c].
        /// </summary>
        public void ZasilGrida(DataTable dtTabela, List<string> lKolumnyWzorcowe)
        {
            lPozostaleKolumny.Clear();
            this.lKolumnyWzorcowe = new List<string>(lKolumnyWzorcowe);

            dtTabelaMapowania = dtTabela;
            radGridViewKolumny.DataSource = dtTabelaMapowania;

            
                if (!lPozostaleKolumny.Contains("(brak)"))
                {
                    lPozostaleKolumny.Add("(brak)");
                }

                for (int i = 0; i < lKolumnyWzorcowe.Count(); i++)
                {
                    lPozostaleKolumny.Add(lKolumnyWzorcowe[i]);
                }

                if (dtTabela != null)
                {
                    for (int i = 0; i < dtTabela.Rows.Count; i++)
                    {
                        string sZwala = dtTabela.Rows[i]["Destination"].ToString();
                        if (lPozostaleKolumny.Contains(sZwala))
                        {
                            lPozostaleKolumny.Remove(sZwala);
                        }
                    }
                }

                // On the first call only the designer's Source column exists, so the combo column
                // is added once; later calls keep it, still bound to the same list.
                if (radGridViewKolumny.Columns.Count == 1)
                {
                    GridViewComboBoxColumn comboBoxColumn1 = new GridViewComboBoxColumn();
                    comboBoxColumn1.FieldName = "Destination";
                    comboBoxColumn1.Name = "Destination";
                    comboBoxColumn1.HeaderText = "Docelowa";
                    comboBoxColumn1.DataSource = lPozostaleKolumny;
                    comboBoxColumn1.Width = 160;
                    comboBoxColumn1.IsVisible = true;                    

                    radGridViewKolumny.Columns.Add(comboBoxColumn1);
                }
            
        }

        public DataTable DajTabeleMapowania()
        {
            // The bound table is the one passed to ZasilGrida, so grid edits are already in its
            // Destination column.
            return (DataTable)radGridViewKolumny.DataSource;
        }

        /// <summary>
        /// Clears every Destination to an empty string and offers "(brak)" and all expected names
        /// again, each once.
        /// </summary>
        public void UsunMapowanie()
        {
            // Needs ZasilGrida to have run, since the table is null before that.
            for (int i = 0; i < dtTabelaMapowania.Rows.Count; i++)
            {
                dtTabelaMapowania.Rows[i]["Destination"] = "";
            }

            lPozostaleKolumny.Clear();

            if (!lPozostaleKolumny.Contains("(brak)"))
            {
                lPozostaleKolumny.Add("(brak)");
            }

            for (int i = 0; i < lKolumnyWzorcowe.Count(); i++)
            {
                lPozostaleKolumny.Add(lKolumnyWzorcowe[i]);
            }
        }

        private void radGridViewKolumny_CellClick(object sender, GridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// For the Destination column the new value leaves the list and '(brak)' is put first if
        /// missing; the old value is re-added when it differs from the new one and is neither
        /// '(brak)' nor 'n'.
        /// </summary>
        private void radGridViewKolumny_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            String sbr = "(brak)";
            string sZmieniony = radGridViewKolumny.CurrentCell.Value.ToString();

            if (e.Column.Name == "Destination")
            {
                lPozostaleKolumny.Remove(sZmieniony);

                bool jest = lPozostaleKolumny.Contains(sbr);

                if (!jest) { lPozostaleKolumny.Insert(0, sbr); }

                if (sZmieniony != curcell && curcell != "n")
                {
                    if(curcell != sbr) lPozostaleKolumny.Add(curcell);
                }
            }

            // Runs for every column: for each entry whose text contains curcell, one occurrence of
            // curcell is removed.
            for (int i = 0; i < lPozostaleKolumny.Count(); i++)
            {
                if (lPozostaleKolumny[i].Contains(curcell))
                {
                    lPozostaleKolumny.Remove(curcell);
                }
            }
        }

        /// <summary>
        /// Puts the cell's current value back among the choices so the user can keep it, unless it
        /// is "(brak)" or empty, and stores it for CellEndEdit.
        /// </summary>
        private void radGridViewKolumny_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            String sbr = "(brak)";
            bool jest = lPozostaleKolumny.Contains(sbr);
            if (!jest) { lPozostaleKolumny.Insert(0, sbr);}
            curcell = radGridViewKolumny.CurrentCell.Value.ToString();
            if (curcell != sbr && curcell != "") lPozostaleKolumny.Add(curcell);
        }        
    }
}

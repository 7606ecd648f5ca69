// Stand-in for Telerik UI for WinForms, built on System.Windows.Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None = 1, Fill = 16 }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);

    public class GridViewCellEventArgs : EventArgs
    {
        public GridViewCellEventArgs(DataGridViewColumn kolumna)
        {
            Column = kolumna;
        }

        public DataGridViewColumn Column { get; }
    }

    public class GridViewCellCancelEventArgs : CancelEventArgs
    {
        public GridViewCellCancelEventArgs(DataGridViewColumn kolumna)
        {
            Column = kolumna;
        }

        public DataGridViewColumn Column { get; }
    }

    public class GridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public string FieldName { get { return DataPropertyName; } set { DataPropertyName = value; } }
        public bool EnableExpressionEditor { get; set; }
    }

    /// <summary>
    /// Kolumna wyboru: komórka pokazuje swoją wartość jako tekst, a lista wyboru w edycji
    /// jest czytana od nowa z DataSource przy każdym rozpoczęciu edycji.
    /// </summary>
    public class GridViewComboBoxColumn : DataGridViewColumn
    {
        public GridViewComboBoxColumn() : base(new KomorkaWyboru())
        {
        }

        public string FieldName { get { return DataPropertyName; } set { DataPropertyName = value; } }
        public object DataSource { get; set; }
        public bool IsVisible { get { return Visible; } set { Visible = value; } }
    }

    public class KomorkaWyboru : DataGridViewComboBoxCell
    {
        protected override object GetFormattedValue(object wartosc, int wiersz, ref DataGridViewCellStyle styl, TypeConverter k1, TypeConverter k2, DataGridViewDataErrorContexts kontekst)
        {
            return Convert.ToString(wartosc);
        }

        public override object ParseFormattedValue(object wartosc, DataGridViewCellStyle styl, TypeConverter k1, TypeConverter k2)
        {
            return wartosc;
        }

        /// <summary>
        /// Wartość ustawiona w trakcie edycji trafia też do listy, żeby EndEdit jej nie nadpisał.
        /// </summary>
        protected override bool SetValue(int wiersz, object wartosc)
        {
            bool wynik = base.SetValue(wiersz, wartosc);
            if (IsInEditMode && DataGridView.EditingControl is ComboBox lista && !Equals(lista.SelectedItem, Convert.ToString(wartosc)))
            {
                string s = Convert.ToString(wartosc);
                if (!lista.Items.Contains(s)) lista.Items.Add(s);
                lista.SelectedItem = s;
            }
            return wynik;
        }

        public override void InitializeEditingControl(int wiersz, object wartosc, DataGridViewCellStyle styl)
        {
            base.InitializeEditingControl(wiersz, wartosc, styl);
            ComboBox lista = (ComboBox)DataGridView.EditingControl;
            lista.DataSource = null;
            lista.Items.Clear();
            if ((OwningColumn as GridViewComboBoxColumn)?.DataSource is IEnumerable wybory)
            {
                foreach (object w in wybory)
                {
                    lista.Items.Add(w);
                }
            }
            string s = Convert.ToString(wartosc);
            if (!lista.Items.Contains(s)) lista.Items.Add(s);
            lista.SelectedItem = s;
        }
    }

    public class SzablonSiatki : ISupportInitialize
    {
        private readonly RadGridView siatka;

        internal SzablonSiatki(RadGridView siatka)
        {
            this.siatka = siatka;
        }

        public bool AllowAddNewRow { get { return siatka.AllowUserToAddRows; } set { siatka.AllowUserToAddRows = value; } }
        /// <summary>
        /// AllowColumnChooser, AllowDragToGroup and EnableGrouping are only stored here, so the
        /// grouping and column chooser that Telerik provides never appear.
        /// </summary>
        public bool AllowColumnChooser { get; set; }
        public bool AllowColumnReorder { get { return siatka.AllowUserToOrderColumns; } set { siatka.AllowUserToOrderColumns = value; } }
        public bool AllowDragToGroup { get; set; }
        public bool AutoGenerateColumns { get { return siatka.AutoGenerateColumns; } set { siatka.AutoGenerateColumns = value; } }
        public bool EnableGrouping { get; set; }
        public bool ReadOnly { get { return siatka.ReadOnly; } set { siatka.ReadOnly = value; } }
        public bool ShowRowHeaderColumn { get { return siatka.RowHeadersVisible; } set { siatka.RowHeadersVisible = value; } }
        public DataGridViewColumnCollection Columns => siatka.Columns;

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return (GridViewAutoSizeColumnsMode)siatka.AutoSizeColumnsMode; }
            set { siatka.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)value; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Siatka na DataGridView: zdarzenia edycji z nazwą kolumny, zatwierdzanie wartości w wierszu
    /// źródła po każdej edycji, bez okien błędów danych.
    /// </summary>
    public class RadGridView : DataGridView
    {
        public RadGridView()
        {
            MasterTemplate = new SzablonSiatki(this);
            EditMode = DataGridViewEditMode.EditOnEnter;
            BackgroundColor = System.Drawing.SystemColors.Window;
        }

        public new event GridViewCellCancelEventHandler CellBeginEdit;
        public new event GridViewCellEventHandler CellEndEdit;
        public SzablonSiatki MasterTemplate { get; }
        /// <summary>
        /// Stored only. No group panel is drawn in this stub, while Telerik shows one above the
        /// grid when this is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            GridViewCellCancelEventArgs a = new GridViewCellCancelEventArgs(Columns[e.ColumnIndex]);
            CellBeginEdit?.Invoke(this, a);
            e.Cancel = a.Cancel;
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (DataSource != null) BindingContext[DataSource, DataMember].EndCurrentEdit();
            CellEndEdit?.Invoke(this, new GridViewCellEventArgs(Columns[e.ColumnIndex]));
            base.OnCellEndEdit(e);
        }

        protected override void OnDataError(bool pokazOkno, DataGridViewDataErrorEventArgs e)
        {
            // Every data error is swallowed, and because the base method is not called, DataError
            // subscribers are never told of it.
            e.ThrowException = false;
        }
    }
}

// Stand-in for the DataGridView auto-filter column header cell (namespace DataGridViewAutoFilter), the
// third-party sample that frmDetailRadiations uses: a header cell with a drop-down list of the column's
// values; choosing one filters the grid's BindingSource. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DataGridViewAutoFilter
{
    /// <summary>
    /// Column header cell that filters the grid's BindingSource on one value of its column
    /// (filter expression "Convert([column], System.String) = 'value'", the filters of all columns joined by AND).
    /// </summary>
    public class DataGridViewAutoFilterColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private string _valeurFiltre;

        public DataGridViewAutoFilterColumnHeaderCell() { }

        public DataGridViewAutoFilterColumnHeaderCell(DataGridViewColumnHeaderCell oldHeaderCell)
        {
            this.ContextMenuStrip = oldHeaderCell.ContextMenuStrip;
            this.ErrorText = oldHeaderCell.ErrorText;
            this.Tag = oldHeaderCell.Tag;
            this.ToolTipText = oldHeaderCell.ToolTipText;
            this.Value = oldHeaderCell.Value;
            this.ValueType = oldHeaderCell.ValueType;
            if (oldHeaderCell.HasStyle) this.Style = oldHeaderCell.Style;
        }

        public override object Clone()
        {
            DataGridViewAutoFilterColumnHeaderCell c = (DataGridViewAutoFilterColumnHeaderCell)base.Clone();
            c._valeurFiltre = _valeurFiltre;
            return c;
        }

        private string NomColonne
        {
            get { return string.IsNullOrEmpty(OwningColumn.DataPropertyName) ? OwningColumn.Name : OwningColumn.DataPropertyName; }
        }

        private static BindingSource Source(DataGridView grille)
        {
            return grille == null ? null : grille.DataSource as BindingSource;
        }

        /// <summary>The distinct values of the column (all rows of the source), sorted: the entries of the drop-down list.</summary>
        public string[] ReturnFilter()
        {
            BindingSource bs = Source(DataGridView);
            DataView vue = bs == null ? null : bs.List as DataView;
            if (vue == null) return new string[0];
            return vue.Table.Rows.Cast<DataRow>()
                .Select(r => Convert.ToString(r[NomColonne]))
                .Distinct().OrderBy(v => v, StringComparer.CurrentCulture).ToArray();
        }

        /// <summary>Shows the list of the column's values under the header; a choice filters the grid, "(Tout)" removes this column's filter.</summary>
        public void ShowDropDownList()
        {
            if (DataGridView == null) return;
            ContextMenuStrip liste = new ContextMenuStrip();
            liste.Items.Add("(Tout)").Click += (s, e) => Filtrer(null);
            foreach (string v in ReturnFilter())
            {
                string valeur = v;
                ToolStripItem item = liste.Items.Add(valeur == "" ? "(Vides)" : valeur);
                item.Click += (s, e) => Filtrer(valeur);
            }
            Rectangle r = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
            liste.Show(DataGridView, new Point(r.Left, r.Bottom));
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) ShowDropDownList();
        }

        private void Filtrer(string valeur)
        {
            _valeurFiltre = valeur;
            AppliquerFiltres(DataGridView);
        }

        private static void AppliquerFiltres(DataGridView grille)
        {
            BindingSource bs = Source(grille);
            if (bs == null) return;
            List<string> filtres = new List<string>();
            foreach (DataGridViewColumn c in grille.Columns)
            {
                DataGridViewAutoFilterColumnHeaderCell cellule = c.HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
                if (cellule != null && cellule._valeurFiltre != null)
                    filtres.Add("Convert([" + cellule.NomColonne.Replace("]", "\\]") + "], System.String) = '" + cellule._valeurFiltre.Replace("'", "''") + "'");
            }
            if (filtres.Count == 0) bs.RemoveFilter();
            else bs.Filter = string.Join(" AND ", filtres);
        }

        /// <summary>"n sur m enregistrements" while a filter is active, else an empty string.</summary>
        public static string GetFilterStatus(DataGridView dataGridView)
        {
            BindingSource bs = Source(dataGridView);
            if (bs == null || string.IsNullOrEmpty(bs.Filter)) return string.Empty;
            DataView vue = bs.List as DataView;
            int total = vue == null ? bs.Count : vue.Table.Rows.Count;
            return "Filtrés : " + bs.Count + " sur " + total + " enregistrements";
        }

        /// <summary>Removes the filters of every column.</summary>
        public static void RemoveFilter(DataGridView dataGridView)
        {
            if (dataGridView == null) return;
            foreach (DataGridViewColumn c in dataGridView.Columns)
            {
                DataGridViewAutoFilterColumnHeaderCell cellule = c.HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
                if (cellule != null) cellule._valeurFiltre = null;
            }
            AppliquerFiltres(dataGridView);
        }
    }
}

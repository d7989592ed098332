/*
 * Shows a list of semicolon-separated text lines in a read-only grid with a filter drop-down on
 * each column header, and can export what the grid shows to a text file. The caller must assign
 * TableRadiations before the form loads. OnLoad turns those lines into a DataTable, using the
 * first line for column names, and binds it through a BindingSource. Binding events then swap in
 * auto-filter header cells, update the status strip and the filter label, and reapply cell
 * colours. The Export menu writes the column names and cell values with either a semicolon or a
 * tab between fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using DataGridViewAutoFilter;

namespace Quatevia.GENRSA.Fenetres
{
    /// <summary>
    /// The menu sits in a panel at the top, the grid fills a middle panel, lbTri sits at the
    /// bottom, and the constructor adds a status strip in code.
    /// </summary>
    public class frmDetailRadiations : Form
    {
        /// <summary>
        /// Stays null until the caller assigns the source lines.
        /// </summary>
        private IEnumerable<string> _tableRadiations;
        public IEnumerable<string> TableRadiations
        {
        	[MethodImplAttribute(MethodImplOptions.NoInlining)]get
            {
                // Reading the property before it is assigned throws. OnLoad catches that exception
                // and shows its message in a box.
                if (_tableRadiations == null)
                {
                    throw new Exception("ERREUR FATALE: TableRadiations non assignée dans le detail des radiations.");
                }
                return _tableRadiations;
            }
        	[MethodImplAttribute(MethodImplOptions.NoInlining)]set
            {
                _tableRadiations = value;
            }
        }

        private string _ficMed;
        public string FicMed
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]get { return _ficMed; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]set { _ficMed = value; }
        }

        /// <summary>
        /// Holds the path last chosen in either export dialog.
        /// </summary>
        private string _fichierExport = string.Empty;
        /// <summary>
        /// Write-only: the value becomes the window caption.
        /// </summary>
        public string TitreReport
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]set { this.Text = value; }
        }

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel filterStatusLabel;
        private ToolStripStatusLabel showAllLabel;
        /// <summary>
        /// Looked up in the cell-click handler. The key joins the value in the row's second cell to
        /// the column header text, and the stored value is the tooltip text.
        /// </summary>
        private Hashtable TabRefLibColId;

        private IContainer components;
        private Panel panel1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem rapportDétailléToolStripMenuItem;
        private SaveFileDialog sfdExport;
        private ToolStripMenuItem rapportDetailleTabToolStripMenuItem;
        private Label lbTri;
        private ToolTip ttLabel;
        private ToolStripMenuItem quitterToolStripMenuItem;
        private Panel panel2;
        private DataGridView dataGridView1;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public frmDetailRadiations()
        {
            try
            {
                // Must run first, because the next lines use dataGridView1, which is created here.
                InitializeComponent();

                //Paramétrage gridview
                dataGridView1.Dock = DockStyle.Fill;
                // When a data source is bound, this handler replaces every header cell with an
                // auto-filter header.
                dataGridView1.BindingContextChanged += new EventHandler(dataGridView1_BindingContextChanged);
                // After each binding pass, including one caused by a filter change, this handler
                // refreshes the filter display and the cell colours.
                dataGridView1.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridView1_DataBindingComplete);
                dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);

                //Dictionnaire de données Colonne Colonne Affiché - Colonne CSV
                TabRefLibColId = new Hashtable();

                //StatusBar
                statusStrip1 = new StatusStrip();
                // The strip is built here rather than in the designer code, and its labels are
                // then shown or hidden by the binding-complete handler.
                filterStatusLabel = new ToolStripStatusLabel();
                //ToolStripLabel for Show All
                showAllLabel = new ToolStripStatusLabel("[Afficher tout]");
                showAllLabel.IsLink = true;
                showAllLabel.LinkBehavior = LinkBehavior.HoverUnderline;
                // Hidden at first; it only becomes visible while a filter is active.
                showAllLabel.Visible = false;
                showAllLabel.Click += new EventHandler(showAllLabel_Click);

                statusStrip1.Items.AddRange(new ToolStripItem[] { filterStatusLabel, showAllLabel });
                statusStrip1.Cursor = Cursors.Default;
                this.Controls.Add(statusStrip1);
            }
            catch (Exception exc)
            {
                // Errors are shown rather than rethrown, so the form still gets created even if
                // setup fails part way.
                MessageBox.Show(exc.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Parsing, binding and styling all happen inside the try block. If any of them throws,
        /// base.OnLoad is skipped, so Load event subscribers run only when loading succeeds.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                //Rajout d'un BindingSource sur le Datagrid
                BindingSource bs = new BindingSource(TransformCsvToDataTable(TableRadiations), null);

                //Assignation du BindingSource
                dataGridView1.DataSource = bs;

                //Style gridView
                DataGridStyle(dataGridView1);

                base.OnLoad(e);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        #region Mise en forme Datagrid
        /// <summary>
        /// Called on load, after every binding pass and on mouse-up. It sets the grid appearance,
        /// then paints every cell one by one: even-indexed rows get SeaShell and odd-indexed rows
        /// get SkyBlue, so row 0 is SeaShell and row 1 is SkyBlue. These per-cell colours override
        /// the default and alternating row styles set above. Each call costs rows × columns
        /// assignments, and the colours follow row positions in the current filtered view.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void DataGridStyle(DataGridView DataGridView)
        {
            Hashtable ColorRow = new Hashtable();
            try
            {
                // set the column header style
                DataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.LightSteelBlue;
                DataGridView.EnableHeadersVisualStyles = false;

                // set the row header and cells style
                DataGridView.RowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
                DataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Lavender;
                DataGridView.BackColor = Color.WhiteSmoke;

                ////Colorgrilles
                DataGridView.GridColor = SystemColors.ActiveBorder;

                DataGridView.RowHeadersVisible = false;
                DataGridView.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
                DataGridView.Dock = DockStyle.Fill;
                DataGridView.Location = new Point(0, 0);
                DataGridView.ReadOnly = true;
                this.InitaliseBackColorRow(ref ColorRow);
                Color cellColor1 = Color.SkyBlue;
                Color cellColor2 = Color.SeaShell;

                // RowCount counts only the rows the current filter leaves in the grid.
                for (int i = 0; i < DataGridView.RowCount; i++)
                {
                    for (int j = 0; j < DataGridView.ColumnCount; j++)
                    {
                        DataGridView.Rows[i].Cells[j].Style.BackColor = (i % 2 == 1 ? cellColor1 : cellColor2); //couleur des cellules
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The table is emptied on every exit, including when the method throws.
                ColorRow.Clear();
                ColorRow = null;
            }

        }
        /// <summary>
        /// Gives each filter value of the grid's second column a colour. It starts from Wheat
        /// (245,222,179) and, for each value, lowers red by 10 (never below 0) and raises green by
        /// 5 (never above 255). The first value gets (235,227,179) and the second (225,232,179).
        /// Any exception is swallowed and leaves whatever entries were already added. That includes
        /// fewer than two columns, a header that is not an auto-filter cell, or a repeated filter
        /// value, which makes Hashtable.Add throw.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitaliseBackColorRow(ref Hashtable ColorRow)
        {
            try
            {
                DataGridViewAutoFilterColumnHeaderCell filterCell = dataGridView1.Columns[1].HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
                string[] tabFilter = filterCell.ReturnFilter();
                Color currentColor = Color.FromArgb(Color.Wheat.R, Color.Wheat.G, Color.Wheat.B);
                int i = 0;
                string currentFilter;
                for (i = 0; i < tabFilter.Length; i++)
                {
                    currentFilter = tabFilter[i];
                    int red = ((currentColor.R - 10) >= 0 ? currentColor.R - 10 : 0);
                    currentColor = Color.FromArgb(red, (currentColor.G + 5 > 255 ? 255 : currentColor.G + 5), currentColor.B);
                    ColorRow.Add(currentFilter, currentColor);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Form Events Handlers

        /// <summary>
        /// Returns early while nothing is bound. Otherwise it wraps each existing header cell in an
        /// auto-filter header cell, then sizes the columns to their content.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void dataGridView1_BindingContextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView1.DataSource == null)
                    return;
                foreach (DataGridViewColumn c in this.dataGridView1.Columns)
                {
                    c.HeaderCell = new DataGridViewAutoFilterColumnHeaderCell(c.HeaderCell);
                }
                dataGridView1.AutoResizeColumns();
            }
            catch (Exception exc)
            {
                // The handler name is put in front of the message. The new exception carries the
                // caught exception's own inner exception.
                throw new Exception("dataGridView1_BindingContextChanged" + Environment.NewLine + exc.Message, exc.InnerException);
            }
        }


        /// <summary>
        /// Alt+Down or Alt+Up opens the filter drop-down of the current cell's column. Handled is
        /// set only when that column has an auto-filter header, so in other columns the grid keeps
        /// the key.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridViewAutoFilterColumnHeaderCell filterCell;
            try
            {
                if (e.Alt == true)
                {
                    if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && dataGridView1.CurrentCell != null)
                    {
                        filterCell = dataGridView1.CurrentCell.OwningColumn.HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
                        if (filterCell != null)
                        {
                            filterCell.ShowDropDownList();
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("dataGridView1_KeyDown" + Environment.NewLine + exc.Message, exc.InnerException);
            }

        }

        /// <summary>
        /// Keeps the status strip and lbTri in step with the BindingSource filter, then reapplies
        /// cell colours to the new set of rows.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            BindingSource bs;
            try
            {
                string filterStatus = DataGridViewAutoFilterColumnHeaderCell.GetFilterStatus(dataGridView1);

                // An empty status means no column is filtered, so both status labels are hidden.
                if (String.IsNullOrEmpty(filterStatus))
                {
                    showAllLabel.Visible = false;
                    filterStatusLabel.Visible = false;
                }
                else
                {
                    showAllLabel.Visible = true;
                    filterStatusLabel.Visible = true;
                    filterStatusLabel.Text = filterStatus;
                }
                DataGridStyle(dataGridView1);

                // The cast relies on OnLoad having bound a BindingSource.
                bs = dataGridView1.DataSource as BindingSource;
                if (String.IsNullOrEmpty(bs.Filter))
                {
                    lbTri.Text = "Aucun critère de tri sélectionné";
                    ttLabel.SetToolTip(lbTri, lbTri.Text);
                }
                else
                {
                    // Removes each "Convert(" from the filter text. For a filter such as
                    // "Convert([A], System.String) = 'x'", the label shows "[A], System.String) =
                    // 'x'" and the tooltip, with ", System.String)" also removed, shows "[A] =
                    // 'x'".
                    lbTri.Text = bs.Filter.Replace("Convert(", "");
                    ttLabel.SetToolTip(lbTri, lbTri.Text.Replace(", System.String)", ""));
                }
            }
            catch (Exception exc)
            {
                throw new Exception("dataGridView1_DataBindingComplete" + Environment.NewLine + exc.Message, exc.InnerException);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void showAllLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the filters on every column of the grid.
                DataGridViewAutoFilterColumnHeaderCell.RemoveFilter(dataGridView1);
            }
            catch (Exception exc)
            {
                throw new Exception("showAllLabel_Click" + Environment.NewLine + exc.Message, exc.InnerException);
            }

        }
        #endregion

        #region Page Parametre
        /// <summary>
        /// The first line is split on ';' to name the columns. A column whose name contains "MODE"
        /// is typed int, and every other column is string. Each later line is split the same way,
        /// and its first nbColumns fields fill one row. Extra fields are ignored. A short line, a
        /// non-numeric value in an int column or a repeated column name throws, and the error is
        /// wrapped with a parse message. An empty sequence yields a DataTable with no columns.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private DataTable TransformCsvToDataTable(IEnumerable<string> listeErreurs)
        {
            DataTable dt = null;
            try
            {
                string[] Header = null;
                // Count() walks the whole sequence, and First and Skip walk it again, so the
                // source is enumerated several times.
                if (listeErreurs.Count() > 0)
                {
                    Header = listeErreurs.First().Split(';');
                    int nbColumns = Header.GetLength(0);
                    dt = new DataTable();
                    //Création entête datatable
                    for (int i = 0; i < nbColumns; i++)
                    {
                        // For example, a header "MODE_X" gives an int column, so every row must
                        // hold a number there.
                        dt.Columns.Add(Header[i], (Header[i].Contains("MODE") ? typeof(int) : typeof(string)));
                    }

                    //Lecture des valeurs csv pour les lignes suivantes
                    foreach (string Ligne in listeErreurs.Skip<string>(1))
                    {
                        Header = Ligne.Split(';');
                        DataRow dataRow = dt.NewRow();
                        for (int i = 0; i < nbColumns; i++)
                            dataRow[i] = Header[i];

                        dt.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Impossible de transformer la chaîne CSV d'erreurs."
                    + Environment.NewLine + exc.Message, exc.InnerException);
            }
            // The caller never receives null.
            return (dt == null ? new DataTable() : dt);
        }


        #endregion

        #region Gestion en mode ROW
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Reapplies the per-cell colours after a mouse-up.
            DataGridStyle(dataGridView1);
        }

        #region Gestion ToolTip Libellés Long
        /// <summary>
        /// Méthode permettant d'afficher le 'tooltip' au bonne endroit selon la position de la souris.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void dataGridView1_CellMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Uses the grid's current cell, not the clicked coordinates, to build the lookup key.
            DataGridViewCell mouseOverCell = dataGridView1.CurrentCell;
            Rectangle cellRect;
            //Récupération de l'identifiant des colonnes pour éviter les pb si changement ordre
            string Identifiant = mouseOverCell.OwningRow.Cells[1].Value.ToString() + mouseOverCell.OwningColumn.HeaderText;

            // Only columns after the eleventh can show these tooltips.
            if (mouseOverCell.ColumnIndex > 10)
            {
                if (TabRefLibColId.ContainsKey(Identifiant))
                {
                    // The tooltip is placed at the centre of the clicked cell and shown for 2000
                    // ms. The grid's own cell tooltips are then turned off so the two do not
                    // overlap.
                    cellRect = this.dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    this.ttLabel.Show(TabRefLibColId[Identifiant].ToString(), this.dataGridView1, cellRect.X + mouseOverCell.Size.Width / 2, cellRect.Y + mouseOverCell.Size.Height / 2, 2000);
                    this.dataGridView1.ShowCellToolTips = false;
                }
            }
        }
        #endregion
        #endregion

        #region Gestion Menu
        #region /            ( fenêtre ferme )
        /// <summary>
        /// Closes the window.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void quitterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //fermeture de la fenêtre
            this.Close();
        }
        #endregion

        #region /            ( fenêtre export type 1)
        /// <summary>
        /// Asks for a target file and exports the grid with ';' between fields. Errors are shown in
        /// a message box.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void rapportDétailléToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Paramétrage boite de dialogue
            try
            {
                sfdExport.Filter = "Fichiers de valeurs (*.txt)|*.txt";
                if (sfdExport.ShowDialog() == DialogResult.OK)
                {
                    _fichierExport = sfdExport.FileName;
                    EcritExport(_fichierExport, ';');
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur lors de l'export vers Excel." + Environment.NewLine + exc.Message, "Export Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region /            ( fenêtre export type 2)
        /// <summary>
        /// Same flow as the semicolon export, but with a tab between fields.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void rapportDetailleTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //fichier de sortie csv type planDeFinancement au cas ou évolution en rapport
            try
            {
                sfdExport.Filter = "Fichiers de valeurs (*.txt)|*.txt";
                if (sfdExport.ShowDialog() == DialogResult.OK)
                {
                    _fichierExport = sfdExport.FileName;
                    EcritExport(_fichierExport, '\t');
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur lors de l'export vers Excel." + Environment.NewLine + exc.Message, "Export Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #endregion

        #region Fonctionalité d'export
        /// <summary>
        /// Overwrites the chosen file using Encoding.Default. The first line holds the column
        /// names, and each grid row then gives one line. Columns follow collection index order.
        /// Only rows left by the current filter are written. Each value is written through its
        /// ToString form, and a null cell writes nothing between separators.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void EcritExport(string fichierExport, char Separator)
        {
            StreamWriter file = null;
            try
            {
                file = new StreamWriter(fichierExport, false, Encoding.Default);

                int nbColonne = dataGridView1.Columns.Count;
                int nbLigne = dataGridView1.Rows.Count;

                for (int i = 0; i < nbColonne; i++)
                {
                    file.Write(dataGridView1.Columns[i].Name);
                    // The separator goes only between fields, never after the last one.
                    if (i < nbColonne - 1)
                        file.Write(Separator);
                }
                file.WriteLine();
                for (int i = 0; i < nbLigne; i++)
                {
                    for (int j = 0; j < nbColonne; j++)
                    {
                        file.Write(dataGridView1.Rows[i].Cells[j].Value);
                        if (j < nbColonne - 1)
                            file.Write(Separator);
                    }
                    file.WriteLine();
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Erreur lors de l'export vers Excel.", exc.InnerException);
            }
            finally
            {
                // The writer is closed even when writing fails, so a partly written file may
                // remain.
                if (file != null)
                    file.Close();
            }
        }
        #endregion

        #region Code généré par le Concepteur Windows Form
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components such as the tooltip before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The constructor later sets the grid to fill its panel, and
        /// DataGridStyle later replaces the green grid line colour set here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDetailRadiations));
            this.panel1 = new Panel();
            this.menuStrip1 = new MenuStrip();
            this.exportToolStripMenuItem = new ToolStripMenuItem();
            this.rapportDétailléToolStripMenuItem = new ToolStripMenuItem();
            this.rapportDetailleTabToolStripMenuItem = new ToolStripMenuItem();
            this.quitterToolStripMenuItem = new ToolStripMenuItem();
            this.sfdExport = new SaveFileDialog();
            this.lbTri = new Label();
            this.ttLabel = new ToolTip(this.components);
            this.panel2 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Location = new Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(932, 27);
            this.panel1.TabIndex = 1;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.quitterToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(932, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.rapportDétailléToolStripMenuItem,
            this.rapportDetailleTabToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new Size(52, 20);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // rapportDétailléToolStripMenuItem
            // 
            this.rapportDétailléToolStripMenuItem.Name = "rapportDétailléToolStripMenuItem";
            this.rapportDétailléToolStripMenuItem.Size = new Size(229, 22);
            this.rapportDétailléToolStripMenuItem.Text = "Rapport détaillé (point-virgule)";
            this.rapportDétailléToolStripMenuItem.Click += new EventHandler(this.rapportDétailléToolStripMenuItem_Click);
            // 
            // rapportDetailleTabToolStripMenuItem
            // 
            this.rapportDetailleTabToolStripMenuItem.Name = "rapportDetailleTabToolStripMenuItem";
            this.rapportDetailleTabToolStripMenuItem.Size = new Size(229, 22);
            this.rapportDetailleTabToolStripMenuItem.Text = "Rapport détaillé (tabulation)";
            this.rapportDetailleTabToolStripMenuItem.Click += new EventHandler(this.rapportDetailleTabToolStripMenuItem_Click);
            // 
            // quitterToolStripMenuItem
            // 
            this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
            this.quitterToolStripMenuItem.Size = new Size(56, 20);
            this.quitterToolStripMenuItem.Text = "Quitter";
            this.quitterToolStripMenuItem.Click += new EventHandler(this.quitterToolStripMenuItem_Click);
            // 
            // lbTri
            // 
            this.lbTri.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lbTri.AutoSize = true;
            this.lbTri.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbTri.Location = new Point(1, 544);
            this.lbTri.Name = "lbTri";
            this.lbTri.Size = new Size(132, 15);
            this.lbTri.TabIndex = 3;
            this.lbTri.Text = "Aucun critère de tri sélectionné";
            // 
            // ttLabel
            // 
            this.ttLabel.ShowAlways = true;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Location = new Point(1, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(937, 503);
            this.panel2.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.GridColor = Color.Green;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.Size = new Size(932, 503);
            this.dataGridView1.TabIndex = 1;
            // 
            // frmDetailRadiations
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(935, 568);
            this.Controls.Add(this.lbTri);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmDetailRadiations";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Détail des radiations";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

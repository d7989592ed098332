/*
 * Provides a dialog for maintaining medical-unit records (UM, FINESS GEO number, activity type,
 * effective date, bed count, hospitalisation modality). The records sit in a DataGrid bound to a
 * DataTable that an OleDb adapter, supplied by TraitCur, fills and updates. Callers must set
 * CnfCur and TraitCur and then call Initialise: the constructor builds no controls, and Initialise
 * creates them, wires the handlers and fills the grid and combo boxes. Clicking a row copies it
 * into the edit fields. Enregistrer, Ajouter and Supprimer change the table and push each change
 * to the database at once through SynchronisationBase. Valider asks TraitUM to check completeness,
 * then hands the table to MajDefTab and sets bResEnrgt.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Linq;
using ControlFiness;

using ETAPESTT;
using Configuration;

namespace UtilRecUM
{
	public class GestionUM : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cbTypAct;
		private System.Windows.Forms.Label lblUM;
		private System.Windows.Forms.Button btAnnuler;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label lblTypAct;
		private System.Windows.Forms.Label lblDatEff;
		private System.Windows.Forms.Button btValid;
		private System.Windows.Forms.TextBox tbDatEff;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Button btEnrgt;
		private System.Windows.Forms.Button btAjout;
		private System.Windows.Forms.Button btSuppr;
		
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button btResFic;
        private System.Windows.Forms.ComboBox cbChoixUM;
        /// <summary>
        /// Created in Initialise from TraitCur.DataConnexion and kept closed between operations;
        /// RefreshDgrid and SynchronisationBase open it only for one fill or update. The adapter
        /// and UmExhaustif also receive it.
        /// </summary>
        private OleDbConnection oledbcDatagrid;
        /// <summary>
        /// Built by TraitCur.CreaOleDatagrid in InitializeDtGrid; RefreshDgrid uses it to Fill and
        /// SynchronisationBase uses it to Update. It is disposed only after a successful Valider.
        /// </summary>
        private OleDbDataAdapter oledbaDatagrid;
        private Label lbNbLits;
        private TextBox tbNbLits;
		
		/// <summary>
		/// Set to true only by btValid_Click, after MajDefTab has run; it stays false on Annuler or
		/// when the form is closed any other way.
		/// </summary>
		public bool bResEnrgt;
		/// <summary>
		/// Mode passed to CreaDtGridEnrgt; frEnrgt_Load compares it with "MCO" and "SSR" to choose
		/// the warning shown when the grid has no table.
		/// </summary>
		private string ModDem;
        private TraitUM _traitCur;
		/// <summary>
		/// Only btResFic_Click uses this viewer, and the designer creates that button hidden and
		/// disabled.
		/// </summary>
		private AffichUM _affichUM;
        private System.Windows.Forms.Label label1;
        private Configuration.Config _cnfCur;
        private System.Windows.Forms.ComboBox cbTypeHosp;
        private System.Windows.Forms.ComboBox cbChoixFinessGEO;
        private System.Windows.Forms.Label lblTypeHosp;

		//------------------------------------------------
		public GestionUM(string sMode)
		{
            // Controls are not built here, because building the grid needs TraitCur, which is only
            // set after construction.
            _affichUM = new AffichUM();
			bResEnrgt = false;

            ModDem = sMode;
		}
		
		public Configuration.Config CnfCur
		{
			get { return _cnfCur;}
			set { _cnfCur= value;}
		}
		
		//------------------------------------------------
		public ETAPESTT.TraitUM TraitCur
		{
			get { return _traitCur;}
			set { _traitCur= value;}
		}
		
		//------------------------------------------------
		public void Initialise()
		{
            // Gives the viewer the same configuration and TraitUM; this runs before the controls
            // exist, so it does not depend on them.
            _affichUM.OCnfCur = CnfCur;
            _affichUM.OTraitUM = TraitCur;

            //-------------------------------
            // Datagrid
            oledbcDatagrid = new OleDbConnection(TraitCur.DataConnexion);

            // Must run before InitializeDtGrid. It creates dataGrid1 and the combo boxes, and it
            // assigns a bare adapter to oledbaDatagrid, which InitializeDtGrid then replaces with
            // the configured one. Reversing the order would leave the unconfigured adapter in
            // place.
            InitializeComponent();

            btEnrgt.Click += new System.EventHandler(this.btEnrgt_Click);
            dataGrid1.Click += new System.EventHandler(this.dataGrid1_Click);
            // CurrentCellChanged goes to the same handler as Click, so moving through rows with
            // the keyboard also refreshes the edit fields.
            dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_Click);
            btAjout.Click += new System.EventHandler(this.btAjout_Click);
            btSuppr.Click += new System.EventHandler(this.btSuppr_Click);

            // The grid is loaded first, then the lists. The modality list starts with every
            // modality until an activity type is chosen, and the UM list is bound with no
            // preselected value.
            InitializeDtGrid(ModDem);
            InitializeCbBoxTyp();
            InitializeCbBoxFinessGEO();
            InitializeCbBoxModHosp();
            InitializeCbChoixUM(null);
		}
        //------------------------------------------------
        /// <summary>
        /// Permet d'initialiser les type d'acte dans un combobox
        /// </summary>
        private void InitializeCbBoxTyp()
        {
            try
            {
                cbTypAct.ValueMember = "TYPE_ACTIVITE";

                // Each row's TYPE_ACTIVITE is added as a plain string, so the list has duplicates
                // only if the returned table does.
                System.Data.DataTable dt = TraitCur.RenvoiTabRefDistinct();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cbTypAct.Items.Add(dt.Rows[i]["TYPE_ACTIVITE"].ToString());
                }
            }
            catch
            {
                // Any failure, including a missing table, is reported here; items added before the
                // failure stay in the list.
                System.Windows.Forms.MessageBox.Show("Erreur lors de l'initialisation du cb des types", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        // ---------------------------------------------
        /// <summary>
        /// Permet d'initialiser le combobox des N° FinessGEO
        /// </summary>
        private void InitializeCbBoxFinessGEO()
        {
            try
            {
                // Keeps the records whose etablissement_principal column matches TraitCur.Finess
                // and whose Mco is "0", then lists each NoFinessEta once. For example, three such
                // records sharing one NoFinessEta add a single entry.
                var lstFiness = TraitCur.CtrlFiness.RechListFinessParCol(ControlFiness.NomColonne.etablissement_principal, TraitCur.Finess);
                IEnumerable<CtrlFiness> FinessPrinc = lstFiness.Where(el => el.Mco == "0");
                IEnumerable<string> FinessGE = FinessPrinc.Select(f => f.NoFinessEta).Distinct();

                foreach (string str in FinessGE)
                {
                    cbChoixFinessGEO.Items.Add(str);
                }
            }
            catch(Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Erreur lors de l'initialisation du cb des finess"+Environment.NewLine+e.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        // ---------------------------------------------
        /// <summary>
        /// Permet de Mettre à jour les modalités d'hosp autorisées en fonction du type d'activité.
        /// </summary>
        private void MajCbBoxModHosp(string _typum)
        {
            try
            {
                // Rebinding DataSource replaces the whole list with only the modalities permitted
                // for the given type prefix, so any earlier modality selection is lost.
                cbTypeHosp.DataSource = TraitCur.RenvoiModHospAutorises(_typum);
                cbTypeHosp.DisplayMember = "MOD_HOSPIT";
                cbTypeHosp.ValueMember = "MOD_HOSPIT";
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Erreur lors de l'initialisation des HAD autorisées", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        // ---------------------------------------------
        /// <summary>
        /// Permet d'initialiser le combobox des modalités d'hospitalisations
        /// </summary>
        private void InitializeCbBoxModHosp()
        {
            try
            {
                // Full reference list, shown until cbTypAct_SelectedIndexChanged narrows it
                // through MajCbBoxModHosp.
                cbTypeHosp.DataSource = TraitCur.RenvoiTabRefModHosp();
                cbTypeHosp.DisplayMember = "MOD_HOSPIT";
                cbTypeHosp.ValueMember = "MOD_HOSPIT";
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Erreur lors de l'initialisation des modalités d'hospitalisation", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        // ---------------------------------------------
        /// <summary>
        /// Permet d'initialiser le combo box des UM
        /// </summary>
        private void InitializeCbChoixUM(string _noum)
        {
            try
            {
                // The list is rebound on every call, so it reflects UMs saved since the last call.
                // Passing the UM just added keeps it selected after the rebind.
                cbChoixUM.DataSource = TraitCur.RenvoiUMPst();
                cbChoixUM.DisplayMember = "UM";
                cbChoixUM.ValueMember = "UM";
                if (!string.IsNullOrEmpty(_noum))
                    cbChoixUM.SelectedValue = _noum;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Erreur lors de l'initialisation des UP", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}
		//----------------------------------------------
		private void InitializeDtGrid(string sMode)
		{
                // Prepares the mode-specific data before the adapter is built on it; the filled
                // table is named "UM", and the table style built next uses that name as its
                // MappingName.
                TraitCur.CreaDtGridEnrgt(sMode);
                oledbaDatagrid = InitializeOledbAd();
                dataGrid1.DataSource = RefreshDgrid();
                DataGridTableStyle myGrdTbSty = CreaTabStyle((DataTable)dataGrid1.DataSource);
                dataGrid1.TableStyles.Add(myGrdTbSty);
        }
        //-----------------------------------------------------
        /// <summary>
        /// Permet de définir le style du tableau GRAPHIQUE.
        /// </summary>
        /// <param name="dtSource"></param>
        /// <returns></returns>
        private DataGridTableStyle CreaTabStyle(DataTable dtSource)
        {

            DataGridTableStyle ts = new DataGridTableStyle();
            // DataGrid applies a table style only when MappingName equals the bound table's name,
            // so every table RefreshDgrid binds must keep the name "UM".
            ts.MappingName = dtSource.TableName;
            ts.SelectionBackColor = System.Drawing.Color.Thistle;
            ts.SelectionForeColor = System.Drawing.Color.Indigo;
            // Sorting is disabled here as on the grid itself, because several handlers use the
            // grid's row index as a position in the DataTable.
            ts.AllowSorting = false;

            foreach (DataColumn dc in dtSource.Columns)
            {
                ts.GridColumnStyles.Add(CreaColStyle(dc.ColumnName));
            }

            return ts;
        }
        //-----------------------------------------------------
        /// <summary>
        /// Permet de définir le style d'une colonne du tableau GRAPHIQUE.
        /// </summary>
        /// <param name="sColName"></param>
        /// <returns></returns>
        private DataGridColumnStyle CreaColStyle(string sColName)
        {
            DataGridTextBoxColumn dgcs = new DataGridTextBoxColumn();
            dgcs.MappingName = sColName;
            // Every column is read-only; editing happens only through the fields above the grid.
            // Columns not named in the switch keep the default width and a blank header.
            dgcs.ReadOnly = true;

            switch (sColName)
            {
                case "ID":
                    // Zero width hides the key while keeping it in each row, where btEnrgt_Click
                    // reads it for the duplicate check.
                    dgcs.Width = 0;
                    dgcs.HeaderText = sColName;
                    break;
                case "TYPE_ACTIVITE":
                    dgcs.Width = 155;
                    dgcs.HeaderText = "Type acti.";
                    break;
                case "UM":
                    dgcs.Width = 60;
                    dgcs.HeaderText = sColName;
                    break;
                case "DATE_EFFET":
                    dgcs.Width = 130;
                    dgcs.HeaderText = "Date effet";
                    dgcs.Alignment = HorizontalAlignment.Center;
                    break;
                case "MOD_HOSPIT":
                    dgcs.Width = 140;
                    dgcs.HeaderText = "Modalité hosp.";
                    dgcs.Alignment = HorizontalAlignment.Center;
                    break;
                case "NOFINESSGEO":
                    dgcs.Width = 105;
                    dgcs.HeaderText = "N° FINESS GEO";
                    dgcs.Alignment = HorizontalAlignment.Center;
                    break;
                case "NB_LITS":
                    dgcs.Width = 95;
                    dgcs.HeaderText = "Nb. Lits";
                    dgcs.Alignment = HorizontalAlignment.Center;
                    break;
            }
            return dgcs;
        }
        //-----------------------------------------------------
        /// <summary>
        /// Permet d'initialiser l'adapter oledb permettant la manipulation du tableau des UM
        /// </summary>
        /// <returns></returns>
        private OleDbDataAdapter InitializeOledbAd()
        {

            // The adapter's commands are built by TraitCur on this form's connection, so Update in
            // SynchronisationBase writes through that same connection.
            OleDbDataAdapter oledbDa = TraitCur.CreaOleDatagrid(oledbcDatagrid);

            return oledbDa;
        }
        //-----------------------------------------------------
        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose( bool disposing )
        {
                // Only the designer container is released here; the connection and adapter are
                // closed in the button handlers.
                if( disposing )
                {
                        if (components != null) 
                        {
                                components.Dispose();
                        }
                }
            base.Dispose( disposing );
        }
        // -------------------------------
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestionUM));
			this.cbTypAct = new System.Windows.Forms.ComboBox();
			this.lblUM = new System.Windows.Forms.Label();
			this.btValid = new System.Windows.Forms.Button();
			this.btAnnuler = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.lblTypAct = new System.Windows.Forms.Label();
			this.lblDatEff = new System.Windows.Forms.Label();
			this.tbDatEff = new System.Windows.Forms.TextBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.btEnrgt = new System.Windows.Forms.Button();
			this.btAjout = new System.Windows.Forms.Button();
			this.btSuppr = new System.Windows.Forms.Button();
			this.btResFic = new System.Windows.Forms.Button();
			this.cbChoixUM = new System.Windows.Forms.ComboBox();
			this.oledbaDatagrid = new System.Data.OleDb.OleDbDataAdapter();
			this.lbNbLits = new System.Windows.Forms.Label();
			this.tbNbLits = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbTypeHosp = new System.Windows.Forms.ComboBox();
			this.lblTypeHosp = new System.Windows.Forms.Label();
			this.cbChoixFinessGEO = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// cbTypAct
			// 
			this.cbTypAct.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cbTypAct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTypAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbTypAct.Location = new System.Drawing.Point(152, 96);
			this.cbTypAct.MaxDropDownItems = 20;
			this.cbTypAct.Name = "cbTypAct";
			this.cbTypAct.Size = new System.Drawing.Size(480, 24);
			this.cbTypAct.TabIndex = 1;
			this.cbTypAct.SelectedIndexChanged += new System.EventHandler(this.cbTypAct_SelectedIndexChanged);
			// 
			// lblUM
			// 
			this.lblUM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUM.Location = new System.Drawing.Point(24, 8);
			this.lblUM.Name = "lblUM";
			this.lblUM.Size = new System.Drawing.Size(120, 32);
			this.lblUM.TabIndex = 9;
			this.lblUM.Text = "Unité médicale";
			// 
			// btValid
			// 
			this.btValid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btValid.Location = new System.Drawing.Point(646, 544);
			this.btValid.Name = "btValid";
			this.btValid.Size = new System.Drawing.Size(88, 32);
			this.btValid.TabIndex = 15;
			this.btValid.Text = "Valider";
			this.btValid.Click += new System.EventHandler(this.btValid_Click);
			// 
			// btAnnuler
			// 
			this.btAnnuler.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btAnnuler.Location = new System.Drawing.Point(24, 544);
			this.btAnnuler.Name = "btAnnuler";
			this.btAnnuler.Size = new System.Drawing.Size(75, 32);
			this.btAnnuler.TabIndex = 14;
			this.btAnnuler.Text = "Annuler";
			this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.SystemColors.Highlight;
			this.dataGrid1.CaptionForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dataGrid1.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 258);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.PreferredColumnWidth = 105;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(710, 280);
			this.dataGrid1.TabIndex = 8;
			// 
			// lblTypAct
			// 
			this.lblTypAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTypAct.Location = new System.Drawing.Point(24, 88);
			this.lblTypAct.Name = "lblTypAct";
			this.lblTypAct.Size = new System.Drawing.Size(104, 32);
			this.lblTypAct.TabIndex = 10;
			this.lblTypAct.Text = "Type d\'activité";
			// 
			// lblDatEff
			// 
			this.lblDatEff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDatEff.Location = new System.Drawing.Point(24, 128);
			this.lblDatEff.Name = "lblDatEff";
			this.lblDatEff.Size = new System.Drawing.Size(128, 32);
			this.lblDatEff.TabIndex = 11;
			this.lblDatEff.Text = "Date d\'effet dd/mm/yy";
			// 
			// tbDatEff
			// 
			this.tbDatEff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbDatEff.Location = new System.Drawing.Point(152, 136);
			this.tbDatEff.MaxLength = 8;
			this.tbDatEff.Name = "tbDatEff";
			this.tbDatEff.Size = new System.Drawing.Size(104, 22);
			this.tbDatEff.TabIndex = 2;
			// 
			// lblDate
			// 
			this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDate.Location = new System.Drawing.Point(256, 136);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(120, 16);
			this.lblDate.TabIndex = 13;
			this.lblDate.Text = "(format JJMMAAAA)";
			// 
			// btEnrgt
			// 
			this.btEnrgt.BackColor = System.Drawing.Color.LightSkyBlue;
			this.btEnrgt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btEnrgt.Location = new System.Drawing.Point(24, 208);
			this.btEnrgt.Name = "btEnrgt";
			this.btEnrgt.Size = new System.Drawing.Size(88, 32);
			this.btEnrgt.TabIndex = 4;
			this.btEnrgt.Text = "Enregistrer";
			this.btEnrgt.UseVisualStyleBackColor = false;
			// 
			// btAjout
			// 
			this.btAjout.BackColor = System.Drawing.Color.LightSkyBlue;
			this.btAjout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btAjout.Location = new System.Drawing.Point(136, 208);
			this.btAjout.Name = "btAjout";
			this.btAjout.Size = new System.Drawing.Size(80, 32);
			this.btAjout.TabIndex = 5;
			this.btAjout.Text = "Ajouter";
			this.btAjout.UseVisualStyleBackColor = false;
			// 
			// btSuppr
			// 
			this.btSuppr.BackColor = System.Drawing.Color.LightSkyBlue;
			this.btSuppr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btSuppr.Location = new System.Drawing.Point(248, 208);
			this.btSuppr.Name = "btSuppr";
			this.btSuppr.Size = new System.Drawing.Size(80, 32);
			this.btSuppr.TabIndex = 6;
			this.btSuppr.Text = "Supprimer";
			this.btSuppr.UseVisualStyleBackColor = false;
			// 
			// btResFic
			// 
			this.btResFic.Enabled = false;
			this.btResFic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btResFic.Location = new System.Drawing.Point(606, 208);
			this.btResFic.Name = "btResFic";
			this.btResFic.Size = new System.Drawing.Size(128, 32);
			this.btResFic.TabIndex = 7;
			this.btResFic.Text = "RESET FICHIER";
			this.btResFic.Visible = false;
			this.btResFic.Click += new System.EventHandler(this.btResFic_Click);
			// 
			// cbChoixUM
			// 
			this.cbChoixUM.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbChoixUM.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.cbChoixUM.Location = new System.Drawing.Point(152, 8);
			this.cbChoixUM.Name = "cbChoixUM";
			this.cbChoixUM.Size = new System.Drawing.Size(104, 28);
			this.cbChoixUM.TabIndex = 0;
			this.cbChoixUM.SelectionChangeCommitted += new System.EventHandler(this.cbChoixUM_SelectionChangeCommitted);
			// 
			// lbNbLits
			// 
			this.lbNbLits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbNbLits.Location = new System.Drawing.Point(24, 168);
			this.lbNbLits.Name = "lbNbLits";
			this.lbNbLits.Size = new System.Drawing.Size(96, 32);
			this.lbNbLits.TabIndex = 12;
			this.lbNbLits.Text = "Nombre de lits";
			// 
			// tbNbLits
			// 
			this.tbNbLits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbNbLits.Location = new System.Drawing.Point(152, 168);
			this.tbNbLits.MaxLength = 3;
			this.tbNbLits.Name = "tbNbLits";
			this.tbNbLits.Size = new System.Drawing.Size(104, 22);
			this.tbNbLits.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 32);
			this.label1.TabIndex = 16;
			this.label1.Text = "N° FINESS G.E.";
			// 
			// cbTypeHosp
			// 
			this.cbTypeHosp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbTypeHosp.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.cbTypeHosp.Location = new System.Drawing.Point(442, 162);
			this.cbTypeHosp.Name = "cbTypeHosp";
			this.cbTypeHosp.Size = new System.Drawing.Size(190, 28);
			this.cbTypeHosp.TabIndex = 19;
			// 
			// lblTypeHosp
			// 
			this.lblTypeHosp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTypeHosp.Location = new System.Drawing.Point(307, 162);
			this.lblTypeHosp.Name = "lblTypeHosp";
			this.lblTypeHosp.Size = new System.Drawing.Size(120, 32);
			this.lblTypeHosp.TabIndex = 20;
			this.lblTypeHosp.Text = "Mod. d\'hospitalisation";
			// 
			// cbChoixFinessGEO
			// 
			this.cbChoixFinessGEO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbChoixFinessGEO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbChoixFinessGEO.FormattingEnabled = true;
			this.cbChoixFinessGEO.Location = new System.Drawing.Point(152, 56);
			this.cbChoixFinessGEO.MaxLength = 9;
			this.cbChoixFinessGEO.Name = "cbChoixFinessGEO";
			this.cbChoixFinessGEO.Size = new System.Drawing.Size(207, 24);
			this.cbChoixFinessGEO.TabIndex = 21;
			// 
			// GestionUM
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.SkyBlue;
			this.ClientSize = new System.Drawing.Size(752, 592);
			this.Controls.Add(this.cbChoixFinessGEO);
			this.Controls.Add(this.cbTypeHosp);
			this.Controls.Add(this.lblTypeHosp);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbNbLits);
			this.Controls.Add(this.lbNbLits);
			this.Controls.Add(this.cbChoixUM);
			this.Controls.Add(this.btResFic);
			this.Controls.Add(this.btSuppr);
			this.Controls.Add(this.btAjout);
			this.Controls.Add(this.btEnrgt);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.tbDatEff);
			this.Controls.Add(this.lblTypAct);
			this.Controls.Add(this.lblDatEff);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.btAnnuler);
			this.Controls.Add(this.btValid);
			this.Controls.Add(this.lblUM);
			this.Controls.Add(this.cbTypAct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "GestionUM";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unités médicales";
			this.Load += new System.EventHandler(this.frEnrgt_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		//------------------------------------------------
		private void frEnrgt_Load(object sender, System.EventArgs e)
		{
            // The grid has a table only if InitializeDtGrid bound one. Without it, a warning
            // depends on ModDem and the form closes.
            DataTable dt;
            dt = (DataTable)dataGrid1.DataSource;

            if (dt != null)
            {
                dt.Dispose();
                this.Text = "Gestion des unités médicales";
            }
            else
			{
				// Only "MCO" and "SSR" show a message; any other mode closes silently.
				if (ModDem == "MCO")
				{
					System.Windows.Forms.MessageBox.Show("Vous n'avez pas accès à cette version,"+System.Environment.NewLine+"si ce n'est pas normal contacter votre support technique","Info",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				if(ModDem=="SSR")
				{
					System.Windows.Forms.MessageBox.Show("Vous n'avez pas accès à cette version","Info",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}

				this.Close();
			}
		}
		
		private void dataGrid1_Click(object sender, System.EventArgs e)
		{
			DataTable dt;
			// A separate TraitUM instance used only to reformat the stored date for display.
			TraitUM traitDate = new TraitUM();

			dataGrid1.Refresh();

			DataRow pDrAffic;
			int iNumTabAffic = Convert.ToInt32(dataGrid1.CurrentRowIndex);
			dt = (DataTable)dataGrid1.DataSource;

			// With no current row, the first row is shown; the bounds check below skips everything
			// when the table is empty.
			if (iNumTabAffic < 0)
			{
				iNumTabAffic = 0;
			}

			if (dt != null && iNumTabAffic < dt.Rows.Count)
			{
				pDrAffic = dt.Rows[iNumTabAffic];

				cbChoixUM.Text = Convert.ToString(pDrAffic["UM"]);
				cbChoixFinessGEO.Text = Convert.ToString(pDrAffic["NOFINESSGEO"]);
				if (pDrAffic["TYPE_ACTIVITE"].ToString() != "")
				{
					// Setting Text on this drop-down list selects the matching item, which fires
					// cbTypAct_SelectedIndexChanged and rebinds cbTypeHosp. The modality is
					// therefore set afterwards, against the narrowed list.
					cbTypAct.Text = Convert.ToString(pDrAffic["TYPE_ACTIVITE"]);
				}
				else
				{
					try
					{      
						// An empty stored type clears the selection; an
						// ArgumentOutOfRangeException from that is ignored.
						cbTypAct .SelectedIndex = -1; 
					}
					catch (System.ArgumentOutOfRangeException)
					{
					}
				}
				tbNbLits.Text = Convert.ToString(pDrAffic["NB_LITS"]);
				// RenvoiDate8 turns the stored effective date back into the 8-character JJMMAAAA
				// form that tbDatEff accepts (MaxLength 8).
				tbDatEff.Text = traitDate.RenvoiDate8(Convert.ToString(pDrAffic["DATE_EFFET"]).Trim());
				cbTypeHosp.SelectedValue = Convert.ToString(pDrAffic["MOD_HOSPIT"]);
			}
		}
		
		//-----------------------------------------------
		//Gestion du boutton valider
		//-----------------------------------------------
		private void btValid_Click(object sender, System.EventArgs e)
		{
            DataTable dt;
		
			dt = (DataTable) dataGrid1.DataSource;

			try
			{
				// Nothing is saved, and the form stays open, unless UmExhaustif accepts the
				// current records; an exception is shown and also leaves the form open.
				if (TraitCur.UmExhaustif(oledbcDatagrid) == true)
				{
					this.Close();
						
					// MajDefTab receives the grid's current table, and only after it returns is
					// bResEnrgt set and the connection and adapter released.
					TraitCur.MajDefTab(dt);
					this.bResEnrgt = true;
					
					oledbcDatagrid.Close();
					oledbaDatagrid.Dispose();
				}
			}
			catch( System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message,"Info",MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				dt.Dispose();
			}
		}//fin de btnValider_Click
		
		//-----------------------------------------------
		//Gestion du boutton Annuler
		//-----------------------------------------------
		private void btAnnuler_Click(object sender, System.EventArgs e)
		{
			this.Close();
			// Leaves bResEnrgt false; edits already synchronised to the database by the other
			// buttons are kept.
			if (oledbcDatagrid.State == ConnectionState.Open)
			{
				oledbcDatagrid.Close();
			}
		}//fin de btnAnnuler_Click
		
		//-----------------------------------------------
		//Gestion du boutton effacer
		//-----------------------------------------------
		private void btResFic_Click(object sender, System.EventArgs e)
		{
			// Reachable only if btResFic is made visible and enabled, since the designer hides and
			// disables it.
			_affichUM.Initialise();
			_affichUM.Affiche();
		}//fin de btnEffacer_Click
		
		//-----------------------------------------------
		//Gestion du boutton enregistrer
		//-----------------------------------------------
		private void btEnrgt_Click(object sender, System.EventArgs e)
		{
            DataTable dt;
		
			dt = (DataTable) dataGrid1.DataSource;
			
			try
			{
				// The checks run in a fixed order: a selected row, a valid FINESS GEO, a type, a
				// valid date, a modality, then an empty or numeric bed count. Each failure stops
				// the save, and a bad date, bed count or FINESS clears its field.
				int iNumTab = Convert.ToInt32(dataGrid1.CurrentRowIndex);
				
				if (iNumTab < 0)
				{
					System.Windows.Forms.MessageBox.Show("Vous devez sélectionner une UM dans le tableau 'Liste des unités médicales'", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// Test sur le format numerique du finess
                else if (TraitCur.IsFiness(this.cbChoixFinessGEO.Text) == true)
                {
                    if (this.cbTypAct.Text != "")
                    {
                        // Test sur la validité de la date
                        if (TraitCur.ValidDate(this.tbDatEff.Text) == true)
                        {
                            if (this.cbTypeHosp.Text != "")
                            {
                                // Test sur le format numérique du nb de lits
                                if (this.tbNbLits.Text == "" || (TraitCur.ValidNumerique(this.tbNbLits.Text) == true))
                                {
                                    DataRow pDrEnrgt = dt.Rows[iNumTab];
                                    // RenvoiDate10 converts the 8-character input into the
                                    // 10-character stored form, which is also what the duplicate
                                    // check compares.
                                    string sDateEffet = TraitCur.RenvoiDate10(this.tbDatEff.Text);

                                    // RenvoiNbMemeCarDate gets the row's ID, UM and new date; only
                                    // a count of 0 allows the update, otherwise nothing happens
                                    // and no message is shown here.
                                    if (TraitCur.RenvoiNbMemeCarDate(pDrEnrgt["ID"].ToString(), pDrEnrgt["UM"].ToString(), sDateEffet, "MCO") == 0)
                                    {
                                        // Test sur l'existence d'un choix pour une UM
                                        if (this.AllerUMChoisi(this.cbChoixUM.Text) != -1)
                                        {
                                            if (string.IsNullOrEmpty(this.cbChoixFinessGEO.Text.Trim()))
                                            {
                                                pDrEnrgt["NOFINESSGEO"] = "        ";
                                            }
                                            else
                                            {
                                                // Left-padding to 9 characters keeps numbers
                                                // right-aligned; for example, "12345678" is stored
                                                // as " 12345678".
                                                pDrEnrgt["NOFINESSGEO"] = this.cbChoixFinessGEO.Text.PadLeft(9, ' ');
                                            }

                                            pDrEnrgt["DATE_EFFET"] = sDateEffet;

                                            if (string.IsNullOrEmpty(this.tbNbLits.Text.Trim()))
                                            {
                                                pDrEnrgt["NB_LITS"] = tbNbLits.Text;
                                            }
                                            else
                                            {
                                                // A numeric bed count is stored as four zero-padded
                                                // digits, so "12" becomes "0012"; an empty entry is
                                                // stored as typed.
                                                pDrEnrgt["NB_LITS"] = System.Convert.ToInt32(this.tbNbLits.Text).ToString("0000");
                                            }

                                            pDrEnrgt["TYPE_ACTIVITE"] = this.cbTypAct.Text;
                                            pDrEnrgt["MOD_HOSPIT"] = this.cbTypeHosp.SelectedValue;

                                            // Writes the change at once; on failure
                                            // SynchronisationBase rolls back every pending change
                                            // in the table.
                                            SynchronisationBase(dt, oledbaDatagrid);
                                        }
                                        else
                                        {
                                            this.btAjout.PerformClick();
                                        }
                                    }
                                }
                                else
                                {
                                    this.tbNbLits.Text = "";
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Veuillez renseigner la modalité d'hospitalisation");
                            }
                        }
                        else
                        {
                            this.tbDatEff.Text = "";
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Veuillez renseigner le type d'activité");
                    }
                }
				else //Finess non valide
				{
					if (this.cbChoixFinessGEO.Text == "")
					{
						System.Windows.Forms.MessageBox.Show("N° finess du GE vide");
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("N° finess du GE non valide");
					}
				    this.cbChoixFinessGEO.Text = "";
				}
			}
            catch (System.Exception excep)
            {
                System.Windows.Forms.MessageBox.Show(excep.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The bound table is disposed, but it stays bound to the grid.
                dt.Dispose();
            }
		} //fin du bouton Enregistrer.
		
		//-----------------------------------------------
		//Gestion du boutton Ajouter
		//-----------------------------------------------
		private void btAjout_Click(object sender, System.EventArgs e)
		{
			DataTable dt;
			DataRow drAjout;
			int iNumLigneAjt;
		
			dt = (DataTable) dataGrid1.DataSource;

			// Test sur la validité de la date
			if (TraitCur.ValidDate(this.tbDatEff.Text) == true)
			{
				if (this.cbTypAct.Text != "")
				{
					// Test sur le format numérique du nb de lits
					if (this.tbNbLits.Text == "" || (TraitCur.ValidNumerique(this.tbNbLits.Text) == true))
					{
						drAjout = dt.NewRow();
						drAjout["UM"] = this.cbChoixUM.Text;

						if (string.IsNullOrEmpty(this.cbChoixFinessGEO.Text.Trim()))
						{
							drAjout["NOFINESSGEO"] = "        ";
						}
						else
						{
							drAjout["NOFINESSGEO"] = this.cbChoixFinessGEO.Text.PadLeft(9, ' ');
						}

						drAjout["TYPE_ACTIVITE"] = this.cbTypAct.Text;

						if (string.IsNullOrEmpty(this.tbNbLits.Text.Trim()))
						{
							drAjout["NB_LITS"] = this.tbNbLits.Text;
						}
						else
						{
							drAjout["NB_LITS"] = System.Convert.ToInt32(this.tbNbLits.Text).ToString("0000");
						}

						drAjout["DATE_EFFET"] = TraitCur.RenvoiDate10(this.tbDatEff.Text);
						drAjout["MOD_HOSPIT"] = this.cbTypeHosp.SelectedValue ?? DBNull.Value;

						// An empty ID is passed because the new row has none yet; a count other
						// than 0 leaves the row unadded, with no message here.
						if (TraitCur.RenvoiNbMemeCarDate("", drAjout["UM"].ToString(), drAjout["DATE_EFFET"].ToString(), "UM_ENREG") == 0)
						{
							dt.Rows.Add(drAjout);
							SynchronisationBase(dt, oledbaDatagrid);

							// After the insert, the UM list and the grid are both reloaded from
							// the database, and the grid then moves to the first row whose trimmed
							// UM matches the UM text.
							InitializeCbChoixUM(this.cbChoixUM.Text);
							dataGrid1.DataSource = RefreshDgrid();
							iNumLigneAjt = this.AllerUMChoisi(this.cbChoixUM.Text);

							dataGrid1.CurrentRowIndex = iNumLigneAjt;
							dataGrid1.Select(iNumLigneAjt);
						}
					}
					else
					{
						    this.tbNbLits.Text=("");
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Veuillez renseigner le type d'activité");
				}
			}
			// erreur Date
			else
			{
				this.tbDatEff.Text=("");
			}

			// After a successful add this disposes the previous table, since the grid is by then
			// bound to the fresh one from RefreshDgrid.
			dt.Dispose();
		} //fin du bouton Ajouter.
		
		//--------------------------------------------------------
		//Gestion du boutton Supprimer
		//--------------------------------------------------------
		private void btSuppr_Click(object sender, System.EventArgs e)
		{
            DataTable dt;
			int iNumTabSuppr;
			DataRow pDrSuppr;
		
			dt = (DataTable) dataGrid1.DataSource;
			//Determiner si la ligne a été selectionnée
			//en testant le numero de ligne du tableau <ou DataRow>.
			iNumTabSuppr = dataGrid1.CurrentRowIndex;
			if (iNumTabSuppr < 0)
			{
				System.Windows.Forms.MessageBox.Show("Vous devez sélectionner une UM dans le tableau 'Liste des unités médicales'", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				pDrSuppr = dt.Rows[iNumTabSuppr];
				// Delete only marks the row; the following Update sends the DELETE, and
				// AcceptChanges then removes the row from the table.
				pDrSuppr.Delete();
			}
			SynchronisationBase(dt, oledbaDatagrid);
			dt.Dispose();
		} //fin du bouton Supprimer.
		
		/// <summary>
		/// Permet de synchroniser la base avec le tableau des UM à la suite d'une action.
		/// </summary>
		/// <param name="dtDatagrid"></param>
		/// <param name="ole"></param>
		private void SynchronisationBase(DataTable dtDatagrid, OleDbDataAdapter ole)
		{

			// If Open throws, the exception is outside the try below and reaches the calling
			// handler.
			if (oledbcDatagrid.State == ConnectionState.Closed)
			{
				oledbcDatagrid.Open();
			}

			try
			{
                    // Update sends every inserted, modified and deleted row through the adapter's
                    // commands; AcceptChanges makes those rows current, so they are not sent
                    // again.
                    ole.Update(dtDatagrid);
                    dtDatagrid.AcceptChanges();
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(Convert.ToString(e.Message));
				// RejectChanges returns all pending rows to their last accepted values, so the
				// grid again matches what the database last accepted.
				dtDatagrid.RejectChanges();
			}
			finally
			{
				// The connection is closed whether or not the update succeeded.
				oledbcDatagrid.Close();
			}
		}
		//------------------------------------------------
		// Sélection d'une ligne pour remplissage des champs
		//------------------------------------------------
		private int AllerUMChoisi(string sUM)
		{
			DataRow pDrChoix;
			int iNumChoix;

            DataTable dt;

			dt = (DataTable) dataGrid1.DataSource;

			iNumChoix = 0;
			
			try
			{	
				// Linear scan over the rows by position, comparing each trimmed UM with sUM as
				// given (sUM itself is not trimmed). Running past the last row makes the Rows
				// indexer throw IndexOutOfRangeException, which becomes -1. For example, with rows
				// "A" and "B", "B" gives 1, while "C" or an empty table gives -1.
				pDrChoix= dt.Rows[iNumChoix];

				while (Convert.ToString((pDrChoix["UM"]).ToString().Trim()) != sUM)
				{
					iNumChoix++;
					pDrChoix= dt.Rows[iNumChoix];
				}
			}
			catch (System.IndexOutOfRangeException) 
			{
				iNumChoix = -1;
			}
			
			dt.Dispose();
			
			return (iNumChoix);
			
		}//fin du choix
		
		
        /// <summary>
        /// Permet de réinitialiser le tableau graphique à partir du tableau récapitulatif de l'odbc
        /// </summary>
        /// <returns></returns>
        private DataTable RefreshDgrid()
        {
                DataTable dt;
                // A new table each time, named "UM" so the existing table style still applies once
                // the caller binds it.
                dt = new DataTable("UM");

                if (oledbcDatagrid.State == ConnectionState.Closed)
                {
                    oledbcDatagrid.Open();
                }
                // The grid is unbound first; the caller is expected to bind the returned table.
                dataGrid1.DataSource = null;
                
                oledbaDatagrid.Fill(dt);
                oledbcDatagrid.Close();
                return dt;
        }

		//------------------------------------------------
		private void cbTypAct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// tbNbLits is re-enabled on every type change.
			tbNbLits.Enabled = true;
			// The first three characters of the type text select the allowed modalities; for
			// example, "ABCxyz" passes "ABC". Text shorter than three characters makes Substring
			// throw.
			MajCbBoxModHosp(this.cbTypAct.Text.Substring(0,3));
		}

		private void cbChoixUM_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			DataTable dt;
            dt = (DataTable)dataGrid1.DataSource;
			string nomUM = cbChoixUM.Text;

            try
            {
                // AllerUMChoisi returns -1 for a UM with no row, and the grid is then asked to
                // move to that position.
                int iNumLigneAjt =this.AllerUMChoisi(nomUM);

                if (dataGrid1.CurrentRowIndex  > -1)
                {
                    // The previous row is unselected so that only the chosen UM's row stays
                    // highlighted.
                    dataGrid1.UnSelect(dataGrid1.CurrentRowIndex);
                }
            
                dataGrid1.CurrentRowIndex = iNumLigneAjt;
                dataGrid1.Select(iNumLigneAjt);

            }
            catch (System.IndexOutOfRangeException)
            {
                // Reached if moving to the row raises IndexOutOfRangeException. The fields are
                // cleared for a new entry on this UM, and the grid is reloaded from the database.
                this.cbChoixUM.Text = nomUM;
                this.tbDatEff.Text = "";
                this.tbNbLits.Text = "";
                this.cbTypAct.Text = "[Choix..]";
                this.cbTypeHosp.Text = "";
                dataGrid1.DataSource = RefreshDgrid();
            }

            dt.Dispose();

		}
	}
}

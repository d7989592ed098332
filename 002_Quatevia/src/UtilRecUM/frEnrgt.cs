/*
 * Windows Forms dialog for entering and editing medical-unit records. The records sit in an OLE DB
 * table shown in a read-only grid. Initialise must run after OCnfCur and OTraitCurr are set: it
 * builds the controls, loads the grid through the adapter that OTraitCurr provides, and fills the
 * choice lists. Selecting a grid row copies that row into the input controls. The three blue
 * buttons validate those inputs, change the bound DataTable and write it straight back through
 * MajBase. Validation hands the table to OTraitCurr.MajDefTab and sets bResEnrgt for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace UtilRecUM
{
    public class frEnrgt : System.Windows.Forms.Form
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

        private System.Data.OleDb.OleDbConnection oledbcDatagrid;

        private System.Data.OleDb.OleDbDataAdapter oledbaDatagrid;

        private System.Windows.Forms.Label lbNbLits;

        private System.Windows.Forms.TextBox tbNbLits;
        /// <summary>
        /// Set to true only in btValid_Click, after the exhaustiveness check passes and the table
        /// has been handed to MajDefTab; it stays false on cancel or on a failed check.
        /// </summary>
        public System.Boolean bResEnrgt;

        /// <summary>
        /// Mode given to the constructor, compared with "CRE" and "MOD" in the Load handler and
        /// passed on to CreaDtGridEnrgt.
        /// </summary>
        private string sModDem;
        private ETAPESTT.TraitUM TraitCurr;
        /// <summary>
        /// Display helper that receives the configuration and TraitUM in Initialise and is used
        /// only by the "Resume fichier" button.
        /// </summary>
        private ETAPESTT.AffichUM OAffichCurr;
        private Configuration.Config CnfCurr;

        /// <summary>
        /// The constructor does not build the controls; Initialise must be called before the form
        /// is shown.
        /// </summary>
        public frEnrgt(string sMode)
        {
            bResEnrgt = false;
            sModDem = sMode;
            OAffichCurr = new ETAPESTT.AffichUM();
        }

        private System.Windows.Forms.ComboBox cbTypeHosp;

        private System.Windows.Forms.ComboBox cbChoixFinessGEO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTypeHosp;

        public Configuration.Config OCnfCur
        {
            get { return CnfCurr; }
            set { CnfCurr = value; }
        }

        public ETAPESTT.TraitUM OTraitCurr
        {
            get { return TraitCurr; }
            set { TraitCurr = value; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Two steps depend on this order. The connection must exist before MajDGridCT, because
        /// CreaAdaptateur passes it to OTraitCurr. The handlers are attached only after
        /// InitializeComponent has created the controls. The Click and CurrentCellChanged events of
        /// the grid share one handler.
        /// </summary>
        public void Initialise()
        {
            OAffichCurr.OCnfCur = OCnfCur;
            OAffichCurr.OTraitUM = OTraitCurr;
            oledbcDatagrid = new OleDbConnection(OTraitCurr.DataConnexion);

            InitializeComponent();

            btEnrgt.Click += new System.EventHandler(this.btEnrgt_Click);
            dataGrid1.Click += new EventHandler(dataGrid1_CurrentCellChanged);
            dataGrid1.CurrentCellChanged += new EventHandler(dataGrid1_CurrentCellChanged);
            btAjout.Click += new System.EventHandler(this.BtAjout_Click);
            btSuppr.Click += new System.EventHandler(this.btSuppr_Click);

            // The grid is loaded first, so the combo boxes filled next are bound while a table
            // already exists. cbTypeHosp starts on the full reference list, and MajCaractAff(null)
            // binds the UM list without preselecting a value.
            MajDGridCT(sModDem);
            AfficheTypesActivite();
            AfficheDonneesDomaines();
            JoursTravailles();
            MajCaractAff(null);
        }

        /// <summary>
        /// Remplit la liste des types d'activité
        /// </summary>
        private void AfficheTypesActivite()
        {
            try
            {
                // The combo is filled through Items, not DataSource, so these ValueMember settings
                // do not drive what it shows.
                cbTypAct.ValueMember = "CodAct";
                cbTypAct.ValueMember = "LibAct";
                // Each row contributes its TypAct column as display text. Duplicates are not
                // filtered here, so distinctness rests on RenvoiTabRefDistinct.
                DataTable dtTypAct = OTraitCurr.RenvoiTabRefDistinct();
                for (int i = 0; i < dtTypAct.Rows.Count; i++)
                    cbTypAct.Items.Add(dtTypAct.Rows[i]["TypAct"].ToString());
            }
            catch
            {
                MessageBox.Show("Mise à jour des types d'activité", "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Remplit la liste des numéros Finess géographiques
        /// </summary>
        private void AfficheDonneesDomaines()
        {
            try
            {
                // Looks up every entry whose legal-entity Finess column matches the current
                // Finess. Only entries with Mco equal to "O" are kept, and each establishment
                // number is listed once.
                List<ControlFiness.CtrlFiness> LstFiness = OTraitCurr.CtrlFiness.RechListFinessParCol(ControlFiness.NomColonne.NoFinessEj, OTraitCurr.Finess);
                var TabFin = LstFiness.Where(lst => lst.Mco == "O").Select(lst => lst.NoFinessEta).Distinct();
                foreach (string sFinessGeo in TabFin) cbChoixFinessGEO.Items.Add(sFinessGeo);
            }
            catch (Exception lRet)
            {
                MessageBox.Show("Affiche Donnees Domaines " + Environment.NewLine + lRet.Message, "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rebinds cbTypeHosp to the hospitalisation modes allowed for the given activity code.
        /// JoursTravailles binds the same combo to the full list instead.
        /// </summary>
        private void MajCodeFedoAutorises(string sTypAct)
        {
            try
            {
                cbTypeHosp.DataSource = OTraitCurr.RenvoiModHospAutorises(sTypAct);
                cbTypeHosp.DisplayMember = "ModHosp";
                cbTypeHosp.ValueMember = "CodeModHosp";
            }
            catch
            {
                MessageBox.Show("Mise à jour des types PMSI ", "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void JoursTravailles()
        {
            try
            {
                cbTypeHosp.DataSource = OTraitCurr.RenvoiTabRefModHosp();
                cbTypeHosp.DisplayMember = "ModHosp";
                cbTypeHosp.ValueMember = "CodeModHosp";
            }
            catch
            {
                MessageBox.Show("Mise à jour des types PMSI >", "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void MajCaractAff(string sChoixUM)
        {
            try
            {
                // The UM list is re-read on each call, so a newly added UM shows up. A non-empty
                // sChoixUM is reselected after the rebinding.
                cbChoixUM.DataSource = OTraitCurr.RenvoiUMPst();
                cbChoixUM.DisplayMember = "UM";
                cbChoixUM.ValueMember = "UM";
                if (!string.IsNullOrEmpty(sChoixUM))
                    cbChoixUM.SelectedValue = sChoixUM;
            }
            catch
            {
                MessageBox.Show("Mise à jour des caractéristique", "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks OTraitCurr to prepare the grid source for the mode and builds the adapter over the
        /// form's connection. It then loads the table and adds a style that matches the table by
        /// name.
        /// </summary>
        private void MajDGridCT(string fin)
        {
            OTraitCurr.CreaDtGridEnrgt(fin);
            oledbaDatagrid = CreaAdaptateur();
            dataGrid1.DataSource = ChargeTable();
            dataGrid1.TableStyles.Add(CreaPresentationDataGrid((DataTable)dataGrid1.DataSource));
        }

        /// <summary> 
        /// Creation du format d'une colonne
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        DataGridColumnStyle CreaColumnDataGrid(string str)
        {
            // Every column is read-only. Columns not listed below keep their mapping name as the
            // default header and the default width.
            DataGridTextBoxColumn dgtbClm = new DataGridTextBoxColumn();

            dgtbClm.MappingName = str;
            dgtbClm.ReadOnly = true;

            if (str == null)
                return dgtbClm;

            switch (str)
            {
                case "TNv_nofiness":
                    dgtbClm.HeaderText = str;
                    // A width of 0 keeps the Finess column in the table but hides it from view.
                    dgtbClm.Width = 0;
                    break;
                case "TNv_Client":
                    dgtbClm.HeaderText = str;
                    dgtbClm.Width = 60;
                    break;
                case "TNv_EtabGeo":
                    dgtbClm.HeaderText = "Code Finess Géo";
                    dgtbClm.Alignment = HorizontalAlignment.Center;
                    dgtbClm.Width = 105;
                    break;
                case "TNv_TypActiv":
                    dgtbClm.HeaderText = "Type Activité";
                    dgtbClm.Width = 155;
                    break;
                case "TNv_NbGlobLit":
                    dgtbClm.HeaderText = "Nb LitsPlaces Global";
                    dgtbClm.Alignment = HorizontalAlignment.Center;
                    dgtbClm.Width = 95;
                    break;
                case "TNv_DateEff":
                    dgtbClm.HeaderText = "Date Effet";
                    dgtbClm.Alignment = HorizontalAlignment.Center;
                    dgtbClm.Width = 130;
                    break;
                case "TNv_TypModHosp":
                    dgtbClm.HeaderText = "Type de prestation";
                    dgtbClm.Alignment = HorizontalAlignment.Center;
                    dgtbClm.Width = 140;
                    break;
            }

            return dgtbClm;
        }

        /// <summary> 
        /// Creation du format datagrid
        /// </summary>
        /// <returns></returns>
        DataGridTableStyle CreaPresentationDataGrid(DataTable dtEnrgt)
        {
            DataGridTableStyle dgstls = new DataGridTableStyle();

            // The style only applies if MappingName equals the table name, so it relies on
            // ChargeTable always naming the table "TabEnrgtUM".
            dgstls.MappingName = dtEnrgt.TableName;
            dgstls.AllowSorting = false;

            dgstls.SelectionBackColor = Color.Thistle;
            dgstls.SelectionForeColor = Color.Indigo;

            foreach (DataColumn dataColumn in dtEnrgt.Columns)
                dgstls.GridColumnStyles.Add(CreaColumnDataGrid(dataColumn.ColumnName));

            // Callers add the returned style to dataGrid1.TableStyles. MajDGridCT does this once,
            // and later reloads keep the same table name so the style still matches.
            return dgstls;
        }

        private OleDbDataAdapter CreaAdaptateur()
        {
            return OTraitCurr.CreaOleDatagrid(oledbcDatagrid);
        }

        /// <summary>
        /// Defaire toutes les ressources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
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
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 32);
            this.label1.TabIndex = 16;
            this.label1.Text = "No Finess Geo:";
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
            this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGrid1.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(24, 258);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.PreferredColumnWidth = 105;
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(710, 280);
            this.dataGrid1.TabIndex = 8;
            // 
            // btAjout
            // 
            this.btAjout.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btAjout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.btSuppr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.btResFic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btResFic.Location = new System.Drawing.Point(606, 208);
            this.btResFic.Name = "btResFic";
            this.btResFic.Size = new System.Drawing.Size(128, 32);
            this.btResFic.TabIndex = 7;
            this.btResFic.Text = "Resume fichier";
            this.btResFic.Visible = false;
            this.btResFic.Click += new System.EventHandler(this.btResFic_Click);
            // 
            // btValid
            // 
            this.btValid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btValid.Location = new System.Drawing.Point(646, 544);
            this.btValid.Name = "btValid";
            this.btValid.Size = new System.Drawing.Size(88, 32);
            this.btValid.TabIndex = 15;
            this.btValid.Text = "Enrgt Excel";
            this.btValid.Click += new System.EventHandler(this.btValid_Click);
            // 
            // btAnnuler
            // 
            this.btAnnuler.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAnnuler.Location = new System.Drawing.Point(24, 544);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(75, 32);
            this.btAnnuler.TabIndex = 14;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
            // 
            // lblUM
            // 
            this.lblUM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUM.Location = new System.Drawing.Point(24, 8);
            this.lblUM.Name = "lblUM";
            this.lblUM.Size = new System.Drawing.Size(120, 32);
            this.lblUM.TabIndex = 9;
            this.lblUM.Text = "Unite Médicale";
            // 
            // lblTypAct
            // 
            this.lblTypAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypAct.Location = new System.Drawing.Point(24, 88);
            this.lblTypAct.Name = "lblTypAct";
            this.lblTypAct.Size = new System.Drawing.Size(104, 32);
            this.lblTypAct.TabIndex = 10;
            this.lblTypAct.Text = "Type d\'activité";
            // 
            // lblDatEff
            // 
            this.lblDatEff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatEff.Location = new System.Drawing.Point(24, 128);
            this.lblDatEff.Name = "lblDatEff";
            this.lblDatEff.Size = new System.Drawing.Size(128, 32);
            this.lblDatEff.TabIndex = 11;
            this.lblDatEff.Text = "Date effet";
            // 
            // cbTypAct
            // 
            this.cbTypAct.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbTypAct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTypAct.Location = new System.Drawing.Point(152, 96);
            this.cbTypAct.MaxDropDownItems = 20;
            this.cbTypAct.Name = "cbTypAct";
            this.cbTypAct.Size = new System.Drawing.Size(480, 24);
            this.cbTypAct.TabIndex = 1;
            this.cbTypAct.SelectedIndexChanged += new System.EventHandler(this.cbTypAct_SelectedIndexChanged);
            // 
            // tbDatEff
            // 
            this.tbDatEff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatEff.Location = new System.Drawing.Point(152, 136);
            this.tbDatEff.MaxLength = 8;
            this.tbDatEff.Name = "tbDatEff";
            this.tbDatEff.Size = new System.Drawing.Size(104, 22);
            this.tbDatEff.TabIndex = 2;
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(256, 136);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(120, 16);
            this.lblDate.TabIndex = 13;
            this.lblDate.Text = "Date aa/mm/jj";
            // 
            // btEnrgt
            // 
            this.btEnrgt.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btEnrgt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEnrgt.Location = new System.Drawing.Point(24, 208);
            this.btEnrgt.Name = "btEnrgt";
            this.btEnrgt.Size = new System.Drawing.Size(88, 32);
            this.btEnrgt.TabIndex = 4;
            this.btEnrgt.Text = "Liste à ajouter";
            this.btEnrgt.UseVisualStyleBackColor = false;
            // 
            // cbChoixUM
            // 
            this.cbChoixUM.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbChoixUM.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.cbChoixUM.Location = new System.Drawing.Point(152, 8);
            this.cbChoixUM.Name = "cbChoixUM";
            this.cbChoixUM.Size = new System.Drawing.Size(104, 28);
            this.cbChoixUM.TabIndex = 0;
            this.cbChoixUM.SelectionChangeCommitted += new System.EventHandler(this.cbChoixUM_SelectionChangeCommitted);
            // 
            // lbNbLits
            // 
            this.lbNbLits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNbLits.Location = new System.Drawing.Point(24, 168);
            this.lbNbLits.Name = "lbNbLits";
            this.lbNbLits.Size = new System.Drawing.Size(96, 32);
            this.lbNbLits.TabIndex = 12;
            this.lbNbLits.Text = "Nombre de lits/places";
            // 
            // tbNbLits
            // 
            this.tbNbLits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNbLits.Location = new System.Drawing.Point(152, 168);
            this.tbNbLits.MaxLength = 3;
            this.tbNbLits.Name = "tbNbLits";
            this.tbNbLits.Size = new System.Drawing.Size(104, 22);
            this.tbNbLits.TabIndex = 3;
            // 
            // cbTypeHosp
            // 
            this.cbTypeHosp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTypeHosp.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.cbTypeHosp.Location = new System.Drawing.Point(442, 162);
            this.cbTypeHosp.Name = "cbTypeHosp";
            this.cbTypeHosp.Size = new System.Drawing.Size(190, 28);
            this.cbTypeHosp.TabIndex = 19;
            this.cbTypeHosp.SelectedIndexChanged += new System.EventHandler(this.cbTypeHosp_SelectedIndexChanged);
            // 
            // cbChoixFinessGEO
            // 
            this.cbChoixFinessGEO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChoixFinessGEO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbChoixFinessGEO.FormattingEnabled = true;
            this.cbChoixFinessGEO.Location = new System.Drawing.Point(152, 56);
            this.cbChoixFinessGEO.MaxLength = 9;
            this.cbChoixFinessGEO.Name = "cbChoixFinessGEO";
            this.cbChoixFinessGEO.Size = new System.Drawing.Size(207, 24);
            this.cbChoixFinessGEO.TabIndex = 21;
            // 
            // lblTypeHosp
            // 
            this.lblTypeHosp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeHosp.Location = new System.Drawing.Point(307, 162);
            this.lblTypeHosp.Name = "lblTypeHosp";
            this.lblTypeHosp.Size = new System.Drawing.Size(120, 32);
            this.lblTypeHosp.TabIndex = 20;
            this.lblTypeHosp.Text = "Type prestation";
            // 
            // frEnrgt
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
            this.MaximizeBox = false;
            this.Name = "frEnrgt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enregistrement des UM";
            this.Load += new System.EventHandler(this.frEnrgt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// When the grid holds a table, the form is renamed for data entry. Otherwise it warns
        /// according to the mode and closes before the user can act.
        /// </summary>
        private void frEnrgt_Load(object o, EventArgs ev)
        {
            DataTable dtEnrgt = new DataTable();

            dtEnrgt = (DataTable)dataGrid1.DataSource;
            if (dtEnrgt != null)
            {
                dtEnrgt.Dispose();
                Text = "Saisie des unités médicales";
                return;
            }

            if (sModDem == "CRE")
                MessageBox.Show("Aucune unité médicale disponible : la création est impossible", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (sModDem == "MOD")
                MessageBox.Show("Aucune unité médicale disponible : la modification des enregistrements est impossible", "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            Close();
        }

        /// <summary>
        /// Nothing is saved unless UmExhaustif returns true for the connection. An exception in
        /// either call is shown as a warning, and bResEnrgt stays false.
        /// </summary>
        private void btValid_Click(object o, EventArgs ev)
        {
            DataTable dtEnrgt = new DataTable();

            dtEnrgt = (DataTable)dataGrid1.DataSource;

            try
            {
                if (OTraitCurr.UmExhaustif(oledbcDatagrid))
                {
                    Close();
                    OTraitCurr.MajDefTab(dtEnrgt);
                    bResEnrgt = true;
                    oledbcDatagrid.Close();
                    oledbaDatagrid.Dispose();
                }
            }
            catch (Exception appExc)
            {
                MessageBox.Show(appExc.Message, "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                dtEnrgt.Dispose();
            }
        }

        /// <summary>
        /// Closes without touching bResEnrgt. The connection is closed only if it is still open.
        /// </summary>
        private void btAnnuler_Click(object o, EventArgs ev)
        {
            Close();

            if (oledbcDatagrid.State == ConnectionState.Open)
            {
                oledbcDatagrid.Close();
            }
        }

        /// <summary>
        /// Bound to btResFic, which InitializeComponent creates disabled and hidden.
        /// </summary>
        private void btResFic_Click(object o, EventArgs ev)
        {
            OAffichCurr.Initialise();
            OAffichCurr.Affiche();
        }

        /// <summary> 
        /// Modification de la ligne sélectionnée
        /// </summary>
        /// <param name="o">Param1</param>
        /// <param name="ev">Param2</param>
        private void btEnrgt_Click(object o, EventArgs ev)
        {
            DataTable dtEnrgt = new DataTable();

            dtEnrgt = (DataTable)dataGrid1.DataSource;

            try
            {
                int irowselect = dataGrid1.CurrentRowIndex;

                if (irowselect < 0)
                {
                    MessageBox.Show("Il faut sélectionner une ligne", "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (OTraitCurr.IsFiness(cbChoixFinessGEO.Text))
                {
                    if (cbTypAct.Text != "")
                    {
                        if (OTraitCurr.ValidDate(tbDatEff.Text))
                        {
                            if (cbTypeHosp.Text != "")
                            {
                                // An empty bed count is accepted. Anything else must pass
                                // ValidNumerique.
                                if (tbNbLits.Text == "" || OTraitCurr.ValidNumerique(tbNbLits.Text))
                                {
                                    DataRow drNewTest = dtEnrgt.Rows[irowselect];
                                    // The typed date is converted once here, so the same value
                                    // feeds both the conflict check and the TNv_DateEff column.
                                    string sDateEff = OTraitCurr.RenvoiDate10(tbDatEff.Text);

                                    if (OTraitCurr.RenvoiNbMemeCarDate(drNewTest["TNv_nofiness"].ToString(), drNewTest["TNv_Client"].ToString(), sDateEff, "MOD") == 0)
                                    {
                                        // If the UM typed in the combo has no row in the table
                                        // yet, the edit turns into an add through the Ajouter
                                        // button's handler.
                                        if (RechercheLigneUM(cbChoixUM.Text) != -1)
                                        {
                                            // A blank Finess is stored as nine spaces, and any
                                            // other value is right-aligned to nine characters, so
                                            // "12345" becomes "    12345".
                                            if (cbChoixFinessGEO.Text.Trim() == "")
                                                drNewTest["TNv_EtabGeo"] = "         ";
                                            else
                                                drNewTest["TNv_EtabGeo"] = cbChoixFinessGEO.Text.PadLeft(9, ' ');

                                            drNewTest["TNv_DateEff"] = sDateEff;

                                            // The bed count is stored as three digits, so "7"
                                            // becomes "007". An empty box is stored as empty text.
                                            if (tbNbLits.Text.Trim() == "")
                                                drNewTest["TNv_NbGlobLit"] = tbNbLits.Text;
                                            else
                                                drNewTest["TNv_NbGlobLit"] = Convert.ToInt32(tbNbLits.Text).ToString("000");

                                            drNewTest["TNv_TypActiv"] = cbTypAct.Text;
                                            drNewTest["TNv_TypModHosp"] = cbTypeHosp.SelectedValue;
                                            MajBase(dtEnrgt, oledbaDatagrid);
                                        }
                                        else
                                        {
                                            btAjout.PerformClick();
                                        }
                                    }
                                }
                                else
                                {
                                    tbNbLits.Text = "";
                                }
                            }
                            else
                            {
                                MessageBox.Show("Le type de prestation doit être renseigné");
                            }
                        }
                        else
                        {
                            tbDatEff.Text = "";
                        }
                    }
                    else
                    {
                        MessageBox.Show("Le type d'activité doit être renseigné");
                    }
                }
                else
                {
                    // The message depends on whether the field was left empty or held an invalid
                    // number. Either way the field is cleared.
                    if (cbChoixFinessGEO.Text == "")
                        MessageBox.Show("Le numéro Finess géographique doit être renseigné");
                    else
                        MessageBox.Show("Le numéro Finess géographique n'est pas valide");
                    cbChoixFinessGEO.Text = "";
                }
            }
            catch (Exception appExc)
            {
                MessageBox.Show(appExc.Message, "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                dtEnrgt.Dispose();
            }
        }

        /// <summary>
        /// Unlike the edit button, this handler does not validate the Finess number and does not
        /// require a service type. A missing service type is stored as DBNull.
        /// </summary>
        private void BtAjout_Click(object o, EventArgs ev)
        {
            DataTable didiTest;
            DataRow drNewTest;
            int irowselect;

            didiTest = (DataTable)dataGrid1.DataSource;

            if (!OTraitCurr.ValidDate(tbDatEff.Text))
            {
                tbDatEff.Text = "";
            }
            else if (cbTypAct.Text == "")
            {
                MessageBox.Show("Le type d'activité doit être renseigné");
            }
            else if (tbNbLits.Text != "" && !OTraitCurr.ValidNumerique(tbNbLits.Text))
            {
                tbNbLits.Text = "";
            }
            else
            {
                drNewTest = didiTest.NewRow();
                drNewTest["TNv_Client"] = cbChoixUM.Text;

                if (cbChoixFinessGEO.Text.Trim() == "")
                    drNewTest["TNv_EtabGeo"] = "         ";
                else
                    drNewTest["TNv_EtabGeo"] = cbChoixFinessGEO.Text.PadLeft(9, ' ');

                drNewTest["TNv_TypActiv"] = cbTypAct.Text;

                if (tbNbLits.Text.Trim() == "")
                    drNewTest["TNv_NbGlobLit"] = tbNbLits.Text;
                else
                    drNewTest["TNv_NbGlobLit"] = Convert.ToInt32(tbNbLits.Text).ToString("000");

                drNewTest["TNv_DateEff"] = OTraitCurr.RenvoiDate10(tbDatEff.Text);
                drNewTest["TNv_TypModHosp"] = cbTypeHosp.SelectedValue ?? DBNull.Value;

                // The duplicate check uses "AJO" mode and an empty Finess. The row is added only
                // when RenvoiNbMemeCarDate returns 0, and nothing is shown to the user otherwise.
                if (OTraitCurr.RenvoiNbMemeCarDate("", drNewTest["TNv_Client"].ToString(), drNewTest["TNv_DateEff"].ToString(), "AJO") == 0)
                {
                    didiTest.Rows.Add(drNewTest);
                    // After saving, the UM list is rebound so the new UM appears and stays
                    // selected. The grid is then reloaded from the database and moved to the first
                    // row of that UM.
                    MajBase(didiTest, oledbaDatagrid);
                    MajCaractAff(cbChoixUM.Text);
                    dataGrid1.DataSource = ChargeTable();
                    irowselect = RechercheLigneUM(cbChoixUM.Text);
                    dataGrid1.CurrentRowIndex = irowselect;
                    dataGrid1.Select(irowselect);
                }
            }

            didiTest.Dispose();
        }

        private void btSuppr_Click(object o, EventArgs ev)
        {
            DataTable didiTest = (DataTable)dataGrid1.DataSource;
            int irowselect = dataGrid1.CurrentRowIndex;

            if (irowselect < 0)
            {
                MessageBox.Show("Il faut sélectionner une ligne", "Erreur!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DataRow drNewTest = didiTest.Rows[irowselect];
                // Delete only marks the row. The DELETE statement reaches the database in the
                // MajBase call below, which also runs when no row was selected.
                drNewTest.Delete();
            }

            MajBase(didiTest, oledbaDatagrid);
            didiTest.Dispose();
        }

        private void dataGrid1_CurrentCellChanged(object o, EventArgs ev)
        {
            // Used only to reformat the stored date.
            ETAPESTT.TraitUM TraitLigne = new ETAPESTT.TraitUM();
            DataTable dtEnrgt;
            DataRow drNewTest;
            int irowselect;

            dataGrid1.Refresh();
            irowselect = dataGrid1.CurrentRowIndex;
            dtEnrgt = (DataTable)dataGrid1.DataSource;

            // A negative index is treated as the first row. An index beyond the last row, for
            // example on an empty table, leaves the controls unchanged.
            if (irowselect < 0)
                irowselect = 0;

            if (irowselect >= dtEnrgt.Rows.Count)
                return;

            drNewTest = dtEnrgt.Rows[irowselect];

            this.cbChoixUM.Text = Convert.ToString(drNewTest["TNv_Client"]);
            this.cbChoixFinessGEO.Text = Convert.ToString(drNewTest["TNv_EtabGeo"]);
            if (drNewTest["TNv_TypActiv"].ToString() != "")
            {
                this.cbTypAct.Text = Convert.ToString(drNewTest["TNv_TypActiv"]);
            }
            else
            {
                try
                {
                    // Clears the activity selection when the row has no activity type. An
                    // ArgumentOutOfRangeException from this assignment is ignored.
                    cbTypAct.SelectedIndex = -1;
                }
                catch (ArgumentOutOfRangeException)
                {
                }
            }

            this.tbNbLits.Text = Convert.ToString(drNewTest["TNv_NbGlobLit"]);
            // The stored date is trimmed and passed through RenvoiDate8 before it goes into the
            // date box, which accepts at most 8 characters.
            this.tbDatEff.Text = TraitLigne.RenvoiDate8(Convert.ToString(drNewTest["TNv_DateEff"]).Trim());
            // Selects the service type by its code, which matches ValueMember "CodeModHosp".
            this.cbTypeHosp.SelectedValue = Convert.ToString(drNewTest["TNv_TypModHosp"]);
        }

        /// <summary>
        /// Moves the grid selection to the first row of the UM chosen by the user. If doing so
        /// raises IndexOutOfRangeException, the inputs are cleared, the chosen UM text is restored,
        /// and the grid is reloaded from the database.
        /// </summary>
        private void cbChoixUM_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataTable dtEnrgt = new DataTable();
            string sChoixUM;

            dtEnrgt = (DataTable)dataGrid1.DataSource;
            sChoixUM = cbChoixUM.Text;

            try
            {
                int irowselect = RechercheLigneUM(sChoixUM);

                if (dataGrid1.CurrentRowIndex > -1)
                    dataGrid1.UnSelect(dataGrid1.CurrentRowIndex);

                dataGrid1.CurrentRowIndex = irowselect;
                dataGrid1.Select(irowselect);
            }
            catch (IndexOutOfRangeException)
            {
                cbChoixUM.Text = sChoixUM;
                tbDatEff.Text = "";
                tbNbLits.Text = "";
                cbTypAct.Text = " ";
                cbTypeHosp.Text = "";
                dataGrid1.DataSource = ChargeTable();
            }

            dtEnrgt.Dispose();
        }

        /// <summary>
        /// Renvoie l'indice de la ligne de l'UM, -1 si elle est absente
        /// </summary>
        private int RechercheLigneUM(string sUM)
        {
            DataTable dtEnrgt = new DataTable();
            int irow;

            dtEnrgt = (DataTable)dataGrid1.DataSource;
            irow = 0;

            try
            {
                DataRow drLigne = dtEnrgt.Rows[irow];
                while (drLigne["TNv_Client"].ToString().Trim() != sUM)
                {
                    irow++;
                    drLigne = dtEnrgt.Rows[irow];
                }
            }
            catch (IndexOutOfRangeException)
            {
                irow = -1;
            }

            dtEnrgt.Dispose();
            return irow;
        }

        /// <summary>
        /// Opens the shared connection if needed and sends all pending row changes through the
        /// adapter. On success the changes are accepted, so the rows become unchanged. On failure
        /// the error is shown and the table is rolled back to its last accepted state. The
        /// connection is closed in both cases.
        /// </summary>
        private void MajBase(DataTable dtEnrgt, OleDbDataAdapter oledbaEnrgt)
        {
            if (oledbcDatagrid.State == ConnectionState.Closed)
                oledbcDatagrid.Open();

            try
            {
                oledbaEnrgt.Update(dtEnrgt);
                dtEnrgt.AcceptChanges();
            }
            catch (Exception appExc)
            {
                MessageBox.Show(appExc.Message);
                dtEnrgt.RejectChanges();
            }
            finally
            {
                oledbcDatagrid.Close();
            }
        }

        /// <summary>
        /// Always returns a fresh table named "TabEnrgtUM", which keeps the grid style mapping
        /// valid. The grid is detached before filling, and the caller must assign the result back
        /// to dataGrid1.DataSource.
        /// </summary>
        private DataTable ChargeTable()
        {
            DataTable dtEnrgt = new DataTable("TabEnrgtUM");

            if (oledbcDatagrid.State == ConnectionState.Closed)
                oledbcDatagrid.Open();

            dataGrid1.DataSource = null;
            oledbaDatagrid.Fill(dtEnrgt);
            oledbcDatagrid.Close();

            return dtEnrgt;
        }

        private void cbTypAct_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbNbLits.Enabled = true;
            // The first three characters of the chosen activity are used as its code, so "ABC
            // label" gives "ABC". Text shorter than three characters throws
            // ArgumentOutOfRangeException.
            MajCodeFedoAutorises(cbTypAct.Text.Substring(0, 3));
        }

        private void cbTypeHosp_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}

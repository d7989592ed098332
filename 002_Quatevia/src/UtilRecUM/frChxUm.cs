/*
 * Lets the user give each UM one authorization type, then saves the choices. The UM, type and
 * recap grids are filled from ETAPESTT.TraitUM at construction. Clicking a UM reloads its types
 * and reselects any type already held in the recap; clicking a type writes it into that UM's recap
 * rows. The recap table is the shared state: validation checks it, asks for confirmation, saves it
 * and sets bResChoixUm. Load is wired to the UM click handler, so the first UM's types appear on
 * opening.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace UtilRecUM
{
	/// <summary>
	/// UtilRecUm is a class which allow the verification of unicity of the UM of a finess 
	/// for UMCOD/ti or UMORG/sa and MCO
	/// </summary>
	public class frChxUm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dgUm;
		private System.Windows.Forms.DataGrid dgType;
		private System.Windows.Forms.DataGrid dgRecap;
		private System.Windows.Forms.Button btValid;
		private System.Windows.Forms.Button btAnnuler;
		/// <summary>
		/// Read by the caller once the form closes. It is true only after a confirmed save has
		/// returned; cancelling, closing or a failed check leave it false.
		/// </summary>
		public bool bResChoixUm;
		private System.Windows.Forms.Label lbUm;
		private System.Windows.Forms.Label lbCarTyp;
		private System.Windows.Forms.Label lbRecap;
		private System.Windows.Forms.Label lbDef;
		private System.Windows.Forms.Button btLegend;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public frChxUm()
		{
			// 
			// Event : choix de l'utilisateur par défaut : renvoi false
			// 
			bResChoixUm=false;
			// This creates the grids, so it must run before the tables below are built and bound
			// to them.
			InitializeComponent();
			// 
			// Instance du dataset
			// 
			InitializeDtChoixIni();
			// 
			// Mise en forme du dtUM
			// 
			InitializeDataGridUM();
			// 
			// Mise en forme du dt type par défaut
			// 
			InitializeDataGridTYPE("");
			// 
			// Mise en forme du dtrecap
			// 
			InitializeDataGridRECAP();
		}
		private void InitializeDtChoixIni()
		{
			ETAPESTT.TraitUM LaClasseTraitementUM = new ETAPESTT.TraitUM();
			LaClasseTraitementUM.CreaTabDtIni();
		}
		private void InitializeDataGridUM()
		{
			ETAPESTT.TraitUM LaClasseTraitementUM = new ETAPESTT.TraitUM();
			DataTable LeDtUM= new DataTable();
			LeDtUM = LaClasseTraitementUM.RenvoiDtUmChoixUm();
			dgUm.DataSource = LeDtUM;
			LeDtUM.Dispose();
		}
		/// <summary>
		/// The constructor passes an empty UM; the UM click handler rebinds the grid for the chosen
		/// UM.
		/// </summary>
		private void InitializeDataGridTYPE(string sUM)
		{                     
			ETAPESTT.TraitUM LaClasseTraitementUM= new ETAPESTT.TraitUM();
			dgType.DataSource = LaClasseTraitementUM.MiseAJourTYPE(sUM);
		}
		private void InitializeDataGridRECAP()
		{                       
			ETAPESTT.TraitUM LaClasseTraitementUM = new ETAPESTT.TraitUM();
			DataTable LeDtRECAP= new DataTable();
			LeDtRECAP = LaClasseTraitementUM.RenvoiDtRecapChoixUm();
			dgRecap.DataSource = LeDtRECAP ;
			LeDtRECAP.Dispose();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frChxUm));
			this.dgUm = new System.Windows.Forms.DataGrid();
			this.dgType = new System.Windows.Forms.DataGrid();
			this.dgRecap = new System.Windows.Forms.DataGrid();
			this.btValid = new System.Windows.Forms.Button();
			this.btAnnuler = new System.Windows.Forms.Button();
			this.lbUm = new System.Windows.Forms.Label();
			this.lbCarTyp = new System.Windows.Forms.Label();
			this.lbRecap = new System.Windows.Forms.Label();
			this.lbDef = new System.Windows.Forms.Label();
			this.btLegend = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgUm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgRecap)).BeginInit();
			this.SuspendLayout();
			// 
			// dgUm
			// 
			this.dgUm.AllowSorting = false;
			this.dgUm.CaptionFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgUm.CaptionVisible = false;
			this.dgUm.DataMember = "";
			this.dgUm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgUm.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgUm.Location = new System.Drawing.Point(16, 80);
			this.dgUm.Name = "dgUm";
			this.dgUm.ReadOnly = true;
			this.dgUm.RowHeaderWidth = 6;
			this.dgUm.Size = new System.Drawing.Size(96, 136);
			this.dgUm.TabIndex = 0;
			this.dgUm.Click += new System.EventHandler(this.dgUm_Click);
			// 
			// dgType
			// 
			this.dgType.AllowSorting = false;
			this.dgType.CaptionVisible = false;
			this.dgType.DataMember = "";
			this.dgType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgType.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgType.Location = new System.Drawing.Point(160, 80);
			this.dgType.Name = "dgType";
			this.dgType.PreferredColumnWidth = 110;
			this.dgType.ReadOnly = true;
			this.dgType.RowHeaderWidth = 6;
			this.dgType.Size = new System.Drawing.Size(400, 136);
			this.dgType.TabIndex = 1;
			this.dgType.Click += new System.EventHandler(this.dgType_Click);
			// 
			// dgRecap
			// 
			this.dgRecap.AllowSorting = false;
			this.dgRecap.CaptionVisible = false;
			this.dgRecap.DataMember = "";
			this.dgRecap.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgRecap.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgRecap.Location = new System.Drawing.Point(120, 248);
			this.dgRecap.Name = "dgRecap";
			this.dgRecap.PreferredColumnWidth = 130;
			this.dgRecap.ReadOnly = true;
			this.dgRecap.RowHeaderWidth = 6;
			this.dgRecap.Size = new System.Drawing.Size(328, 112);
			this.dgRecap.TabIndex = 2;
			// 
			// btValid
			// 
			this.btValid.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btValid.Location = new System.Drawing.Point(464, 376);
			this.btValid.Name = "btValid";
			this.btValid.Size = new System.Drawing.Size(104, 24);
			this.btValid.TabIndex = 3;
			this.btValid.Text = "Validation";
			this.btValid.Click += new System.EventHandler(this.btValid_Click);
			// 
			// btAnnuler
			// 
			this.btAnnuler.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btAnnuler.Location = new System.Drawing.Point(24, 376);
			this.btAnnuler.Name = "btAnnuler";
			this.btAnnuler.Size = new System.Drawing.Size(88, 23);
			this.btAnnuler.TabIndex = 4;
			this.btAnnuler.Text = "Annuler";
			this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
			// 
			// lbUm
			// 
			this.lbUm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbUm.Location = new System.Drawing.Point(16, 48);
			this.lbUm.Name = "lbUm";
			this.lbUm.TabIndex = 7;
			this.lbUm.Text = "Liste des UM";
			// 
			// lbCarTyp
			// 
			this.lbCarTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbCarTyp.Location = new System.Drawing.Point(144, 48);
			this.lbCarTyp.Name = "lbCarTyp";
			this.lbCarTyp.Size = new System.Drawing.Size(392, 23);
			this.lbCarTyp.TabIndex = 8;
			this.lbCarTyp.Text = "Types d\'autorisation ";
			this.lbCarTyp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbRecap
			// 
			this.lbRecap.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbRecap.Location = new System.Drawing.Point(200, 224);
			this.lbRecap.Name = "lbRecap";
			this.lbRecap.Size = new System.Drawing.Size(184, 24);
			this.lbRecap.TabIndex = 9;
			this.lbRecap.Text = "Tableau récapitulatif";
			// 
			// lbDef
			// 
			this.lbDef.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbDef.Location = new System.Drawing.Point(32, 8);
			this.lbDef.Name = "lbDef";
			this.lbDef.Size = new System.Drawing.Size(520, 40);
			this.lbDef.TabIndex = 11;
			this.lbDef.Text = "Les UM ne peuvent avoir qu\'un seul type d\'autorisation associé. Vous trouverez ci" +
				"-dessous les UM ne remplissant pas cette condition.";
			this.lbDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btLegend
			// 
			this.btLegend.Image = ((System.Drawing.Image)(resources.GetObject("btLegend.Image")));
			this.btLegend.Location = new System.Drawing.Point(536, 48);
			this.btLegend.Name = "btLegend";
			this.btLegend.Size = new System.Drawing.Size(24, 23);
			this.btLegend.TabIndex = 12;
			this.btLegend.Click += new System.EventHandler(this.btLegend_Click);
			// 
			// frChxUm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSkyBlue;
			this.ClientSize = new System.Drawing.Size(584, 414);
			this.Controls.Add(this.btLegend);
			this.Controls.Add(this.lbDef);
			this.Controls.Add(this.lbRecap);
			this.Controls.Add(this.lbCarTyp);
			this.Controls.Add(this.lbUm);
			this.Controls.Add(this.btAnnuler);
			this.Controls.Add(this.btValid);
			this.Controls.Add(this.dgRecap);
			this.Controls.Add(this.dgType);
			this.Controls.Add(this.dgUm);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frChxUm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Détection des UM avec plusieurs types associés";
			this.Load += new System.EventHandler(this.dgUm_Click);
			((System.ComponentModel.ISupportInitialize)(this.dgUm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgRecap)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private void frChxUm_Load(object sender, System.EventArgs e)
		{
			// Creer le tooltip du bouton Légende
			ToolTip btToolTip = new ToolTip();
			btToolTip.SetToolTip(btLegend, "Légende");
		}

		private void btAnnuler_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// A CurrentRowIndex of -1 means no current row and becomes 0, so the first UM is shown.
		/// With an empty UM table the method returns before reading any row.
		/// </summary>
		private void dgUm_Click(object sender, System.EventArgs e)
		{
			DataTable LeDtUM = new DataTable();
			int iRow = dgUm.CurrentRowIndex;
			if (iRow < 0)
			{
				iRow = 0;
			}
			SelectRowDataGrid(dgUm);
			// 
			// Récupération du dataset, de l'UM courrant et mise à jour du dataview
			// 
			LeDtUM = (DataTable)dgUm.DataSource;
			// Nothing to show when the UM table has no rows.
			if (iRow >= LeDtUM.Rows.Count)
			{
				return;
			}
			string sUM = (LeDtUM.Rows[iRow]["UM"]).ToString() ;
			InitializeDataGridTYPE(sUM);
			// 
			// Si l'UM possède déjà un type associé, on le récupère pour l'afficher
			// 
			TypUmDejRensTrait(sUM);
			// 
			// On rafraichit la datagrid
			// 
			dgType.Refresh();
			LeDtUM.Dispose();
		}
		
		/// <summary>
		/// If several recap rows match sUm, the last one's type wins. Example: a row with UM "A"
		/// and type "X" selects X and returns true; a UM with no recap row gives "" and false.
		/// </summary>
		public bool TypUmDejRensTrait(string sUm)
		{
			string sTypeCour="";
			DataTable LeDtRecap= new DataTable();
			bool bEst = false;
			
			LeDtRecap = (DataTable)dgRecap.DataSource;
			for(int i=0; i<LeDtRecap.Rows.Count;i++)
			{
				if(LeDtRecap.Rows[i]["UM"].ToString() == sUm)
				{
					sTypeCour = LeDtRecap.Rows[i]["Type d'autorisation associé"].ToString();
				}
			}
			ChoixTypUm(sTypeCour,sUm);
			if (sTypeCour != "")
			{
				bEst = true;
			}
			LeDtRecap.Dispose();
			return bEst;
		}
		/// <summary>
		/// An empty sType leaves both grids unchanged. Otherwise each type row equal to sType is
		/// selected, and the type is written back to the recap.
		/// </summary>
		private void ChoixTypUm(string sType, string sUm)
		{
			DataTable LeDtType = new DataTable();
		
			LeDtType = (DataTable)dgType.DataSource;
			if (sType !="")
			{
				for(int i=0; i<LeDtType.Rows.Count;i++)
				{
					if(LeDtType.Rows[i]["Type d'autorisation"].ToString() == sType)
					{
						dgType.Select(i);
					}
				}
				SelectRowDataGrid(dgType);
				MiseAJourRECAP(sUm,sType);
			}
			LeDtType.Dispose();
		}

		/// <summary>
		/// The row index is clamped as in the UM handler. Any exception while reading the current
		/// UM or type row, such as an index past the end of an empty table, becomes a message
		/// asking the user to pick a UM.
		/// </summary>
		private void dgType_Click(object sender, System.EventArgs e)
		{
			DataTable LeDtType = new DataTable();
			DataTable LeDtUM = new DataTable();
			int dgRow = dgType.CurrentRowIndex;
			if (dgRow < 0)
			{
				dgRow = 0;
			}
			SelectRowDataGrid(dgType);
			//récupération du type sélectionné
			LeDtType = (DataTable)dgType.DataSource;
			// récupération du dataset, de l'UM courrant
			LeDtUM = (DataTable)dgUm.DataSource;
			try
			{
				MiseAJourRECAP(LeDtUM.Rows[dgUm.CurrentRowIndex]["UM"].ToString() ,LeDtType.Rows[dgRow]["Type d'autorisation"].ToString());
			}
			catch
			{
				MessageBox.Show("Veuillez séléctionner une UM pour faire afficher les différents types associés","Information", MessageBoxButtons.OK , MessageBoxIcon.Information);
			}
			LeDtType.Dispose();
			LeDtUM.Dispose();
		}
		/// <summary>
		/// Every recap row with this UM gets the type, not just the first. AcceptChanges then marks
		/// the rows unchanged, so no pending row state is left.
		/// </summary>
		private void MiseAJourRECAP(string sUm, string sType)
		{
			DataTable LeDtRecap= new DataTable();
			
			LeDtRecap = (DataTable)dgRecap.DataSource;
			for(int i=0; i<LeDtRecap.Rows.Count;i++)
			{
				if(LeDtRecap.Rows[i]["UM"].ToString() == sUm)
				{
					LeDtRecap.Rows[i]["Type d'autorisation associé"] = sType;
				}
			}	
			LeDtRecap.AcceptChanges();
			LeDtRecap.Dispose();
		}

		/// <summary>
		/// Only sets colours; the row selection itself comes from the grid or from dgType.Select.
		/// </summary>
		private void SelectRowDataGrid(DataGrid dgDataGrid)
		{
			// Mise en place de la couleur pour différentier la ligne sélectionnée
			dgDataGrid.ResetBackColor();
			dgDataGrid.SelectionBackColor = Color.Thistle  ;
			dgDataGrid.SelectionForeColor = Color.Indigo ;
		}
			
		private void btValid_Click(object sender, System.EventArgs e)
		{
			DataTable LeDt= new DataTable();			
			ETAPESTT.TraitUM LaClasseTraitementUM = new ETAPESTT.TraitUM();
			
			LeDt = (DataTable)dgRecap.DataSource;
			// vérifie que toutes les UM ont été valorisées
			if(LaClasseTraitementUM.VerifDonneeUmRempliChoix(LeDt))
			{
				if (MessageBox.Show("Vous venez de valider vos données. Si vous confirmez, ces données seront définitives","Avertissement", MessageBoxButtons.OKCancel , MessageBoxIcon.Warning) == DialogResult.OK)
				{
					this.Close();
					// bResChoixUm is set only after this save returns, so an exception here leaves
					// it false.
					LaClasseTraitementUM.MajDefTabChoix(LeDt);
					bResChoixUm=true;

				}
			}
			LeDt.Dispose();
		}

		private void btLegend_Click(object sender, System.EventArgs e)
		{
			// (char)10 is a line feed, which puts each legend entry on its own line.
			MessageBox.Show("UM                             : Unité médicale" +(char)10+
				"Type d'autorisation   : Libellé(s) des types associé à l'UM" +(char)10+
				"Nb RUM                     : Nombre de RUM possédant le type" +(char)10+
				"Nb total journées      : Somme des durée de séjours des RUM possédant ce type" ,"Légende", MessageBoxButtons.OK , MessageBoxIcon.Information);
		}
	}
}

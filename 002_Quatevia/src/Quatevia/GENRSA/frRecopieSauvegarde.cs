/*
 * A fixed dialog, centred on its owner, that explains that control tables have changed and offers
 * to copy files from the old-version backup folder into the current backup folder. On load it
 * takes the owner's colour and icon and fills in the explanation text. Valider copies only the
 * files that are not already in the destination, sets Moteur.RecupSauvegarde and closes the
 * dialog. If the checkbox is ticked, Valider closes the dialog without copying anything. Quitter
 * ends the whole application, and the link opens the upgrade guide.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.GENRSA
{
	/// <summary>
	/// Description résumée de frRecopieSauvegarde.
	/// </summary>
	public class frRecopieSauvegarde : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btQuitter;
        private System.Windows.Forms.CheckBox cbAnnuler;
        private System.Windows.Forms.LinkLabel lnkAideSvg;
        private System.Windows.Forms.Button btValider;
        private System.Windows.Forms.StatusBar sbInfo;
        /// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frRecopieSauvegarde()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frRecopieSauvegarde));
            this.lblInfo = new System.Windows.Forms.Label();
            this.btQuitter = new System.Windows.Forms.Button();
            this.cbAnnuler = new System.Windows.Forms.CheckBox();
            this.lnkAideSvg = new System.Windows.Forms.LinkLabel();
            this.btValider = new System.Windows.Forms.Button();
            this.sbInfo = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(18, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(555, 108);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "INFO";
            // 
            // btQuitter
            // 
            this.btQuitter.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btQuitter.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuitter.Location = new System.Drawing.Point(471, 195);
            this.btQuitter.Name = "btQuitter";
            this.btQuitter.Size = new System.Drawing.Size(108, 29);
            this.btQuitter.TabIndex = 2;
            this.btQuitter.Text = "Quitter";
            this.btQuitter.Click += new System.EventHandler(this.btQuitter_Click);
            // 
            // cbAnnuler
            // 
            this.cbAnnuler.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnnuler.Location = new System.Drawing.Point(20, 163);
            this.cbAnnuler.Name = "cbAnnuler";
            this.cbAnnuler.Size = new System.Drawing.Size(227, 17);
            this.cbAnnuler.TabIndex = 3;
            this.cbAnnuler.Text = "Annuler la mise à jour des tables de contrôle";
            // 
            // lnkAideSvg
            // 
            this.lnkAideSvg.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAideSvg.Location = new System.Drawing.Point(18, 132);
            this.lnkAideSvg.Name = "lnkAideSvg";
            this.lnkAideSvg.Size = new System.Drawing.Size(341, 20);
            this.lnkAideSvg.TabIndex = 4;
            this.lnkAideSvg.TabStop = true;
            this.lnkAideSvg.Text = "Aide à la mise à niveau de votre base {0}";
            this.lnkAideSvg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAideSvg_LinkClicked);
            // 
            // btValider
            // 
            this.btValider.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btValider.Location = new System.Drawing.Point(339, 195);
            this.btValider.Name = "btValider";
            this.btValider.Size = new System.Drawing.Size(125, 29);
            this.btValider.TabIndex = 1;
            this.btValider.Text = "Valider";
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            // 
            // sbInfo
            // 
            this.sbInfo.Location = new System.Drawing.Point(0, 238);
            this.sbInfo.Name = "sbInfo";
            this.sbInfo.Size = new System.Drawing.Size(589, 22);
            this.sbInfo.TabIndex = 5;
            // 
            // frRecopieSauvegarde
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btQuitter;
            this.ClientSize = new System.Drawing.Size(589, 260);
            this.ControlBox = false;
            this.Controls.Add(this.sbInfo);
            this.Controls.Add(this.lnkAideSvg);
            this.Controls.Add(this.cbAnnuler);
            this.Controls.Add(this.btQuitter);
            this.Controls.Add(this.btValider);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frRecopieSauvegarde";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mise à niveau de la base : {0}";
            this.Load += new System.EventHandler(this.frRecopieSauvegarde_Load);
            this.ResumeLayout(false);

        }

		private void frRecopieSauvegarde_Load(object sender, System.EventArgs e)
		{
            string s;
            // Owner must be set before the form loads, for example by ShowDialog(owner); otherwise
            // these lines throw a NullReferenceException.
            this.BackColor = this.Owner.BackColor;
            this.Icon = this.Owner.Icon;
            s = string.Empty;
            s = "Une ou plusieurs tables de contrôle ont évolué dans la nouvelle version du module RGA.";
            s = s + System.Environment.NewLine + System.Environment.NewLine;
            s += "Par exemple : des zones ont été ajoutées aux tables de référentiel.";
            s += "Merci de consulter l'aide ci-dessous à la mise à niveau de votre base de sauvegarde .";
            s += "Voir la commande du bouton Quitter :";
            s = s + System.Environment.NewLine + System.Environment.NewLine;
            s += "- Quitter : annule la mise à niveau et ferme le module RGA pour lancer l'installation du module tarifaire RGA dans votre PMSI. < La mise à niveau s'effectue dans le module RGA > ";
            lblInfo.Text = s;
		}

		private void btValider_Click(object sender, System.EventArgs e)
		{
			// Closing here leaves Moteur.RecupSauvegarde untouched, so the caller can tell a
			// cancel apart from a completed copy.
			if (cbAnnuler.Checked == true)
			{
				this.Close();
				return;
			}

			try 
			{
				string[] tErreur;

				// GetFiles lists only top-level files, so subfolders are not copied. A missing
				// folder throws, and the catch below reports it.
				tErreur = Directory.GetFiles(Quatevia.Pmsi.Genrsa.Rep.SvgAncienneVersion);
				this.Cursor = Cursors.WaitCursor; 
				sbInfo.Text = "Recopie des fichiers en cours...";
				foreach(string filename in tErreur)
				{
					// Existing files are never overwritten. Example: if the old folder holds a.dbf
					// and b.dbf and Svg already has a.dbf, only b.dbf is copied.
					if (!File.Exists(Path.Combine(Quatevia.Pmsi.Genrsa.Rep.Svg,Path.GetFileName(filename))))
					{
						File.Copy(filename,Path.Combine(Quatevia.Pmsi.Genrsa.Rep.Svg,Path.GetFileName(filename)));
					}
				}
				sbInfo.Text = "Recopie des fichiers terminée.";
				
				string message = string.Empty;
				message = "Opération terminée.";
				message = message + Environment.NewLine;
				message = message + "Votre nouvelle base de sauvegarde {0} n'a rien à voir avec la précédente.";
				MessageBox.Show(message,"Quatevia.Pmsi.Genrsa", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.Cursor = Cursors.Default;
				// The flag is set only after every copy succeeds; if a copy throws, the flag stays
				// unchanged and the form stays open.
				Quatevia.Pmsi.Genrsa.Moteur.RecupSauvegarde = true;
				this.Close();
			}
			catch (Exception ex)
			{
				string message = string.Empty;
				message = "Une erreur est survenue : " + Environment.NewLine + Environment.NewLine;
				message = message + ex.Message;
				MessageBox.Show(message,"Quatevia.Pmsi.Genrsa", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The cursor is restored on both the success and the error path.
				this.Cursor = Cursors.Default;
			}
		}


		private void btQuitter_Click(object sender, System.EventArgs e)
		{
			// Because btQuitter is the form's CancelButton, pressing Escape also reaches this
			// handler and exits the application.
			Application.Exit();
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void lnkAideSvg_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start opens the guide path with its associated program; any failure
                // falls through to the warning.
                System.Diagnostics.Process.Start(Quatevia.Pmsi.Genrsa.Fic.guideMiseANiveau);
            }
            catch
            {
                MessageBox.Show("Accès impossible au guide de mise à niveau.", "Mise à niveau de la base : {0}", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
	}
}

/*
 * Windows Forms dialog that picks a working directory and a backup export directory and stores
 * both in one of two ini files, Fic.allUsers or Fic.user, under section "Repertoires". On load it
 * takes the owner's colour and icon, shows the path priority text and which settings source Moteur
 * reports, and fills the boxes from the all-users file if it exists, else from the user file. The
 * browse buttons share one FolderBrowserDialog and refuse paths under Rep.Demarrage, and the clear
 * buttons empty a box. Validation requires a working directory, writes both keys to the file the
 * checkbox selects, then closes the form and exits the application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quatevia.Pmsi.Genrsa.Ini;
using Utilite;
using QUATEVIA;

namespace Quatevia.Pmsi.Genrsa
{
	public class frParametrageRepertoires : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Disabled, so its text changes only through the browse and clear buttons or the load
		/// step.
		/// </summary>
		private System.Windows.Forms.TextBox tbRepTravail;
		private System.Windows.Forms.TextBox tbRepSauvegarde;
		private System.Windows.Forms.Button btEffaceRepTravail;
		private System.Windows.Forms.Button btCheminRepTravai;
		private System.Windows.Forms.Button btEffaceRepSvg;
		private System.Windows.Forms.Button btCheminRepSvg;
		private System.Windows.Forms.Button btValider;
		private System.Windows.Forms.Button btAnnuler;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Shared by both browse buttons; its Description is set again before each use.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog fBD;
		/// <summary>
		/// Checked in the designer; btValider_Click reads it to choose between Fic.allUsers and
		/// Fic.user.
		/// </summary>
		private System.Windows.Forms.CheckBox cbParamAllUsers;
		private System.Windows.Forms.Label lblMessageSauvegardes;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblParamActuel;
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frParametrageRepertoires()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frParametrageRepertoires));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbRepTravail = new System.Windows.Forms.TextBox();
			this.tbRepSauvegarde = new System.Windows.Forms.TextBox();
			this.btEffaceRepTravail = new System.Windows.Forms.Button();
			this.btCheminRepTravai = new System.Windows.Forms.Button();
			this.btEffaceRepSvg = new System.Windows.Forms.Button();
			this.btCheminRepSvg = new System.Windows.Forms.Button();
			this.btValider = new System.Windows.Forms.Button();
			this.btAnnuler = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.fBD = new System.Windows.Forms.FolderBrowserDialog();
			this.cbParamAllUsers = new System.Windows.Forms.CheckBox();
			this.lblMessageSauvegardes = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblParamActuel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 146);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(313, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Chemin par défaut pour le répertoire de TRAVAIL :";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 198);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(414, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Chemin par défaut pour les fichiers de DEPORT de sauvegarde :";
			// 
			// tbRepTravail
			// 
			this.tbRepTravail.Enabled = false;
			this.tbRepTravail.Location = new System.Drawing.Point(12, 164);
			this.tbRepTravail.Name = "tbRepTravail";
			this.tbRepTravail.Size = new System.Drawing.Size(582, 20);
			this.tbRepTravail.TabIndex = 2;
			// 
			// tbRepSauvegarde
			// 
			this.tbRepSauvegarde.Enabled = false;
			this.tbRepSauvegarde.Location = new System.Drawing.Point(12, 217);
			this.tbRepSauvegarde.Name = "tbRepSauvegarde";
			this.tbRepSauvegarde.Size = new System.Drawing.Size(583, 20);
			this.tbRepSauvegarde.TabIndex = 3;
			// 
			// btEffaceRepTravail
			// 
			this.btEffaceRepTravail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btEffaceRepTravail.Image = ((System.Drawing.Bitmap)(resources.GetObject("btEffaceRepTravail.Image")));
			this.btEffaceRepTravail.Location = new System.Drawing.Point(637, 162);
			this.btEffaceRepTravail.Name = "btEffaceRepTravail";
			this.btEffaceRepTravail.Size = new System.Drawing.Size(24, 24);
			this.btEffaceRepTravail.TabIndex = 7;
			this.btEffaceRepTravail.Click += new System.EventHandler(this.btEffaceRepTravail_Click);
			// 
			// btCheminRepTravai
			// 
			this.btCheminRepTravai.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btCheminRepTravai.Image = ((System.Drawing.Bitmap)(resources.GetObject("btCheminRepTravai.Image")));
			this.btCheminRepTravai.Location = new System.Drawing.Point(605, 162);
			this.btCheminRepTravai.Name = "btCheminRepTravai";
			this.btCheminRepTravai.Size = new System.Drawing.Size(24, 23);
			this.btCheminRepTravai.TabIndex = 6;
			this.btCheminRepTravai.Click += new System.EventHandler(this.btCheminRepTravai_Click);
			// 
			// btEffaceRepSvg
			// 
			this.btEffaceRepSvg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btEffaceRepSvg.Image = ((System.Drawing.Bitmap)(resources.GetObject("btEffaceRepSvg.Image")));
			this.btEffaceRepSvg.Location = new System.Drawing.Point(638, 217);
			this.btEffaceRepSvg.Name = "btEffaceRepSvg";
			this.btEffaceRepSvg.Size = new System.Drawing.Size(24, 24);
			this.btEffaceRepSvg.TabIndex = 9;
			this.btEffaceRepSvg.Click += new System.EventHandler(this.btEffaceRepSvg_Click);
			// 
			// btCheminRepSvg
			// 
			this.btCheminRepSvg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btCheminRepSvg.Image = ((System.Drawing.Bitmap)(resources.GetObject("btCheminRepSvg.Image")));
			this.btCheminRepSvg.Location = new System.Drawing.Point(606, 217);
			this.btCheminRepSvg.Name = "btCheminRepSvg";
			this.btCheminRepSvg.Size = new System.Drawing.Size(24, 23);
			this.btCheminRepSvg.TabIndex = 8;
			this.btCheminRepSvg.Click += new System.EventHandler(this.btCheminRepSvg_Click);
			// 
			// btValider
			// 
			this.btValider.Location = new System.Drawing.Point(392, 250);
			this.btValider.Name = "btValider";
			this.btValider.Size = new System.Drawing.Size(100, 21);
			this.btValider.TabIndex = 4;
			this.btValider.Text = "Valider";
			this.btValider.Click += new System.EventHandler(this.btValider_Click);
			// 
			// btAnnuler
			// 
			this.btAnnuler.Location = new System.Drawing.Point(496, 250);
			this.btAnnuler.Name = "btAnnuler";
			this.btAnnuler.Size = new System.Drawing.Size(100, 21);
			this.btAnnuler.TabIndex = 5;
			this.btAnnuler.Text = "Annuler";
			this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.label3.Location = new System.Drawing.Point(213, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(442, 26);
			this.label3.TabIndex = 11;
			this.label3.Text = "Les répertoires ci-dessous ne seront utilisés que s\'ils existent.";
			// 
			// cbParamAllUsers
			// 
			this.cbParamAllUsers.Checked = true;
			this.cbParamAllUsers.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbParamAllUsers.Location = new System.Drawing.Point(15, 118);
			this.cbParamAllUsers.Name = "cbParamAllUsers";
			this.cbParamAllUsers.Size = new System.Drawing.Size(206, 18);
			this.cbParamAllUsers.TabIndex = 10;
			this.cbParamAllUsers.Text = "Paramétrage pour tous les utilisateurs";
			this.cbParamAllUsers.CheckedChanged += new System.EventHandler(this.cbParamAllUsers_CheckedChanged);
			// 
			// lblMessageSauvegardes
			// 
			this.lblMessageSauvegardes.ForeColor = System.Drawing.Color.Brown;
			this.lblMessageSauvegardes.Location = new System.Drawing.Point(10, 9);
			this.lblMessageSauvegardes.Name = "lblMessageSauvegardes";
			this.lblMessageSauvegardes.Size = new System.Drawing.Size(647, 69);
			this.lblMessageSauvegardes.TabIndex = 12;
			this.lblMessageSauvegardes.Text = "label4";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(13, 89);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(111, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "Paramétrage actuel :";
			// 
			// lblParamActuel
			// 
			this.lblParamActuel.Location = new System.Drawing.Point(121, 89);
			this.lblParamActuel.Name = "lblParamActuel";
			this.lblParamActuel.Size = new System.Drawing.Size(220, 14);
			this.lblParamActuel.TabIndex = 14;
			this.lblParamActuel.Text = "N/A";
			// 
			// frParametrageRepertoires
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(669, 279);
			this.Controls.Add(this.lblParamActuel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblMessageSauvegardes);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbParamAllUsers);
			this.Controls.Add(this.tbRepSauvegarde);
			this.Controls.Add(this.tbRepTravail);
			this.Controls.Add(this.btEffaceRepSvg);
			this.Controls.Add(this.btCheminRepSvg);
			this.Controls.Add(this.btEffaceRepTravail);
			this.Controls.Add(this.btCheminRepTravai);
			this.Controls.Add(this.btAnnuler);
			this.Controls.Add(this.btValider);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "frParametrageRepertoires";
			this.Text = "Paramétrage des répertoires";
			this.Load += new System.EventHandler(this.frParametrageRepertoires_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Relies on Owner being set, because BackColor and Icon are read from it before anything
		/// else.
		/// </summary>
		private void frParametrageRepertoires_Load(object sender, System.EventArgs e)
		{
            bool paramAllUser = false;
            string msg;

            this.BackColor = this.Owner.BackColor;
            this.Icon = this.Owner.Icon;
            this.CenterToParent();
            paramAllUser = true;
            msg = string.Empty;
            msg = "Pour sauvegarder les récapitulatifs et les fichiers Zip;\r\nrenseignez l'emplacement de votre sauvegarde.";
            msg += "\r\nOrdre de priorité des chemins de répertoires :";
            msg += "\r\n - Dans les préférences pour tous les utilisateurs\r\n - Dans les préférences de l'utilisateur";
            msg += "\r\n - Dans le fichier de paramètres RSA\r\n - Par défaut c:\\temp, c:\\rsadeport";
            this.lblMessageSauvegardes.Text = msg;
            // The three checks run in order and each overwrites the label, so if several flags are
            // true, all-users wins over user, which wins over default; with none set the designer
            // text "N/A" stays.
            if (Moteur.paramParDefaut)
            {
                this.lblParamActuel.Text = "Par défaut";
            }
            if (Moteur.paramUser)
            {
                this.lblParamActuel.Text = "Préférence pour l'utilisateur";
            }
            if (Moteur.paramAllUsers)
            {
                this.lblParamActuel.Text = "Préférence pour tous les utilisateurs";
            }
            //  les repertoires de travail et de sauvegarde
            try
            {
                // The all-users file takes precedence, and the checkbox keeps its checked default.
                // The user file is read only when the all-users file is absent.
                if (System.IO.File.Exists(Fic.allUsers))
                {
                    this.tbRepTravail.Text = GestionIni.Appli.Lit(Fic.allUsers, "Repertoires", "Travail");
                    this.tbRepSauvegarde.Text = GestionIni.Appli.Lit(Fic.allUsers, "Repertoires", "Sauvegarde");
                }
                else if (System.IO.File.Exists(Fic.user))
                {
                    this.tbRepTravail.Text = GestionIni.Appli.Lit(Fic.user, "Repertoires", "Travail");
                    this.tbRepSauvegarde.Text = GestionIni.Appli.Lit(Fic.user, "Repertoires", "Sauvegarde");
                    // Changing Checked from true to false raises cbParamAllUsers_CheckedChanged,
                    // so the personal-values warning appears while the form loads.
                    cbParamAllUsers.Checked = false;
                }
                else
                {
                    // Reached only when neither ini file exists, which lets the next block choose
                    // the checkbox default.
                    paramAllUser = false;
                }
            }
            catch
            {
                // Any failure while reading either file lands here. paramAllUser is still true, so
                // the next block does nothing.
                string message = "Attention : vous avez deja des parametres pour les repertoires.\r\n";
                message += "Afin de pouvoir faire des modifications, vous devez supprimer soit :\r\n";
                message += " - la cle HKEY_CURRENT_USER\\Software\\QUATEVIA\\RSAPredisIni";
                MessageBox.Show(message, "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            try
            {
                // This runs only when neither ini file exists. A non-administrator, or an
                // administrator on a system whose OSInfo.OSMajorVersion is 6, starts with per-user
                // settings. Every other case here keeps the designer default, which is checked.
                if (!paramAllUser)
                {
                    if (Utilite.Util.IsAnAdministrator())
                    {
                        if (OSInfo.OSMajorVersion == 6)
                        {
                            cbParamAllUsers.Checked = false;
                        }
                    }
                    else
                    {
                        cbParamAllUsers.Checked = false;
                    }
                }
            }
            catch (Exception exc)
            {
                string message = "Attention : vous avez deja des parametres pour les repertoires.\r\n";
                message += "Afin de pouvoir faire des modifications, vous devez supprimer soit :\r\n";
                message += " - la cle HKEY_CURRENT_USER\\Software\\QUATEVIA\\RSAPredisIni";
                message += "Erreur lors de la demande de parametrage pour tous les utilisateurs : ";
                message += Environment.NewLine + Environment.NewLine + exc.Message;
                MessageBox.Show(message, "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

		/// <summary>
		/// Opens the folder dialog and copies the chosen path into the working-directory box,
		/// unless the path is refused.
		/// </summary>
		private void btCheminRepTravai_Click(object sender, System.EventArgs e)
		{
            string dossier;
            try
            {
                // selection du dossier
                fBD.Description = "Choisissez un dossier";
                if (fBD.ShowDialog(this) == DialogResult.OK)
                {
                    dossier = fBD.SelectedPath;
                    // controle : ne doit pas etre dans les repertoires de demarrage
                    if (dossier.StartsWith(Rep.Demarrage))
                    {
                        string msg = "le repertoire de travail ne doit pas etre dans les repertoires de demarrage";
                        MessageBox.Show(msg, "Choix inadapté", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Returning leaves the previous text in the box unchanged.
                        return;
                    }
                    else
                    {
                        this.tbRepTravail.Text = dossier;
                    }
                }
            }
            catch (Exception exc)
            {
                string msg = "Erreur lors de la recherche du repertoire :" + Environment.NewLine + Environment.NewLine + exc.Message;
                MessageBox.Show(msg, "Choisissez un dossier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

		/// <summary>
		/// Same flow and prefix rule as the working-directory button, but the result goes to the
		/// backup box.
		/// </summary>
		private void btCheminRepSvg_Click(object sender, System.EventArgs e)
		{
			string dossier;
			
			try
			{
				// selection du dossier
				fBD.Description = "Choisissez un dossier";
				if (fBD.ShowDialog(this) == DialogResult.OK)
				{
					dossier = fBD.SelectedPath;
                    // controle : ne doit pas etre dans les repertoires de demarrage
                    if (dossier.StartsWith(Rep.Demarrage))
                    {
                        string msg = "le repertoire de travail ne doit pas etre dans les repertoires de demarrage";
                        MessageBox.Show(msg, "Choisissez un dossier", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        this.tbRepSauvegarde.Text = dossier;
                    }

				}
			}
			catch (Exception exc)
			{
                string msg = "Erreur lors de la recherche du repertoire :" + Environment.NewLine + Environment.NewLine + exc.Message;
				MessageBox.Show(msg, "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Only the box is cleared; nothing is written until Valider.
		/// </summary>
		private void btEffaceRepTravail_Click(object sender, System.EventArgs e)
		{
			this.tbRepTravail.Text=(string.Empty);
		}

		private void btEffaceRepSvg_Click(object sender, System.EventArgs e)
		{
		    this.tbRepSauvegarde.Text=(string.Empty);
		}

		/// <summary>
		/// Only the working directory is mandatory. An empty backup box is written as an empty
		/// value.
		/// </summary>
		private void btValider_Click(object sender, System.EventArgs e)
		{
			string msg;
			string msg2 = string.Empty;
			
			try
			{
                // le repertoire de travail doit etre renseigne
                if (tbRepTravail.Text == string.Empty)
                {
                    msg2 = "Le repertoire de Travail doit etre renseigné.";
                    //	bloquant
                    MessageBox.Show(msg2, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                msg = tbRepTravail.Text;
                string sauvegarde = tbRepSauvegarde.Text;
                // on sauvegarde les repertoires dans les parametres
                if (this.cbParamAllUsers.Checked)
                {
                    GestionIni.Appli.Ecrit(Fic.allUsers, "Repertoires", "Travail", msg);
                    GestionIni.Appli.Ecrit(Fic.allUsers, "Repertoires", "Sauvegarde", sauvegarde);
                }
                else
                {
                    GestionIni.Appli.Ecrit(Fic.user, "Repertoires", "Travail", msg);
                    GestionIni.Appli.Ecrit(Fic.user, "Repertoires", "Sauvegarde", sauvegarde);
                }
                msg2 = "Sauvegarde réussie dans les parametres.";
                msg2 += " L'application va etre fermée.";
                MessageBox.Show(msg2, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form is closed and then the whole application exits, only after both writes
                // and the confirmation box succeed.
                this.Close();
                Application.Exit();
			}
			catch (Exception exc)
			{
                // Any exception from the writes is shown to the user, and the dialog remains open
                // for another try.
                string message = string.Empty;
 	           message="Erreur lors de la validation des parametres de changement de repertoire : " + Environment.NewLine + Environment.NewLine + exc.Message;
                MessageBox.Show(message, "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
 		}

		/// <summary>
		/// Closes without writing; values typed or browsed are lost.
		/// </summary>
		private void btAnnuler_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Disposes the designer component container, when present, before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!(components== null))
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only shows warnings and never reverts the checkbox, so after the warning Valider still
		/// writes to the all-users file.
		/// </summary>
		private void cbParamAllUsers_CheckedChanged(object sender, System.EventArgs e)
		{
            string msg;
            string msg2;
            if (this.cbParamAllUsers.Checked)
            {
                // Warns when the user is not an administrator, or whenever OSInfo.OSMajorVersion
                // is 6, even for an administrator.
                if (!Util.IsAnAdministrator() || QUATEVIA.OSInfo.OSMajorVersion == 6)
                {
                    msg = "Attention ne n'étes pas administrateur!!;";
                    msg = msg + "Mais seuls ceux ci peuvent modifier les valeurs pour tous les utilisateurs...";
                    MessageBox.Show(msg, "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Checked separately from the first test, so unchecking always produces this warning,
            // including the programmatic unchecks during load.
            if (!this.cbParamAllUsers.Checked)
            {
                msg2 = "Attention vous n'allez modifier que vos valeurs";
                msg2 = msg2 + " personnelles.";
                MessageBox.Show(msg2, "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}
	}
}

/*
 * A modal dialog that asks for an ePMSI login name and password. Identify shows it prefilled, and
 * the UserName and Password properties read and write the text boxes directly. The buttons close
 * the dialog through their DialogResult, with Enter and Escape acting as them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.ePOP3.Interface.Client
{
    /// <summary>
    /// Fenêtre d'identification sur la plateforme ePMSI : identifiant et mot de passe, Valider ou Annuler.
    /// </summary>
    public class EPMSILoginForm : Form
    {
        private Label lblUtilisateur;
        private Label lblMotDePasse;
        private TextBox tbUtilisateur;
        private TextBox tbMotDePasse;
        private Button btValider;
        private Button btAnnuler;

        public EPMSILoginForm()
        {
            InitializeComponent();
        }

        public string UserName
        {
            get { return tbUtilisateur.Text; }
            set { tbUtilisateur.Text = value; }
        }

        public string Password
        {
            get { return tbMotDePasse.Text; }
            set { tbMotDePasse.Text = value; }
        }

        /// <summary>
        /// Demande l'identifiant et le mot de passe (pré-remplis avec les valeurs reçues) ; vrai et
        /// valeurs rendues si l'utilisateur valide, faux s'il annule.
        /// </summary>
        public static bool Identify(ref string utilisateur, ref string motDePasse)
        {
            using (EPMSILoginForm f = new EPMSILoginForm())
            {
                // Null inputs appear as empty boxes.
                f.UserName = utilisateur ?? "";
                f.Password = motDePasse ?? "";
                // Any result other than OK, including closing the window, returns false and leaves
                // both ref arguments as passed. On OK, the values are copied out before the using
                // block disposes the form.
                if (f.ShowDialog() != DialogResult.OK) return false;
                utilisateur = f.UserName;
                motDePasse = f.Password;
                return true;
            }
        }

        private void InitializeComponent()
        {
            this.lblUtilisateur = new Label();
            this.lblMotDePasse = new Label();
            this.tbUtilisateur = new TextBox();
            this.tbMotDePasse = new TextBox();
            this.btValider = new Button();
            this.btAnnuler = new Button();
            this.SuspendLayout();
            this.lblUtilisateur.Location = new Point(12, 15);
            this.lblUtilisateur.Size = new Size(100, 20);
            this.lblUtilisateur.Text = "Identifiant :";
            this.tbUtilisateur.Location = new Point(115, 12);
            this.tbUtilisateur.Size = new Size(180, 20);
            this.tbUtilisateur.Name = "tbUtilisateur";
            this.lblMotDePasse.Location = new Point(12, 45);
            this.lblMotDePasse.Size = new Size(100, 20);
            this.lblMotDePasse.Text = "Mot de passe :";
            this.tbMotDePasse.Location = new Point(115, 42);
            this.tbMotDePasse.Size = new Size(180, 20);
            this.tbMotDePasse.Name = "tbMotDePasse";
            this.tbMotDePasse.UseSystemPasswordChar = true;
            this.btValider.Location = new Point(139, 75);
            this.btValider.Size = new Size(75, 23);
            this.btValider.Text = "&Valider";
            this.btValider.DialogResult = DialogResult.OK;
            this.btAnnuler.Location = new Point(220, 75);
            this.btAnnuler.Size = new Size(75, 23);
            this.btAnnuler.Text = "&Annuler";
            this.btAnnuler.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btValider;
            this.CancelButton = this.btAnnuler;
            this.ClientSize = new Size(310, 110);
            this.Controls.AddRange(new Control[] { lblUtilisateur, tbUtilisateur, lblMotDePasse, tbMotDePasse, btValider, btAnnuler });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Connexion ePMSI";
            this.ResumeLayout(false);
        }
    }
}

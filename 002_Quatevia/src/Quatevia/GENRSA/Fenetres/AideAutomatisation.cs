/*
 * Builds a help window entirely in code: a read-only, scrollable text box lists the steps for
 * setting up automatic processing by FINESS, and a button closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.GENRSA.Fenetres
{
    /// <summary>Fenêtre d'aide du paramétrage de l'automatisation.</summary>
    public class AideAutomatisation : Form
    {
        private TextBox tbAide;
        private Button btFermer;

        public AideAutomatisation()
        {
            tbAide = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 12), Size = new Size(460, 250), Name = "tbAide" };
            // Joining the lines with the platform newline makes the multiline text box show one
            // instruction per line.
            tbAide.Text = string.Join(Environment.NewLine, new[] {
                "Paramétrage du traitement automatique, par FINESS :",
                "",
                "1. Choisissez un FINESS dans la liste, ou saisissez un nouveau FINESS.",
                "2. Indiquez le répertoire d'export e-PMSI, les options (export LAMDA, fichiers MED/ATU), puis enregistrez le FINESS.",
                "3. Ajoutez les fichiers à traiter, par type, ou importez-les depuis le répertoire de dépôt.",
                "",
                "Un FINESS ou un fichier désactivé n'est pas traité. Les fichiers RSS, PMSI.ZIP et RSF ne peuvent pas être désactivés." });
            // DialogResult OK makes a click close the window when it is shown with ShowDialog, and
            // OK is returned to the caller.
            btFermer = new Button { Text = "Fermer", Location = new Point(397, 270), Size = new Size(75, 23), Name = "btFermer", DialogResult = DialogResult.OK };
            ClientSize = new Size(484, 305);
            Controls.AddRange(new Control[] { tbAide, btFermer });
            // Pressing Enter also presses the close button.
            AcceptButton = btFermer;
            // The window opens centred over the window that shows it.
            StartPosition = FormStartPosition.CenterParent;
            Text = "Aide - Automatisation";
        }
    }
}

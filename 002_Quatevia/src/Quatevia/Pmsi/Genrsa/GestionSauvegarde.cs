/*
 * Builds a window with a list that fills it and shows the names of the files directly in the
 * backup folder Rep.Svg, read once when the window is created.
 */
using System.IO;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>Window listing the backups kept in the backup folder (Rep.Svg).</summary>
    public class GestionSauvegarde : Form
    {
        private readonly ListBox lstSauvegardes = new ListBox();

        public GestionSauvegarde()
        {
            Text = "Gestion des sauvegardes";
            StartPosition = FormStartPosition.CenterParent;
            lstSauvegardes.Dock = DockStyle.Fill;
            Controls.Add(lstSauvegardes);
            // Without that folder the list stays empty, and subfolders are not listed.
            if (Directory.Exists(Rep.Svg))
                foreach (string fichier in Directory.GetFiles(Rep.Svg))
                    lstSauvegardes.Items.Add(Path.GetFileName(fichier));
        }
    }
}

using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Quatevia.GENRSA.Metier.Automatisation;

namespace Quatevia.GENRSA.Fenetres
{
    public partial class ParamAutomatisation : Form
    {
        /// <summary>Titre des messages d'erreur de la fenêtre.</summary>
        private string strTitreMessageErreur = Constantes.fenGENRSA;

        /// <summary>
        /// Texte caché du programme (requêtes et messages des fichiers) : la recherche rend sa clé,
        /// le texte n'est pas dans le code.
        /// </summary>
        private static string ChaineCachee(int a, int b)
        {
            return a.ToString() + "," + b.ToString();
        }

        /// <summary>Valeur d'un champ en texte (vide pour une valeur nulle).</summary>
        private static string CStr(object valeur)
        {
            return Convert.ToString(valeur);
        }

        /// <summary>Désactive le cadre des fichiers du FINESS (étape 2, après le choix du FINESS).</summary>
        private void DesactiverCad()
        {
            gbFics.Enabled = false;
        }

        /// <summary>Étape 1 : choix ou saisie du FINESS et de ses options.</summary>
        private void Etape1()
        {
            gbGestionAutomatisation.Enabled = true;
            gbFicCompOptions.Enabled = true;
            cbFiness.Focus();
        }

        /// <summary>Demande de confirmer le fichier choisi ; vrai si l'utilisateur accepte.</summary>
        private bool MontreUnDialogue(string message)
        {
            return MessageBox.Show("Utiliser le fichier :" + Environment.NewLine + message, Constantes.fenGENRSA,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Importe les fichiers du répertoire de dépôt pour le FINESS choisi : le répertoire est
        /// vérifié (TraitementAutomatisation.RecupFichiers), puis chaque fichier d'un type connu
        /// devient le fichier de ce type du FINESS dans Parametrage_automatisation_fichier.
        /// </summary>
        private void TraitementFichiers(string repertoire)
        {
            if (cbFiness.Text == string.Empty)
            {
                MessageBox.Show(Constantes.MsgAttenFin, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!TraitementAutomatisation.RecupFichiers(repertoire))
                return;
            _noFiness = cbFiness.Text;
            OleDbConnection cnx = null;
            try
            {
                cnx = new OleDbConnection(connString);
                cnx.Open();
                foreach (string chemin in Directory.GetFiles(repertoire))
                {
                    string type = TypeFichier(Path.GetFileName(chemin));
                    if (type == null) continue;
                    OleDbCommand cmd = cnx.CreateCommand();
                    cmd.CommandText = "UPDATE Parametrage_automatisation_fichier SET Fichier = ? WHERE Numero_Finess = ? AND Type_fichier = ?";
                    cmd.Parameters.AddWithValue("@Fichier", chemin);
                    cmd.Parameters.AddWithValue("@Numero_Finess", _noFiness);
                    cmd.Parameters.AddWithValue("@Type_fichier", type);
                    if (cmd.ExecuteNonQuery() == 0)
                    {
                        cmd.CommandText = "INSERT INTO Parametrage_automatisation_fichier (Numero_Finess, Actif, Type_fichier, Fichier) VALUES (?, ?, ?, ?)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@Numero_Finess", _noFiness);
                        cmd.Parameters.AddWithValue("@Actif", Constantes.APOn);
                        cmd.Parameters.AddWithValue("@Type_fichier", type);
                        cmd.Parameters.AddWithValue("@Fichier", chemin);
                        cmd.ExecuteNonQuery();
                    }
                    cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Constantes.MsgErr02 + "(ParamAutomatisation) : " + Environment.NewLine + Environment.NewLine + ex.Message,
                    Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (cnx != null && cnx.State == ConnectionState.Open) cnx.Close();
            }
            RenseignerDonneesDataGrid();
        }

        /// <summary>Type de fichier (TraitementAutomatisation.typeFics) que le nom du fichier porte en fin, le plus long ; null si aucun.</summary>
        private static string TypeFichier(string nom)
        {
            string trouve = null;
            foreach (string type in TraitementAutomatisation.typeFics)
                if (nom.ToUpperInvariant().EndsWith("." + type) && (trouve == null || type.Length > trouve.Length))
                    trouve = type;
            return trouve;
        }
    }
}

/*
 * Handles the buttons of the ParamAutomatisation form that edit a file entry. Two buttons empty a
 * text box and one closes the form. Add, update and delete go through RenseignerFichier or
 * SupprimerFichier, and RenseignerDonneesDataGrid is called afterwards. Both database methods open
 * a new OleDbConnection from connString into the shared fields maConnexion, maCommande and
 * drParam. They run a reader filtered on _noFiness and the cbTypeFic text, may then run one
 * non-query on the same command, and release all three in finally. The add, update, delete and
 * select handlers and both database methods catch exceptions and show them in a MessageBox instead
 * of rethrowing.
 */
using System;
using System.Data.OleDb;


using System.Windows.Forms;
using Quatevia.GENRSA.Properties;



namespace Quatevia.GENRSA.Fenetres
{
    public partial class ParamAutomatisation : Form
    {
        private void btClearRepDepot_Click(object sender, EventArgs e)
        {
            tbRepDepotFichiers.Text = string.Empty;
        }

        private void btClearFixXml_Click(object sender, EventArgs e)
        {
            tbFicxml.Text = string.Empty;
        }

        private void btFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks cbFiness, then tbFic, then cbTypeFic, showing a warning and stopping at the first
        /// empty one. It then passes the tbFic path with ChaineCachee(37940, 1322140), the value
        /// RenseignerFichier compares against to choose its first statement form.
        /// </summary>
        private void btAjouter_Click(object sender, EventArgs e)
        {
            string msgErreur = null;
            string aEnregistrer = string.Empty;
            // Used as the caption of every MessageBox this handler shows.
            string msgWARNING = ChaineCachee (37476, 1165032);
            try
            {
                if (cbFiness.Text == null || cbFiness.Text == string.Empty)
                {
                    msgErreur = ChaineCachee (37570, 33718743);
                    MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                aEnregistrer = tbFic.Text;
                if (aEnregistrer == string.Empty)
                {
                    msgErreur = ChaineCachee (37756, 724728);
                    MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (cbTypeFic.Text == null || cbTypeFic.Text == string.Empty)
                {
                    msgErreur = ChaineCachee (37756, 724677);
                    MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // RenseignerFichier catches its own exceptions and can return early without
                // writing, so RenseignerDonneesDataGrid still runs after a refused or failed
                // write.
                RenseignerFichier(aEnregistrer, ChaineCachee (37940, 1322140));
                RenseignerDonneesDataGrid();
            }
            catch (Exception err)
            {
                // Reached by what escapes RenseignerFichier's own handler and by failures of
                // RenseignerDonneesDataGrid; the exception text follows two blank lines.
                msgErreur = ChaineCachee (37956, 33620488) + ChaineCachee (36586, 1090404) + Environment.NewLine + Environment.NewLine + err.Message;
                MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same checks and flow as btAjouter_Click. The only difference is the second argument,
        /// ChaineCachee(38076, 2021689342), which RenseignerFichier compares against its own values
        /// to pick the statement.
        /// </summary>
        private void btMettreAJour_Click(object sender, EventArgs e)
        {
            string msgErreur = null;
            string aEnregistrer = string.Empty;
            string msgWARNING = ChaineCachee (37476, 1165032);
            try
            {
                if (cbFiness.Text == null || cbFiness.Text == string.Empty)
                {
                    msgErreur = ChaineCachee (37570, 33718743);
                    MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                aEnregistrer = tbFic.Text;
                if (aEnregistrer == null || aEnregistrer == string.Empty)
                {
                    msgErreur = ChaineCachee (37756, 724728);
                    MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (cbTypeFic.Text == null || cbTypeFic.Text == string.Empty)
                {
                    msgErreur = ChaineCachee (37756, 724677);
                    MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                RenseignerFichier(aEnregistrer, ChaineCachee (38076, 2021689342));
                RenseignerDonneesDataGrid();
            }
            catch (Exception err)
            {
                msgErreur = ChaineCachee (37956, 33620488) + ChaineCachee (36586, 1090404) + Environment.NewLine + Environment.NewLine + err.Message;
                MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Passes tbFic as it stands; SupprimerFichier shows its own message and stops when its
        /// reader finds no row.
        /// </summary>
        private void btSupprimer_Click(object sender, EventArgs e)
        {
            try
            {
                string pSupprimer = tbFic.Text;
                SupprimerFichier(pSupprimer);
                // currentIndex goes back to 0 before RenseignerDonneesDataGrid runs, even when
                // SupprimerFichier removed nothing or failed, because that method does not throw.
                currentIndex = 0;
                RenseignerDonneesDataGrid();
            }
            catch (Exception err)
            {
                string msgErreur = ChaineCachee (38092, 33587820) + ChaineCachee (36586, 1090404) + Environment.NewLine + Environment.NewLine + err.Message;
                MessageBox.Show(msgErreur, ChaineCachee (38216, 793220), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btSelFic_Click(object sender, EventArgs e)
        {
            string msgWARNING = ChaineCachee (37476, 1165032);
            try
            {
                string temp = RenvoiFicFileDlg(msgWARNING);
                // A null or empty result from RenvoiFicFileDlg clears tbFic, so no earlier path
                // stays in the box.
                if (temp != null && temp != string.Empty)
                {
                    tbFic.Text = temp;
                }
                else
                {
                    tbFic.Text = string.Empty;
                }

            }
            catch (Exception err)
            {
                string msgErreur;
                msgErreur = ChaineCachee (37956, 33620488) + ChaineCachee (36586, 1090404) + Environment.NewLine + Environment.NewLine + err.Message;
                MessageBox.Show(msgErreur, msgWARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes one file entry for the current _noFiness. After the TestActif gate, it runs a
        /// reader filtered on _noFiness and TypeFic to set tr when a row exists. When tr is set and
        /// InsertUpdate equals ChaineCachee(37940, 34372306), it shows a message with TypeFic and
        /// writes nothing. Otherwise it runs a single non-query whose text depends on InsertUpdate.
        /// </summary>
        private void RenseignerFichier(string fichier, string InsertUpdate)
        {
            string msgErreur = null;
            bool tr = false;
            string TypeFic = null;
            string synthFinal = ChaineCachee (38286, 0);
            try
            {
                TypeFic = cbTypeFic.Text;
                String IfileDesactiv = null;
                if (cbDesactFic.Checked)
                    IfileDesactiv = ChaineCachee (38372, 2021689341);
                else
                    IfileDesactiv = ChaineCachee (35952, 96);

                // The right side is the same call as the checked branch above, so this holds when
                // cbDesactFic is checked. TestActif must then return true, or the method returns
                // before any connection is opened.
                if (IfileDesactiv == ChaineCachee (38372, 2021689341) && !TestActif())
                    return;

                // Each call stores a fresh connection in the shared field maConnexion, and finally
                // closes it, so no connection stays open between clicks.
                maConnexion = new OleDbConnection(connString);
                maConnexion.Open();
                maCommande = maConnexion.CreateCommand();
                // Single quotes in TypeFic are doubled so they stay inside the quoted value, e.g.
                // L'X becomes L''X; _noFiness is appended unchanged.
                string Request = ChaineCachee (35362, 1165037) + _noFiness + ChaineCachee (38382, 2021689338) + TypeFic.Replace("'", "''") + ChaineCachee (35520, 1094099);
                maCommande.CommandText = Request;
                drParam = maCommande.ExecuteReader();
                // Only whether a row exists matters here: tr becomes true if Read returns at least
                // one row, and the loop reads all of them.
                while (drParam.Read())
                {
                    string ligne = ((drParam[ChaineCachee (35014, 1161861)]).ToString() + ChaineCachee (38416, 1094397) + (drParam[ChaineCachee (38426, 1162178)]).ToString()) + ChaineCachee (38416, 1094397) + (drParam[ChaineCachee (38444, 23251)]).ToString();

                    tr = true;
                }
                // The same maCommande runs ExecuteNonQuery below, which needs this reader closed
                // first.
                drParam.Close();
                if (tr && InsertUpdate == ChaineCachee (37940, 34372306))
                {
                    msgErreur = ChaineCachee (38462, 33559044) + TypeFic;

                    MessageBox.Show(msgErreur, synthFinal, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // When InsertUpdate equals ChaineCachee(37940, 1322140), the value
                    // btAjouter_Click passes, the text is built from _noFiness, IfileDesactiv,
                    // TypeFic and fichier. Any other value builds the second text, which puts
                    // IfileDesactiv, TypeFic and fichier before _noFiness, _actif and _typeFic.
                    if (InsertUpdate == ChaineCachee (37940, 1322140))
                    {
                        Request = ChaineCachee (38724, 1165623);
                        Request += ChaineCachee (38854, 1322004) + _noFiness + ChaineCachee (38876, 1094048) + IfileDesactiv + ChaineCachee (38876, 1094048) + TypeFic.Replace("'", "''") + ChaineCachee (38876, 1094048) + fichier.Replace("'", "''") + ChaineCachee (38886, 26800);
                    }
                    else
                    {
                        Request = ChaineCachee (38894, 1094063) + IfileDesactiv + ChaineCachee (38964, 1322275) + TypeFic.Replace("'", "''") + ChaineCachee (38992, 1094338) + fichier.Replace("'", "''") + ChaineCachee (39020, 1094048) + _noFiness + ChaineCachee (39064, 2021689337) + _actif + ChaineCachee (39098, 1094755) + ChaineCachee (39106, 0) + _typeFic + ChaineCachee (35520, 1094099);
                    }

                    maCommande.CommandText = Request;
                    maCommande.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                string synthese = ChaineCachee (39140, 33836555) + ChaineCachee (36586, 1090404) + Environment.NewLine + Environment.NewLine + err.Message;

                MessageBox.Show(synthese, synthFinal, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // drParam is a field and may already be closed or left from an earlier call; Close
                // on a closed reader does nothing, so this is always run.
                if (drParam != null)
                    drParam.Close();
                if (maCommande != null)
                    maCommande.Dispose();
                if (maConnexion != null && maConnexion.State == System.Data.ConnectionState.Open)
                    maConnexion.Close();
            }
        }

        /// <summary>
        /// Removes an entry using the same TestActif gate and the same existence reader as
        /// RenseignerFichier. It shows a message and stops when no row matches _noFiness and the
        /// cbTypeFic text, and otherwise runs one non-query.
        /// </summary>
        private void SupprimerFichier(string fichier)
        {
            string msgErreur = null;
            bool tr = false;
            string typeFic = null, fileSupprimer = ChaineCachee (39250, 0);

            try
            {
                typeFic = cbTypeFic.Text;
                String IfileDesactiv = null;
                if (cbDesactFic.Checked)
                    IfileDesactiv = ChaineCachee (38372, 2021689341);
                else
                    IfileDesactiv = ChaineCachee (35952, 96);

                if (IfileDesactiv == ChaineCachee (38372, 2021689341) && !TestActif())
                    return;

                maConnexion = new OleDbConnection(connString);
                maConnexion.Open();
                maCommande = maConnexion.CreateCommand();
                string Request = ChaineCachee (35362, 1165037) + _noFiness + ChaineCachee (38382, 2021689338) + typeFic.Replace("'", "''") + ChaineCachee (35520, 1094099);
                maCommande.CommandText = Request;
                drParam = maCommande.ExecuteReader();
                while (drParam.Read())
                {
                    string ligne = ((drParam[ChaineCachee (35014, 1161861)]).ToString() + ChaineCachee (38416, 1094397) + (drParam[ChaineCachee (38426, 1162178)]).ToString()) + ChaineCachee (38416, 1094397) + (drParam[ChaineCachee (38444, 23251)]).ToString();

                    tr = true;
                }
                drParam.Close();
                // The reverse of RenseignerFichier: a missing row stops the method, while an
                // existing row lets the non-query run.
                if (!tr)
                {
                    msgErreur = ChaineCachee (39348, 33836663);

                    MessageBox.Show(msgErreur, fileSupprimer, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {

                    // The text uses the fields _noFiness, _actif and _typeFic, not the fichier
                    // argument or the combo box value, so it acts on the entry those fields hold.
                    Request = ChaineCachee (39572, 1094048) + _noFiness + ChaineCachee (39064, 2021689337) + _actif + ChaineCachee (39098, 1094755) + ChaineCachee (39106, 0) + _typeFic + ChaineCachee (35520, 1094099);
                    maCommande.CommandText = Request;
                    maCommande.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                // Errors are shown here and not rethrown, so btSupprimer_Click still resets
                // currentIndex and reloads the grid.
                string synthese = ChaineCachee (38092, 33587820) + ChaineCachee (36586, 1090404) + Environment.NewLine + Environment.NewLine + err.Message;

                MessageBox.Show(synthese, fileSupprimer, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (drParam != null)
                    drParam.Close();
                if (maCommande != null)
                    maCommande.Dispose();
                if (maConnexion != null && maConnexion.State == System.Data.ConnectionState.Open)
                    maConnexion.Close();
            }
        }
    }
}

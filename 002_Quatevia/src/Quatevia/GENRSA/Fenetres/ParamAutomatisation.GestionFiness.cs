/*
 * Event handlers of the automation settings form that create, update, switch on or off and delete
 * the per-Finess rows of Parametrage_automatisation and the per-file rows of
 * Parametrage_automatisation_fichier through OleDb. Each database handler opens a new connection
 * from connString into the shared form fields maConnexion, maCommande and drParam, runs its
 * commands, and its finally block closes the reader, disposes the command and closes the
 * connection if it is still open. After a change that succeeds, RenseignerDonnesCbFINESS is called
 * to reload the Finess list. A click on the grid copies the selected file row into the edit
 * controls and into the fields _fic, _typeFic and _actif. TestActif refuses to deactivate three
 * file types and unchecks the box itself.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Quatevia.GENRSA.Fenetres
{
    /// <summary>
    /// Formulaire de paramétrage de l'automatisation du traitement des fichiers PASERELLE et MCO B RSA
    /// </summary>
    public partial class ParamAutomatisation : Form
    {
        #region Evènements

        /// <summary>
        /// Evènement déclenché au clic sur le bouton btEnrFin
        /// Enregistrement d'un numéro de Finess dans la table Parametrage_automatisation
        /// </summary>
        private void btEnrFin_Click(object sender, EventArgs e)
        {
            // Set when the lookup below finds at least one row with the typed Finess number, which
            // blocks a second insert of the same number.
            bool _dejaFin = false; // Pas de doublons
            string message = string.Empty;
            try
            {
                // Reset on every click; only the insert path sets it back to true, and it does so
                // before the command actually runs.
                _nouvFin = false;

                // Vérifier que la saisie des Finess est correcte
                if (!VerifierSaisieFiness()) return;

                // Préparation pour la base de données
                maConnexion = new OleDbConnection(connString);
                // The connection is opened before checking that a Finess was chosen or typed; in
                // the empty case the finally block closes it.
                maConnexion.Open();
                maCommande = maConnexion.CreateCommand();

                // A typed new Finess takes priority: when tbNouvFiness is not empty the insert
                // path runs even if cbFiness also holds a value.
                if (cbFiness.Text != string.Empty || tbNouvFiness.Text != string.Empty)
                {
                    string _actifOnOff;
                    // Checked means inactive here, the reverse of cbInclureLamda below, where
                    // checked means On.
                    if (cbDesactiverUnTrait.Checked) _actifOnOff = Constantes.APOff;
                    else _actifOnOff = Constantes.APOn;

                    string _lamdaOnOff;
                    if (cbInclureLamda.Checked) _lamdaOnOff = Constantes.APOn;
                    else _lamdaOnOff = Constantes.APOff;

                    string _typeMedOuSej;
                    // If neither rbMED nor rbMEDATUSepares is checked, the value falls back to
                    // APSej.
                    if (rbMED.Checked) _typeMedOuSej = Constantes.APMed;
                    else if (rbMEDATUSepares.Checked) _typeMedOuSej = Constantes.APMedAtuSep;
                    else _typeMedOuSej = Constantes.APSej;

                    // VerifierSaisieFiness has already refused an empty text, so a non-empty
                    // directory string is stored.
                    string _dirEpmsi = tbRepFicEpmsi.Text;

                    // Insertion d'un nouveau Finess ? ou Modif du rep EPMSI sur un Finess ?
                    if (tbNouvFiness.Text != string.Empty)
                    {
                        _noFiness = tbNouvFiness.Text;
                        // OleDb binds ? placeholders by position, so the names given to
                        // AddWithValue are only labels and the order of the calls must match the
                        // placeholders.
                        message = "select * from Parametrage_automatisation where Numero_Finess = ?;";
                        maCommande.CommandText = message;
                        maCommande.Parameters.Clear();
                        maCommande.Parameters.AddWithValue("@Numero_Finess", _noFiness);
                        // The reader goes into the shared drParam so that the finally block can
                        // close it if reading throws.
                        drParam = maCommande.ExecuteReader();
                        // All rows are read only to learn whether any exists.
                        while (drParam.Read())
                        {
                            _dejaFin = true;
                        }
                        drParam.Close();

                        if (_dejaFin)
                        {
                            // On a duplicate nothing is written and the connection is closed by
                            // the finally block.
                            message = "Le Finess " + _noFiness + " a déjà été enregistré. Utilisez le sélecteur déroulant pour modifier le répertoire EPMSI le concernant.";
                            message = message + Environment.NewLine + Environment.NewLine;
                            MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The text is only assigned to CommandText after the branch; the five
                        // parameters follow the order of the column list.
                        message = "INSERT INTO Parametrage_automatisation ([Numero_Finess], [Actif], [Exporter_enCoursLAMDA], [Type_FICMed_ou_FICSej], [Repertoire_export_EPMSI])";
                        message = message + " VALUES (?, ?, ?, ?, ?);";
                        maCommande.Parameters.Clear();
                        maCommande.Parameters.AddWithValue("@Numero_Finess", _noFiness);
                        maCommande.Parameters.AddWithValue("@Actif", _actifOnOff);
                        maCommande.Parameters.AddWithValue("@Exporter_enCoursLAMDA", _lamdaOnOff);
                        maCommande.Parameters.AddWithValue("@Type_FICMed_ou_FICSej", _typeMedOuSej);
                        maCommande.Parameters.AddWithValue("@Repertoire_export_EPMSI", _dirEpmsi);
                        _nouvFin = true;
                    }
                    else
                    {
                        _noFiness = cbFiness.Text;
                        // Numero_Finess is added last because its placeholder sits in the WHERE
                        // clause, after the four SET placeholders.
                        message = "UPDATE Parametrage_automatisation SET [Actif] = ?, [Exporter_enCoursLAMDA] = ?, [Type_FICMed_ou_FICSej] = ?, [Repertoire_export_EPMSI] = ? WHERE Numero_Finess = ?;";
                        maCommande.Parameters.Clear();
                        maCommande.Parameters.AddWithValue("@Actif", _actifOnOff);
                        maCommande.Parameters.AddWithValue("@Exporter_enCoursLAMDA", _lamdaOnOff);
                        maCommande.Parameters.AddWithValue("@Type_FICMed_ou_FICSej", _typeMedOuSej);
                        maCommande.Parameters.AddWithValue("@Repertoire_export_EPMSI", _dirEpmsi);
                        maCommande.Parameters.AddWithValue("@Numero_Finess", _noFiness);
                    }

                    // On enregistre les paramètres concernant le Finess
                    maCommande.CommandText = message;
                    // An UPDATE that matches no Finess affects zero rows without raising an error,
                    // and the returned count is not checked.
                    maCommande.ExecuteNonQuery();
                    // Closed before the refresh, so the finally block skips the close because
                    // State is no longer Open.
                    maConnexion.Close();

                    RenseignerDonnesCbFINESS();
                    // Clearing the field makes the next save take the update path on the cbFiness
                    // selection.
                    tbNouvFiness.Text = string.Empty;
                }
                else
                {
                    // Reached only when both the combo box and the new Finess field are empty.
                    message = "Le choix ou la saisie d'un Finess est obligatoire.";
                    message = message + Environment.NewLine + Environment.NewLine;
                    MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including an OleDb error from the insert or the update, is shown
                // as MsgErr02 followed by the exception text.
                message = Constantes.MsgErr02;
                message = message + "(ParamAutomatisation) : ";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // These are form fields, not locals, so each one is checked for null before
                // cleanup.
                if (drParam != null) drParam.Close();
                if (maCommande != null) maCommande.Dispose();
                if (maConnexion != null && maConnexion.State == ConnectionState.Open) maConnexion.Close();
            }
        }

        /// <summary>
        /// Evènement déclenché au changement de valeur de cbDesactFic.
        /// </summary>
        private void cbDesactFic_CheckedChanged(object sender, EventArgs e)
        {
            // Only the change to checked is tested; unchecking does nothing.
            if (cbDesactFic.Checked)
            {
                // The return value is ignored because TestActif unchecks the box itself when it
                // refuses.
                TestActif();
            }
        }

        /// <summary>
        /// Tester si le paramètre Actif est à On ou Off
        /// </summary>
        private bool TestActif()
        {
            string message;
            // String.Equals does an exact, case-sensitive comparison, so only text equal to one of
            // these three constants is protected.
            if (String.Equals(cbTypeFic.Text, Constantes.typeFicPasserelle)
                || String.Equals(cbTypeFic.Text, Constantes.typeFicMcoB)
                || String.Equals(cbTypeFic.Text, Constantes.typeFicAtu))
            {
                message = Constantes.APAttentionActif;
                MessageBox.Show(message, Constantes.msgAtten, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Unchecking raises cbDesactFic_CheckedChanged again, which then does nothing
                // because the box is no longer checked.
                cbDesactFic.Checked = false;
                return false;
            }
            // Any other type, including an empty cbTypeFic, may be deactivated.
            return true;
        }

        /// <summary>
        /// Vérifier si la saisie des Finess est correcte
        /// </summary>
        private bool VerifierSaisieFiness()
        {
            // Despite the method's name, only the EPMSI directory is checked here; the Finess
            // fields are checked afterwards in btEnrFin_Click.
            bool ret;
            string message = string.Empty;
            try
            {
                // Any non-empty text passes; the code does not test whether the folder exists.
                if (tbRepFicEpmsi.Text == string.Empty)
                {
                    message = "Attention : Repertoire vide.";
                    MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                message = Constantes.MsgErr02;
                message = message + "(ParamAutomatisation) : ";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Evènement déclenché au clic sur le bouton btSuppFin
        /// Efface un paramétrage d'automatisation en fonction du FINESS, depuis la base
        /// </summary>
        private void btSuppFin_Click(object sender, EventArgs e)
        {
            string _msgAtten = "Attention";
            string message = string.Empty;
            try
            {
                // Confirmation is asked before checking the selection, so the user can confirm and
                // still be told to choose a Finess.
                DialogResult result = MessageBox.Show(Constantes.MsgAttenSupp, _msgAtten, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    _noFiness = cbFiness.Text;

                    // With no selection the handler returns before opening a connection; the
                    // finally block still runs.
                    if (_noFiness == string.Empty)
                    {
                        message = "Choisissez d'abord un Finess dans la liste déroulante, pour pouvoir le supprimer !";
                        MessageBox.Show(message, _msgAtten, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    maConnexion = new OleDbConnection(connString);
                    maConnexion.Open();
                    maCommande = maConnexion.CreateCommand();
                    // The single parameter is added once and serves both DELETE statements, since
                    // each has one placeholder and the Parameters collection is kept when
                    // CommandText changes.
                    maCommande.Parameters.AddWithValue("@Numero_Finess", _noFiness);

                    // The main row is deleted first, then the file rows, with no transaction: if
                    // the second delete fails, the first is already applied and MsgErr04 is shown.
                    message = "DELETE FROM Parametrage_automatisation WHERE Numero_Finess = ?;";
                    maCommande.CommandText = message;
                    maCommande.ExecuteNonQuery();

                    message = "DELETE FROM Parametrage_automatisation_fichier WHERE Numero_Finess = ?;";
                    maCommande.CommandText = message;
                    maCommande.ExecuteNonQuery();
                    maConnexion.Close();

                    // Mise à jour de l'affichage des Finess et des fichiers
                    RenseignerDonnesCbFINESS();
                }
                else if (result == DialogResult.No)
                {
                    // Answering No changes nothing in the database.
                    return;
                }
            }
            catch (Exception ex)
            {
                message = Constantes.MsgErr04;
                message = message + "(ParamAutomatisation) : ";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, _msgAtten, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (drParam != null) drParam.Close();
                if (maCommande != null) maCommande.Dispose();
                if (maConnexion != null && maConnexion.State == ConnectionState.Open) maConnexion.Close();
            }
        }

        /// <summary>
        /// Renvoi du chemin de fichier sélectionné
        /// </summary>
        /// <param name="message">Message dans la boite de d'ouverture</param>
        /// <returns>Le nom du fichier EPMSI</returns>
        private string RenvoiFicFileDlg(string message)
        {
            // ofd is shared by the form, so Title and Filter are set again on every call.
            ofd.Title = message;
            ofd.Filter = "Tous les fichiers (*.*)|*.*";
            // The body returns on its first pass, so the loop acts as an if: the dialog opens
            // once, OK gives the chosen path, and cancelling gives an empty string.
            while (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Sur le click d'une date grille, renvoi le fichier sélectionné dans les control associés sur fenêtre
        /// </summary>
        private void dgAutomatisation_Click(object sender, EventArgs e)
        {
            // The cast accepts a DataTable or null; any other kind of DataSource throws
            // InvalidCastException.
            DataTable dt = (DataTable)dgAutomatisation.DataSource;
            DataRow dr;
            // A click while the grid has no data or no cell is current is ignored.
            if (dt == null || dgAutomatisation.CurrentCell == null) return;
            currentIndex = dgAutomatisation.CurrentCell.RowIndex;
            
            // A negative row index is clamped to the first row.
            if (currentIndex < 0)
            {
                currentIndex = 0;
            }

            // An index past the last row, such as 3 in a 3-row table, is ignored.
            if (currentIndex <= dt.Rows.Count - 1)
            {
                dr = dt.Rows[currentIndex];
                if (dr == null) return;
                _fic = CStr(dr[Constantes.fichier]) ;
                tbFic.Text = CStr(dr[Constantes.fichier]);
                _typeFic = CStr(dr[Constantes.typeFic]);
                // The type is set before the check box below, so TestActif, triggered by checking
                // cbDesactFic, sees this row's type.
                cbTypeFic.Text = CStr(dr[Constantes.typeFic]);
                // Any stored value other than APOn counts as Off.
                if (dr[Constantes.actif].ToString() == Constantes.APOn) 
                {
                    cbDesactFic.Checked = false;
                    _actif = Constantes.APOn; 
                }
                else
                {
                    // Checking the box raises cbDesactFic_CheckedChanged; for the three protected
                    // types, TestActif then shows a warning and unchecks it right away, while
                    // _actif still becomes APOff.
                    cbDesactFic.Checked = true;
                    _actif = Constantes.APOff;
                }
            }
        }

        /// <summary>
        /// Sur l'état du cbDesactiverUnTrait, si il est coché, desactive tous les fichiers du FINESS
        /// </summary>
        private void cbDesactiverUnTrait_CheckedChanged(object sender, EventArgs e)
        {
            // Becomes true when the selected Finess has a row in Parametrage_automatisation.
            bool _unTrait = false;
            string _requete = string.Empty;
            string message = string.Empty;
            try
            {
                // Préparation pour la base de données
                maConnexion = new OleDbConnection(connString);
                // The connection is opened before cbFiness is checked; finally closes it on the
                // warning path.
                maConnexion.Open();
                maCommande = maConnexion.CreateCommand();

                // The handler runs on every change of the check box state, including changes made
                // in code; with no Finess selected only a warning appears and the box keeps its
                // new state.
                if (cbFiness.Text == "")
                {
                    message = Constantes.MsgAttenFin;
                    MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    _noFiness = cbFiness.Text;
                    // Added before the query text and reused by the UPDATE below, since both have
                    // a single placeholder.
                    maCommande.Parameters.AddWithValue("@Numero_Finess", _noFiness);
                    _requete = "select * from Parametrage_automatisation where Numero_Finess = ?;";
                    maCommande.CommandText = _requete;
                    drParam = maCommande.ExecuteReader();
                    while (drParam.Read())
                    {
                        _unTrait = true;
                    }
                    drParam.Close();

                    if (_unTrait)
                    {
                        if (cbDesactiverUnTrait.Checked)
                        {
                            // Only the file rows of this Finess are changed; the Actif value of
                            // its main row is left as it is.
                            _requete = "UPDATE Parametrage_automatisation_fichier SET Actif='" + Constantes.APOff + "' WHERE Numero_Finess = ?;";
                        }
                        else
                        {
                            _requete = "UPDATE Parametrage_automatisation_fichier SET Actif='" + Constantes.APOn + "' WHERE Numero_Finess = ?;";
                        }
                        maCommande.CommandText = _requete;
                        maCommande.ExecuteNonQuery();
                        maConnexion.Close();
                    }
                    else
                    {
                        // Without a main row for the Finess, no file row is updated.
                        message = Constantes.MsgAttenFicNonEnregistres;
                        MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                message = Constantes.MsgErr02;
                message = message + "(ParamAutomatisation) : ";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, Constantes.fenGENRSA, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (drParam != null) drParam.Close();
                if (maCommande != null) maCommande.Dispose();
                if (maConnexion != null && maConnexion.State == ConnectionState.Open) maConnexion.Close();
            }
        }

        /// <summary>
        /// Sur l'état du cbDesactiverToutTrait, si il est coché, supprimer le paramétrage automatique du FINESS, donc il sera desactivé.
        /// </summary>
        private void cbDesactiverToutTrait_CheckedChanged(object sender, EventArgs e)
        {
            string message = string.Empty;
            string _msgAtten = "Attention";
            string _activerDesactiver = string.Empty;
            try
            {
                DialogResult result;
                // The check state picks both the prompt and the value: checked writes APOff and
                // unchecked writes APOn.
                if (cbDesactiverToutTrait.Checked == true)
                {
                    result = MessageBox.Show(Constantes.APRetraitTout, _msgAtten, MessageBoxButtons.YesNo);
                    _activerDesactiver = Constantes.APOff;
                }
                else
                {
                    result = MessageBox.Show(Constantes.APRetraitUn, _msgAtten, MessageBoxButtons.YesNo);
                    _activerDesactiver = Constantes.APOn;
                }
                if (result == DialogResult.Yes)
                {
                    maConnexion = new OleDbConnection(connString);
                    maConnexion.Open();
                    maCommande = maConnexion.CreateCommand();

                    // This UPDATE has no WHERE clause, so it sets Actif on every row of
                    // Parametrage_automatisation, for all Finess and not only the selected one;
                    // the connection stays open through the refresh and is closed by finally.
                    message = "Update Parametrage_automatisation SET Actif = '" + _activerDesactiver + "';";
                    maCommande.CommandText = message;
                    maCommande.ExecuteNonQuery();

                    // Mise à jour de l'affichage des Finess et des fichiers
                    RenseignerDonnesCbFINESS();
                }
                else
                {
                    // Answering No leaves the database unchanged, but the check box keeps its new
                    // state.
                    return;
                }
            }
            catch (Exception ex)
            {
                message = Constantes.MsgErr04;
                message = message + "(ParamAutomatisation) : ";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, _msgAtten, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (drParam != null) drParam.Close();
                if (maCommande != null) maCommande.Dispose();
                if (maConnexion != null && maConnexion.State == ConnectionState.Open) maConnexion.Close();
            }
        }

        /// <summary>
        /// Evènement déclenché au clic sur le bouton btAide
        /// </summary>
        private void btAide_Click(object sender, EventArgs e)
        {
            // Shown modally with this form as owner; a form shown with ShowDialog is not disposed
            // on close, hence the explicit Dispose.
            AideAutomatisation f = new AideAutomatisation();
            f.ShowDialog(this);
            f.Dispose();
        }
       

        /// <summary>
        /// Evènement déclenché au clic du menu mnuFenAide de la fenêtre
        /// </summary>
        private void mnuFenAide_Click(object sender, EventArgs e)
        {
            // Same behaviour as btAide_Click, reached from the menu.
            AideAutomatisation f = new AideAutomatisation();
            f.ShowDialog(this);
            f.Dispose();
        }
        #endregion

        
    }
}

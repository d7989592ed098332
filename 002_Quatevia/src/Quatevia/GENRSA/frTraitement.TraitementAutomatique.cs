/*
 * Runs a batch of GENRSA processing jobs taken from a Jet/Access database, and handles two menu
 * commands for partial radiations. For each batch row marked 'O', TraitementAutomatique clears the
 * form's input fields and refills them from that batch's file rows. It then sets the output
 * directory and calls TraitementGenrsa followed by Export, so those two methods read their inputs
 * from the form controls filled here. Each processed batch is logged to genrsa.log. The menu
 * handlers toggle a partial-radiations flag and label, or open a modal report of partial
 * radiations.
 */
#pragma warning disable 1591

using QUATEVIA.API.PP.GENRSA;

using Quatevia.GENRSA.Fenetres;

using Quatevia.Pmsi.Genrsa;


using Configuration;

using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.GENRSA
{
    public partial class frTraitement : Form
    {
        /// <summary>
        /// One connection serves two commands: cmdRead keeps its batch reader open for the whole
        /// outer loop, while cmdEcr is reused to read each batch's files.
        /// </summary>
        public void TraitementAutomatique()
        {
            OleDbConnection connec = null;
            
            // The database path comes from Fic.bddGenrsa and is appended directly to a Jet 4.0 OLE
            // DB connection string.
            var connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + Fic.bddGenrsa;
            
            OleDbCommand cmdRead = null;
            OleDbCommand cmdEcr = null;
            OleDbDataReader reader = null;
            OleDbDataReader reader2 = null;
            
            StreamWriter fichier = null;
            
            // Counts processed batches for the final message, so a failure partway leaves it
            // unreported.
            var cpt = 0;
            
            try
            {
                connec =
                    new OleDbConnection(connectionString);
                connec.Open();
                
                cmdRead = connec.CreateCommand();
                cmdEcr = connec.CreateCommand();
                
                //Recherche en base
                var ordreSql = "select * from batch where faire = 'O'";
                cmdRead.CommandText = ordreSql;
                reader = cmdRead.ExecuteReader();
                
                // Disabled while batches run and re-enabled both after success and in the catch
                // block.
                btLant.Enabled = false;
                // The log is overwritten on each run (append is false) and written in the system
                // default ANSI encoding. Rep.Genrsa is concatenated as is, so it must end with a
                // directory separator.
                fichier =
                    new StreamWriter(Rep.Genrsa + "genrsa.log",
                                     false, System.Text.Encoding.Default);
                fichier.WriteLine("Debut du Traitement Automatique : "
                                  + DateTime.Now.ToString("dddd dd MMMM yyyy à HH:mm:ss"));
                // The SQL already keeps only rows where faire is 'O', and the check below repeats
                // that filter.
                while (reader.Read())
                    
                    if (reader["faire"].ToString() == "O")
                    {
                        // Every field is reset before each batch because a file type missing from
                        // this batch would otherwise keep the previous batch's path.
                        _repExportAuto = string.Empty;
                        
                        // Lancement du traitement automatique
                        cbTraitLamda.Checked = false;
                        // On blanchit les textbox
                        ztPathRss.Text = string.Empty;
                        tbFicUMImport.Text = string.Empty;
                        ztPathAno.Text = string.Empty;
                        ztPathHosp.Text = string.Empty;
                        chbHospPmsi.Checked = false;
                        ztMedComp.Text = string.Empty;
                        ztAtuComp.Text = string.Empty;
                        ztDmiComp.Text = string.Empty;
                        ztPrestComp.Text = string.Empty;
                        ztPrestInterEtab.Text = string.Empty;
                        ztDialysesPerito.Text = string.Empty;
                        ztORP.Text = string.Empty;
                        ztEnq.Text = string.Empty;
                        // Only the exact value "O" ticks the box; any other value, including
                        // empty, leaves it unchecked.
                        if (reader["traitLamda"].ToString() == "O")
                            cbTraitLamda.Checked = true;
                        else
                            cbTraitLamda.Checked = false;
                        _repExportAuto = reader["repertoiresortie"].ToString();
                        // Only these three exact strings change the radio buttons; any other value
                        // leaves the selection from the previous batch or the user.
                        switch (reader["mode_medecines"].ToString())
                        {
                            case "MedComp":
                            {
                                rbMED.Checked = true;
                                rbMEDATUmixtes.Checked = false;
                                rbMEDATUSepares.Checked = false;
                                break;
                            }

                            case "medatuseparées":
                            {
                                rbMED.Checked = false;
                                rbMEDATUmixtes.Checked = true;
                                rbMEDATUSepares.Checked = false;
                                break;
                            }

                            case "AtuComp":
                            {
                                rbMED.Checked = false;
                                rbMEDATUmixtes.Checked = false;
                                rbMEDATUSepares.Checked = true;
                                break;
                            }
                        }

                        // OleDb binds '?' placeholders by position, so the parameter name added
                        // below has no effect on matching.
                        var maRequete =
                            "SELECT * FROM fichiers_traitement WHERE batch_id = ?";
                        
                        //'sélection des fichiers du batch en cours
                        cmdEcr.CommandText = maRequete;
                        // Clearing is required because cmdEcr is reused for every batch; without
                        // it, parameters would pile up.
                        cmdEcr.Parameters.Clear();
                        cmdEcr.Parameters.AddWithValue("batch_id", reader["id"].ToString());
                        // This second reader runs on the same connection while the outer batch
                        // reader is still open.
                        reader2 = cmdEcr.ExecuteReader();
                        
                        var chemin_fichier = string.Empty;
                        
                        string type_fichier;
                        
                        // Only file rows with faire 'O' fill a field, and unknown type_fichier
                        // values are ignored. If two rows share a type, the last one read wins.
                        while (reader2.Read())
                            
                            if (reader2["faire"].ToString() == "O")
                            {
                                chemin_fichier = reader2["chemin_fichier"].ToString();
                                
                                type_fichier = reader2["type_fichier"].ToString();
                                
                                switch (type_fichier)
                                {
                                    case "Rss":
                                        ztPathRss.Text = chemin_fichier;
                                        break;
                                    case "FicUmImput":
                                        tbFicUMImport.Text = chemin_fichier;
                                        break;
                                    case "2_patho":
                                        ztPathAno.Text = chemin_fichier;
                                        break;
                                    // Hospit is the only file type that also sets a checkbox,
                                    // which was unchecked in the reset above.
                                    case "Hospit":
                                        ztPathHosp.Text = chemin_fichier;
                                        chbHospPmsi.Checked = true;
                                        break;
                                    case "MedComp":
                                        ztMedComp.Text = chemin_fichier;
                                        break;
                                    case "AtuComp":
                                        ztAtuComp.Text = chemin_fichier;
                                        break;
                                    case "DmiComp":
                                        ztDmiComp.Text = chemin_fichier;
                                        break;
                                    case "Prestation":
                                        ztPrestComp.Text = chemin_fichier;
                                        break;
                                    case "PrestInterEtab":
                                        ztPrestInterEtab.Text = chemin_fichier;
                                        break;
                                    case "Periton":
                                        ztDialysesPerito.Text = chemin_fichier;
                                        break;
                                    case "Orp":
                                        ztORP.Text = chemin_fichier;
                                        break;
                                    case "Enq":
                                        ztEnq.Text = chemin_fichier;
                                        break;
                                }
                            }
                        
                        // Closed before processing so that cmdEcr can run a new reader for the
                        // next batch.
                        reader2.Close();
                        
                        // This shared static value is cleared before each batch's processing and
                        // export.
                        RepertoireSortieAuto.repertoire_de_sortie = string.Empty;
                        
                        // If repertoiresortie is empty, Directory.Exists returns false and
                        // CreateDirectory throws, which the catch turns into a message and which
                        // stops the remaining batches.
                        if (!Directory.Exists(_repExportAuto))
                            Directory.CreateDirectory(_repExportAuto);
                        
                        // The order matters: TraitementGenrsa works from the paths and options
                        // just set on the form, and Export follows it.
                        TraitementGenrsa();
                        Export();
                        
                        // Records the batch id and finish time. A batch that throws writes no line
                        // here.
                        fichier.WriteLine(reader["id"].ToString() + " [traité a => "
                                          + DateTime.Now.ToString("dddd dd MMMM yyyy à HH:mm:ss"));
                        
                        cpt = cpt + 1;
                    }
                
                btLant.Enabled = true;
                
                // Reports the batch count and the log path on success.
                var message = "Traitement automatique terminé : "
                    + Environment.NewLine + cpt + " fichiers sont édités dans " + Rep.Genrsa + "genrsa.log";
                MessageBox.Show(message, "GENRSA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                // Gestion des exceptions "système"
                btLant.Enabled = true;
                // Any exception aborts the whole run, including batches not yet read, and the
                // message shows only ex.Message. Log lines already written are kept because the
                // finally block closes the file.
                var message = "Traitement automatique : "
                    + Environment.NewLine + ex.Message;
                MessageBox.Show(message, "GENRSA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs on every path: it cancels both commands, closes the connection only if it
                // is open, and closes the log, which flushes its buffered lines.
                if (cmdRead != null) cmdRead.Cancel();
                if (cmdEcr != null) cmdEcr.Cancel();
                if (connec != null && connec.State == ConnectionState.Open) connec.Close();
                if (fichier != null) fichier.Close();
            }
        }
        
        /// <summary>
        /// Toggles the partial-radiations selection. In both directions it first clears the
        /// "chemin_bdd_psmi_sejour" parameter, then flips the menu check and sets or clears the
        /// label.
        /// </summary>
        private void mnuAfficherRadPart_Click(object sender, EventArgs e)
        {
            if (mnuAfficherRadPart.Checked)
            {
                OGstTt.alimenterParam("chemin_bdd_psmi_sejour", string.Empty);
                mnuAfficherRadPart.Checked = false;
                lbRadiationsPartielles.Text = string.Empty;
                return;
            }
            
            OGstTt.alimenterParam("chemin_bdd_psmi_sejour", string.Empty);
            mnuAfficherRadPart.Checked = true;
            lbRadiationsPartielles.Text = "Radiations partielles sélectionnées";
        }
        
        private void mnuDetailRadiationsPartielles_Click(object sender, EventArgs e)
        {
            AfficherRadiations();
        }
        
        /// <summary>
        /// Builds the report table through RadiationsPartielles.RapportRadiation before showing it,
        /// then shows the dialog modally, centred on this form.
        /// </summary>
        private void AfficherRadiations()
        {
            var fRad = new frmDetailRadiations();
            
            fRad.StartPosition = FormStartPosition.CenterParent;
            fRad.Text = "Détail des radiations partielles";
            
            fRad.TableRadiations = RadiationsPartielles.RapportRadiation();
            fRad.ShowDialog();
        }
    }
}

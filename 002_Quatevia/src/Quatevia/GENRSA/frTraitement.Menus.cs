/*
 * Handles the menu and button events of the processing form. It opens the about, options, system
 * information, directory and backup dialogs, and opens the manual, partial-radiation file and
 * guide through the shell. Each report menu item passes a Fic file reference to LogClick. Other
 * handlers empty the input path boxes, keep HTML and text output mutually exclusive, and show or
 * hide the ATU input according to the UM type radio buttons. Leaving the period combo and closing
 * the form both copy year, UM type and period into OGstTt, reset bValidUm and refresh the title
 * from RecupParam.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Fenetres;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.GENRSA
{
    public partial class frTraitement : Form
    {
        /// <summary>
        /// Sets zipdefis back to null each time the RSS path box's modified flag changes, in either
        /// direction.
        /// </summary>
        void ztPathRss_ModifiedChanged(object sender, EventArgs e)
        {            
            zipdefis = null;
        }

        #region Evenements

        /// <summary>
        /// Localizes the about dialog with ConfigTraitement before showing it modally. Any
        /// exception from either step is reported under code 0404. The finally block hands the form
        /// to LiberationMemoire whether it was shown or failed.
        /// </summary>
        private void mnApropos_Click(object sender, EventArgs e)
        {
            configuration.Apropos frAPropos= new configuration.Apropos();
            try
            {
                Localizer.Localize(frAPropos, ConfigTraitement);                
                frAPropos.ShowDialog(this);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("GENRSA - 0404 - Ouverture fenêtre à propos - Le paramètre est vide" + Environment.NewLine + ex.Message, "Erreur d'ouverture", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                BaseGenrsa.LiberationMemoire(frAPropos);
            }

        }

        /// <summary>
        /// Starts whatever path Fic.ManuelUtilisateur resolves, through the shell's file
        /// association. Any failure, including one raised while resolving the path, produces the
        /// same 0405 "file does not exist" message.
        /// </summary>
        private void mnManuel_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Quatevia.Pmsi.Genrsa.Fic.ManuelUtilisateur(ConfigTraitement));
            }
            catch
            {
                MessageBox.Show("GENRSA - 0405 - Ouverture fichier - Le fichier n'existe pas", "Erreur d'ouverture", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }


        }

        /// <summary>
        /// Same pattern as the manual: the path comes from Fic.FicRadiationPartielle, and any
        /// failure reports code 0405.
        /// </summary>
        private void mnRadiationsPartielles_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Quatevia.Pmsi.Genrsa.Fic.FicRadiationPartielle(ConfigTraitement));
            }
            catch
            {
                MessageBox.Show("GENRSA - 0405 - Ouverture fichier - Le fichier n'existe pas", "Erreur d'ouverture", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }


        }

        /// <summary>
        /// The report handlers from here on differ only in the Fic constant they pass to LogClick,
        /// which receives the reference to the report file to display.
        /// </summary>
        private void mnCRComp_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrMessIndicComp);
        }

        private void mnCRImpUM_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrMessIndicUM);
        }

        private void mnCRGenrsa_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrEdtProd);
        }

        private void mnDifGrp_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrRapSej);
        }

        private void mnCRChain_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrEdtChain);
        }

        private void mnErrChain_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrChainErr);
        }

        private void mnSejNonValSynthese_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrSejourNonValSynth);
        }

        private void mnSejNonValDetail_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrSejourNonValDetail);
        }

        private void mnNumeroRssDoublons_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrNumeroRssDoublons);
        }

        private void mnRapportSIIPSCorrespEnq_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrCorrespRum);
        }

        private void mnDetailErreursCorrespEnq_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrErreurCorrespRum);
        }

        /// <summary>
        /// mnHTML and mnText behave as a radio pair. Clicking the unchecked item checks it and
        /// unchecks the other. Clicking the already checked item does nothing, so exactly one stays
        /// checked.
        /// </summary>
        private void mnHTML_Click(object sender, EventArgs e)
        {
            if (mnHTML.Checked == false)
            {
                mnText.Checked = false;
                mnHTML.Checked = true;
            }
        }

        private void mnText_Click(object sender, EventArgs e)
        {
            if (mnText.Checked == false)
            {
                mnHTML.Checked = false;
                mnText.Checked = true;
            }
        }

        /// <summary>
        /// Each clear button only empties its own path text box; nothing else on the form is reset.
        /// </summary>
        private void btClear1_Click(object sender, EventArgs e)
        {
            ztPathRss.Text = "";
        }

        private void btCLear2_Click(object sender, EventArgs e)
        {
            tbFicUMImport.Text = "";
        }

        private void btClear3_Click(object sender, EventArgs e)
        {
            ztEnq.Text = "";
        }

        private void btClear4_Click(object sender, EventArgs e)
        {
            ztMedComp.Text = "";
        }

        private void btClear5_Click(object sender, EventArgs e)
        {
            ztDmiComp.Text = "";
        }

        private void btClear6_Click(object sender, EventArgs e)
        {
            ztPathAno.Text = "";
        }

        private void btClear7_Click(object sender, EventArgs e)
        {
            ztPathHosp.Text = "";
        }

        private void btClear8_Click(object sender, EventArgs e)
        {
            ztPrestComp.Text = "";
        }

        private void btClearZtInterEtab_Click(object sender, EventArgs e)
        {
            ztPrestInterEtab.Text = "";
        }

        private void btClearZtDialysesPerito_Click(object sender, EventArgs e)
        {
            ztDialysesPerito.Text = "";
        }

        private void btClearztAtu_Click(object sender, EventArgs e)
        {
            ztAtuComp.Text = "";
        }

        private void btClearZtORP_Click(object sender, EventArgs e)
        {
            ztORP.Text = "";
        }

        /// <summary>
        /// Closing the form raises frTraitement_FormClosing, which stores the current year, UM type
        /// and period before the form goes away.
        /// </summary>
        private void btRet_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btAide_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Aide non disponible", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// OGstTt and ConfigTraitement are disposed on every call, whatever the value of disposing,
        /// and before the designer components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            OGstTt.Dispose();
            ConfigTraitement.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Shows the backup management dialog modally, owned by this form; its result is not
        /// examined.
        /// </summary>
        private void mnGestionSvg_Click(object sender, EventArgs e)
        {
            Pmsi.Genrsa.GestionSauvegarde frGestionSvg = new Pmsi.Genrsa.GestionSauvegarde();
            frGestionSvg.ShowDialog(this);
        }

        /// <summary>
        /// The guide path is taken directly from Fic.guideMiseANiveau; any failure to open it is
        /// reported under code 0411.
        /// </summary>
        private void mnGuide_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Pmsi.Genrsa.Fic.guideMiseANiveau);
            }
            catch
            {
                MessageBox.Show("GENRSA - 0411 - Ouverture du document - Le document n'a pas été trouvé", "Erreur d'ouverture", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }



        /// <summary>
        /// Only an OK result calls ValidationChangementRepertoireDeControles(true); cancelling
        /// calls nothing. An exception reports code 0408 and then calls it with false. The dialog
        /// is released in every case.
        /// </summary>
        private void mnRepExecution_Click(object sender, EventArgs e)
        {
            Pmsi.Genrsa.frParametrageRepertoires frParamRep = new Pmsi.Genrsa.frParametrageRepertoires();
            try
            {
                if (frParamRep.ShowDialog(this) == DialogResult.OK)
                    ValidationChangementRepertoireDeControles(true);
            }
            catch (System.Exception ex)
            {
                string messageErreur = "GENRSA - 0408 - Ouverture de la fenêtre RepExecution - Erreur Technique pour l'ouverture de la fenêtre RepExecution";
                messageErreur = messageErreur + " - " + ex.Message;
                MessageBox.Show(messageErreur, "Erreur d'ouverture", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ValidationChangementRepertoireDeControles(false);
            }
            finally
            {
                BaseGenrsa.LiberationMemoire(frParamRep);
            }
        }

        /// <summary>
        /// Shows system information modally; any exception is reported under code 0409, and the
        /// form is then released.
        /// </summary>
        private void mnInfosSysteme_Click(object sender, EventArgs e)
        {
            Quatevia.Pmsi.Fenetres.InfosSysteme frInfosSys = new Quatevia.Pmsi.Fenetres.InfosSysteme();
            try
            {
                frInfosSys.ShowDialog(this);
            }
            catch (System.Exception ex)
            {
                string messageErreur = "GENRSA - 0409 - Ouverture de la fenêtre  Informations systèmes - Erreur Technique pour l'ouverture de la fenêtre Informations Systèmes";
                messageErreur = messageErreur + " - " + ex.Message;
                MessageBox.Show(messageErreur, "Erreur d'ouverture", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                BaseGenrsa.LiberationMemoire(frInfosSys);
            }

        }

        /// <summary>
        /// Returns at once unless bValidUm is true. Otherwise it sets a report title and the path
        /// of UMAutorisees.txt inside the Rep.Genrsa directory.
        /// </summary>
        private void RecapAutorisationsUM_Click(object sender, EventArgs e)
        {
            string pathFicExport = string.Empty;
            string reportName = string.Empty;

            if (bValidUm == true)
                reportName = "Liste des UM autorisées de la période";
            else
                return;

            if (bValidUm)
                pathFicExport = Rep.Genrsa + @"\UMAutorisees.txt";
        }

        /// <summary>
        /// Passes the unauthorized stays report reference to LogClick.
        /// </summary>
        private void RapportSejNonAutor_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrSejourNonAutorise);

        }

        /// <summary>
        /// Passes the SIIPS error detail reference to LogClick.
        /// </summary>
        private void mnDetailErreursSIIPS_Click(object sender, EventArgs e)
        {
            LogClick(Quatevia.Pmsi.Genrsa.Fic.fcrErreurSIIPS);
        }

        /// <summary>
        /// Opens the options dialog modally with no owner window.
        /// </summary>
        private void mnRepParamEpop_Click(object sender, EventArgs e)
        {
            frmOptions frmDialogue = new frmOptions();
            frmDialogue.ShowDialog();
        }

        /// <summary>
        /// Copies the year, UM type and period into OGstTt. comboAnnee needs a selected item and
        /// comboPeriode a SelectedIndex of at least 0, otherwise the lookups throw. UM type is
        /// chosen in order: rbMED gives MED, rbMEDATUmixtes gives MEDATUMixtes, anything else gives
        /// MEDATUSepares. bValidUm is cleared, so RecapAutorisationsUM returns early until it is
        /// set again.
        /// </summary>
        private void comboPeriode_Leave(object sender, EventArgs e)
        {
            OGstTt.AnneeTraitement = comboAnnee.SelectedItem.ToString();
            OGstTt.TypeUMTraitement = (rbMED.Checked ? (int)typeUM.MED : (rbMEDATUmixtes.Checked ? (int)typeUM.MEDATUMixtes : (int)typeUM.MEDATUSepares));
            bValidUm = false;
            OGstTt.periodeTraitement = comboPeriode.Items[comboPeriode.SelectedIndex].ToString();

            this.Text = RecupParam();
        }

        /// <summary>
        /// Repeats the same synchronization as comboPeriode_Leave and also clears
        /// bLancementValExport. The same preconditions on the selected year and period apply while
        /// the form closes.
        /// </summary>
        private void frTraitement_FormClosing(object sender, FormClosingEventArgs e)
        {
            OGstTt.AnneeTraitement = comboAnnee.SelectedItem.ToString();
            OGstTt.TypeUMTraitement = (rbMED.Checked ? (int)typeUM.MED : (rbMEDATUmixtes.Checked ? (int)typeUM.MEDATUMixtes : (int)typeUM.MEDATUSepares));
            bValidUm = false;
            OGstTt.periodeTraitement = comboPeriode.Items[comboPeriode.SelectedIndex].ToString();

            this.Text = RecupParam();
            bLancementValExport = false;
        }

        /// <summary>
        /// Runs only for the button becoming checked. It hides all four ATU controls and empties
        /// ztAtuComp. " UMC / UMP" in the label becomes "UMP", dropping the leading space; a label
        /// with no such text is left unchanged.
        /// </summary>
        private void rbMED_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMED.Checked)
            {
                ztAtuComp.Visible = false;
                lbAtuComp.Visible = false;
                btAtuComp.Visible = false;
                btClearztAtu.Visible = false;
                ztAtuComp.Text = string.Empty;
                lbMedComp.Text = lbMedComp.Text.Replace(" UMC / UMP", "UMP");
            }
        }

        /// <summary>
        /// Hides and empties the ATU input like MED. The label turns "UMP" into " UMC / UMP", the
        /// reverse of the replacement done by the other two handlers.
        /// </summary>
        private void rbMEDATUmixtes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMEDATUmixtes.Checked)
            {
                ztAtuComp.Text = string.Empty;
                lbAtuComp.Visible = false;
                btAtuComp.Visible = false;
                ztAtuComp.Visible = false;
                lbMedComp.Text = lbMedComp.Text.Replace("UMP", " UMC / UMP");
                btClearztAtu.Visible = false;
            }
        }

        /// <summary>
        /// Shows the four ATU controls again but keeps whatever text ztAtuComp holds. The label
        /// goes back to "UMP" as in the MED case.
        /// </summary>
        private void rbMEDATUSepares_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMEDATUSepares.Checked)
            {
                lbMedComp.Text = lbMedComp.Text.Replace(" UMC / UMP", "UMP");
                lbAtuComp.Visible = true;
                btAtuComp.Visible = true;
                ztAtuComp.Visible = true;
                btClearztAtu.Visible = true;
            }
        }


    }







}

/*
 * Lets the user pick input files through one shared file dialog, checks which of them are present
 * before processing, and builds the window caption and an output name from parameters read through
 * OGstTt. Choosing the main input in btPathRss_Click drives the rest. In archive mode it empties
 * the unzip folder beside the configuration file, extracts the archive there and selects the
 * matching period. It then refreshes the caption, resets the bValidUm and bLancementValExport
 * flags and reloads GestionArchive.Instance from the stored parameters. Ticking chbHospPmsi
 * enables or greys out the extra path controls, and VerifPresenceFichierMinimum turns the chosen
 * paths and the user's answers into a code from -1 to 2.
 */
#region
using System;
using System.IO;
using System.Windows.Forms;
using GestionArchivePOP;
using Ini;
using Quatevia.Pmsi.Genrsa;
using System.Linq;
using Object = System.Object;
#endregion

namespace Quatevia.GENRSA
{
	public partial class frTraitement
	{
        #region Méthodes
        /// <summary>
        /// Returns the bare label built from ConfigTraitement when any of the three parameters is
        /// empty; otherwise it returns that label followed by the three values, with separator
        /// strings around and between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string RecupParam()
		{
			string vFic = LireParam(OGstTt, ChaineChiffree(8952));
			string cMco = LireParam(OGstTt, ChaineChiffree(73610));
			// A stored value other than the expected one is cleared both in storage and locally,
			// so the caption then falls back to the bare label.
			if (cMco != ChaineChiffree(73628))
			{
				EcrireParam(OGstTt, ChaineChiffree(73610), string.Empty);
				cMco = string.Empty;
			}
			string vPer = LireParam(OGstTt, ChaineChiffree(8968));
			string cLib = string.Concat(PremierePartie(ConfigTraitement), ChaineChiffree(4866), DernierePartie(ConfigTraitement));

			// For example, with vFic set but vPer empty, only cLib is returned.
			if (vFic == "" || cMco == "" || vPer == "")
				return cLib;

			string[] result = { cLib, ChaineChiffree(73634), vFic, ChaineChiffree(73644), cMco, ChaineChiffree(73644), vPer, ChaineChiffree(16808) };
			return string.Concat(result);
        }

        /// <summary>
        /// Reads the same key directly from the INI file in section ChaineChiffree(7000). It
        /// returns true only when the entry equals the expected value; a missing or empty entry
        /// gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public bool RechParamPeriode()
		{
			bool Result = false;
			IniFile Ini = new IniFile(CheminIni(ConfigTraitement));
			bool IsMco = false;
			if (Ini.Read(ChaineChiffree(7000), ChaineChiffree(73610)) != "")
			{
				IsMco = (Ini.Read(ChaineChiffree(7000), ChaineChiffree(73610)) == ChaineChiffree(73628));
			}
			Result = IsMco;
			return Result;
		}

        /// <summary>
        /// Joins the file, period and year parameters with the same separator between each. Empty
        /// values are still joined, so two separators can end up adjacent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string NomFicTt()
		{
			string vFic = LireParam(OGstTt, ChaineChiffree(8952));
			string vPer = LireParam(OGstTt, ChaineChiffree(8968));
            string annee = LireParam(OGstTt, ChaineChiffree(8982));
             
			string[] result = { vFic, ChaineChiffree(8558), vPer, ChaineChiffree(8558), annee };
			return string.Concat(result);
		}

        /// <summary>
        /// Clears the path as well as disabling it, so an unticked option leaves no earlier path
        /// behind for VerifPresenceFichierMinimum.
        /// </summary>
        private void Desactiver_HOSPPMSI()
        {
            ztPathHosp.Text = "";
            ztPathHosp.Enabled = false;
            btPathHosp.Enabled = false;
            DefinirCouleur(gbHospPmsi, CouleurDesactivee());
        }

        /// <summary>
        /// Years are filled first because RemplirPeriodes is given comboAnnee. The period text is
        /// then restored from the same stored parameter that RecupParam checks.
        /// </summary>
        private void ChargerPeriodes()
        {
            RemplirAnnees(OGstTt, comboAnnee);
            RemplirPeriodes(OGstTt, comboPeriode, comboAnnee);
            comboPeriode.Text = LireParam(OGstTt, ChaineChiffree(73610));
        }

        #endregion
        #region Events
        /// <summary>
        /// Any exception raised while displaying the message is shown in a warning box instead of
        /// reaching the caller.
        /// </summary>
        private void LogClick(string sVal)
        {
            try
            {
                AfficherMessage(EtapeTraitement, sVal);
            }
            catch (Exception excep)
            {
                System.Windows.Forms.MessageBox.Show(excep.Message, ChaineChiffree(6310), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns -1 when processing must stop, 0 when the user agrees to continue without
        /// sFicAno, 1 when sFicAno is present but sFicHosp is not used, and 2 when every file is
        /// present or archive mode is on.
        /// </summary>
        private int VerifPresenceFichierMinimum(string sFicRSS, string sFicAno, string sFicHosp)
        {
            // Archive mode skips every check.
            if (EstModeArchive(OGstTt))
                return 2;

            if(string.IsNullOrEmpty(sFicRSS)) 
            {
                System.Windows.Forms.MessageBox.Show(ChaineChiffree(73656), ChaineChiffree(6310), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }

            // With no sFicAno: if the option is unticked, the user gets a yes/no question. If it
            // is ticked and sFicHosp is given, the choice is refused outright. If it is ticked and
            // sFicHosp is empty, another question is asked. A Yes answer returns 0.
            if (string.IsNullOrEmpty(sFicAno))
            {
                if (!chbHospPmsi.Checked)
                {
                    if (System.Windows.Forms.MessageBox.Show(ChaineChiffree(74448), ChaineChiffree(6310), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        return -1;
                    else
                        return 0;
                }

                if (!string.IsNullOrEmpty(sFicHosp))
                {
                    System.Windows.Forms.MessageBox.Show(ChaineChiffree(74216), ChaineChiffree(6310), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return -1;
                }

                if (System.Windows.Forms.MessageBox.Show(ChaineChiffree(73818), ChaineChiffree(6310), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return -1;
                else
                    return 0;
            }

            // Example: sFicAno is given, the option is ticked and sFicHosp is empty, so the user
            // is asked. Yes returns 1, the same code as an unticked option, and No returns -1.
            if (!chbHospPmsi.Checked)
                return 1;

            if (!string.IsNullOrEmpty(sFicHosp))
                return 2;

            if (System.Windows.Forms.MessageBox.Show(ChaineChiffree(74736), ChaineChiffree(74978), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return -1;
            else
                return 1;
        }

        #endregion
        #region Controles
        
        /// <summary>
        /// A cancelled dialog or a path that does not exist leaves everything unchanged. Any
        /// exception clears zipdefis and shows the full exception text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void btPathRss_Click(object sender, EventArgs e)
        {
            string ficRSS = RenvoiFicFileDlg(lbPathRss.Text);

            try
            {
                if (ficRSS != "" && File.Exists(ficRSS))
                {
                    ztPathRss.Text = ficRSS;

                    if (EstModeArchive(OGstTt))
                    {
                        // Deletes the files in the unzip folder before extracting, so this
                        // extraction is not mixed with files from an earlier one; subfolders are
                        // not touched.
                        if (Directory.Exists(Path.Combine(Path.GetDirectoryName(ConfigTraitement.FicIni), Quatevia.Pmsi.Genrsa.Cst.Appli.unzipfolder)))
                        {
                            String[] lstFic = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(ConfigTraitement.FicIni), Quatevia.Pmsi.Genrsa.Cst.Appli.unzipfolder));

                            for (int j = 0; j < lstFic.Length; j++)
                            {
                                string outFic = lstFic[j];
                                File.Delete(outFic);
                            }
                        }

                        zipdefis = new ExtractionDEFIS(CheminArchive(ztPathRss.Text), Path.Combine(Path.GetDirectoryName(ConfigTraitement.FicIni), Quatevia.Pmsi.Genrsa.Cst.Appli.unzipfolder));
                        Extraire(zipdefis);
                        AfficherEtape(EtapeTraitement, zipdefis.FicEntree);

                        // The period number is 1-based, so 3 selects index 2. A result of 0
                        // selects the last item in the list.
                        int noPeriode = NumeroPeriode(PeriodeArchive(zipdefis));

                        if (noPeriode != 0)
                            comboPeriode.SelectedIndex = noPeriode - 1;
                        else
                            comboPeriode.SelectedIndex = comboPeriode.Items.Count - 1;

                        // Invokes the combo's leave handler directly, with null arguments, before
                        // the caption and the parameters below are read.
                        comboPeriode_Leave(null, null);
                    }
                    else
                    {
                        AfficherEtape(EtapeTraitement, ztPathRss.Text);
                    }

                    this.Text = RecupParam();

                    // Both flags are cleared, just as they are when a new UM file is chosen in
                    // btParcourirUM_Click.
                    bValidUm = false;
                    bLancementValExport = false;

                    string vFic = LireParam(OGstTt, ChaineChiffree(8952));
                    string annee = LireParam(OGstTt, ChaineChiffree(8982));
                    string vPer = LireParam(OGstTt, ChaineChiffree(8968));

                    // Reloads the shared GestionArchive instance with the file, period and year
                    // read back from the stored parameters, then shows its label.
                    ChargerArchive(GestionArchive.Instance, vFic, vPer, annee);

                    lblArchiveLamda.Text = LibelleArchive(GestionArchive.Instance);
                }
            }
            catch (Exception ex)
            {
                zipdefis = null;
                System.Windows.Forms.MessageBox.Show(ex.ToString(), ChaineChiffree(71634), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Cancelling the dialog empties the field, since RenvoiFicFileDlg returns an empty string;
        /// the simple pickers below behave the same way.
        /// </summary>
        private void btAtuComp_Click(object sender, EventArgs e)
        {
            string ficComp = RenvoiFicFileDlg(lbMedComp.Text);
            ztAtuComp.Text = ficComp;
        }

        private void btMedComp_Click(object sender, EventArgs e)
        {
            string ficComp = RenvoiFicFileDlg(lbMedComp.Text);
            ztMedComp.Text = ficComp;
        }

        private void btORP_Click(object sender, EventArgs e)
        {
            string ficComp = RenvoiFicFileDlg(lblORP.Text);
            ztORP.Text = ficComp;
        }

        private void btPathHosp_Click(object sender, EventArgs e)
        {
            ztPathHosp.Text = RenvoiFicFileDlg(lbPathHosp.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btParcourirUM_Click(object sender, EventArgs e)
        { 
            // Unlike the other pickers, a cancelled dialog here keeps the previous path and leaves
            // the validation flags untouched.
            string tickUmFile = RenvoiFicFileDlg(lbImportUM.Text);
            if (!string.IsNullOrEmpty(tickUmFile))
            {
                tbFicUMImport.Text = tickUmFile;
                bValidUm = false;
                bLancementValExport = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btPathAno_Click(object sender, EventArgs e)
        {
            ztPathAno.Text = RenvoiFicFileDlg(lbPathAno.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btDveComp_Click(object sender, EventArgs e)
        {
            ztEnq.Text = RenvoiFicFileDlg(lbDvE.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btDmiComp_Click(object sender, EventArgs e)
        {
            ztDmiComp.Text = RenvoiFicFileDlg(lbDmiComp.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btPrestComp_Click(object sender, EventArgs e)
        {
            ztPrestComp.Text = RenvoiFicFileDlg(lbPrestComp.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btPrestInterEtab_Click(object sender, EventArgs e)
        {
            ztPrestInterEtab.Text = RenvoiFicFileDlg(lbPrestInterEtab.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btDialysesPerito_Click(object sender, EventArgs e)
        {
            ztDialysesPerito.Text = RenvoiFicFileDlg(lblDialysesPerito.Text);
        }

        /// <summary>
        /// When ticked, the group takes the text colour of its container; when unticked, the group
        /// is disabled and its path is cleared.
        /// </summary>
        private void chbHospPmsi_CheckedChanged(object sender, EventArgs e)
        {
            if (chbHospPmsi.Checked)
            {
                ztPathHosp.Enabled = true;
                btPathHosp.Enabled = true;
                DefinirCouleur(gbHospPmsi, CouleurTexte(ConteneurDe(gbHospPmsi)));
            }
            else
            {
                Desactiver_HOSPPMSI();
            }
        }

        /// <summary>
        /// Parcourir
        /// </summary>
        /// <param name="titre"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string RenvoiFicFileDlg(string titre)
        {
            // Reuses the single oFileDlg, so the title and filter are set again on every call. Any
            // result other than OK gives an empty string.
            oFileDlg.Title = titre;
            oFileDlg.Filter = ChaineChiffree(34162);
            if (oFileDlg.ShowDialog() == DialogResult.OK)
                return oFileDlg.FileName;
            
            return string.Empty;
        }

        #endregion
    }
}

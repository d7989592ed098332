/*
 * Prepares and drives one processing run from the form. The previous run's work directory is
 * emptied, and the format files are copied into the workspace. A setting read and written through
 * OGstTt toggles the form's mode, and the input controls follow that mode. The external program is
 * launched once an INI file has been written from the NomFicTt name split on dots, and the
 * ArchiveLamdaSrv label is refreshed from the same values. Tooltips mirror each path box's text,
 * and the automatic-processing box sets global flags in Cst.Appli.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Quatevia.Pmsi.Genrsa;
using System;
using System.IO;
using System.Windows.Forms;
using Ini;
using Configuration;
using Quatevia.GENRSA.Fenetres;
using Quatevia.Pmsi;

namespace Quatevia.GENRSA
{
    public partial class frTraitement : Form
    {
        #region Constructeur

        /// <summary>
        /// ConfigTraitement is loaded and initialised first because RepTravail comes from it. A
        /// missing directory is created and the method returns, since there is nothing to delete.
        /// Otherwise only top-level files are deleted, and subdirectories stay. A File.Delete that
        /// throws stops the loop and leaves the remaining files in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NettoyerTraitementPrecedent()
        {
            ConfigTraitement.Charger();
            ConfigTraitement.Initialiser();

            string path = ConfigTraitement.RepTravail + "";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                return;
            }

            string[] pathList = Directory.GetFiles(path);
            for (int i = 0; i < pathList.Length; i++)
            {
                File.Delete(pathList[i]);
            }
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Copies two format files from Rep.Fmt into Rep.Wks when the checked workspace paths are
        /// absent. Rep.Wks is created first because File.Copy cannot write into a directory that
        /// does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopieFichierspourAffichageResultatUM()
        {
            string sASUJ;

            string sFMT;

            string sWKS = Rep.Wks;
            if (!Directory.Exists(sWKS))
            {
                Directory.CreateDirectory(sWKS);
            }

            sFMT = Rep.Fmt + @"\...\";
            sASUJ = sWKS + @"\...\";

            string sFMTMaxi = Rep.Fmt + @"\...\";
            string sASUJMaxi = Rep.Wks + @"\...\";

            // File.Copy without an overwrite flag throws an IOException if the destination already
            // exists, so each copy runs only after its existence check.
            if (!File.Exists(sASUJ))
                File.Copy(sFMT, Path.Combine(Rep.Wks, Path.GetFileName(sFMT)));

            if (!File.Exists(sASUJMaxi))
                File.Copy(sFMTMaxi, Path.Combine(Rep.Wks, Path.GetFileName(sASUJMaxi)));
        }
        #endregion
        
        #region Mode Defis
        /// <summary>
        /// A stored value of "1" means the mode is on, and any other value switches it on. The
        /// stored value, the control states and the menu check mark are changed together so that
        /// they stay in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnParamDefis_Click(object sender, EventArgs e)
        {
            if (OGstTt.GetEnInterrogatif(Config.MODEDEFIS) == "1")
            {
                // Toggle On/Off
                OGstTt.SetValeur(Config.MODEDEFIS, "0");
                PassageEnModeDefis(false);
                mnParamDefis.Checked = false;
            }
            else
            {
                // Toggle On/Off
                OGstTt.SetValeur(Config.MODEDEFIS, "1");
                PassageEnModeDefis(true);
                mnParamDefis.Checked = true;
            }
        }

        /// <summary>
        /// Turning the mode on disables the listed inputs, and turning it off enables them again.
        /// ztPathHosp is touched only when chbHospPmsi is checked, so when that box is unchecked
        /// its enabled state is left as it was. The label text is the only visible wording change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PassageEnModeDefis(bool _modeDefis)
        {
            if (_modeDefis)
            {
                // Passage en mode Défis :
                // Inactivité des zones TT ci dessous:
                gbFicComp.Enabled = false;
                btTraitChoixUm.Enabled = false;
                tbFicUMImport.Enabled = false;
                chbHospPmsi.Enabled = false;
                ztPathAno.Enabled = false;
                if (chbHospPmsi.Checked)
                    ztPathHosp.Enabled = false;
                lbPathRss.Text = "Chemin de destination des fichiers compilés au format RSS 2.2";
            }
            else
            {
                gbFicComp.Enabled = true;
                btTraitChoixUm.Enabled = true;
                tbFicUMImport.Enabled = true;
                ztPathAno.Enabled = true;
                chbHospPmsi.Enabled = true;
                
                if (chbHospPmsi.Checked)
                    ztPathHosp.Enabled = true;
                lbPathRss.Text = "Chemin de destination des fichiers RSS 2.2";
            }
        }
        #endregion
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnLancerLamda_Click(object sender, EventArgs e)
        {
            Ini.IniFile oIni;
            string sFormat;
            string[] tsFormat;

            // The program path is read here, but the process started below is what runs it.
            string programName = Rep.Demarrage + "";

            if (!Directory.Exists(Rep.Genrsa + ""))
                Directory.CreateDirectory(Rep.Genrsa + "");
            if (!Directory.Exists(Rep.Svg + ""))
                Directory.CreateDirectory(Rep.Svg + "");
            if (!Directory.Exists(Rep.Svg + ""))
                Directory.CreateDirectory(Rep.Svg + "");

            oIni = new IniFile(Rep.Genrsa + "");
            oIni.WriteValue("GENERAL", "", "");
            oIni.WriteValue("GENERAL", "", Rep.Genrsa);
            oIni.WriteValue("GENERAL", "", Rep.Svg);

            // NomFicTt must return at least three dot-separated parts, or indexing tsFormat throws
            // an IndexOutOfRangeException. For example, "A.B.C" writes FORMAT=A and COMPLEMENT=B,
            // and C goes under the other key.
            sFormat = NomFicTt();
            tsFormat = sFormat.Split('.');

            oIni.WriteValue("GENERAL", "", tsFormat[2]);
            oIni.WriteValue("GENERAL", "FORMAT", tsFormat[0]);
            oIni.WriteValue("GENERAL", "COMPLEMENT", tsFormat[1]);

            // WaitForExit blocks the UI thread until the external program ends. The form is
            // unresponsive during the run, and the archive label is refreshed only after the run
            // finishes.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo = new ProcessStartInfo(programName);
            p.StartInfo.Arguments = string.Concat("-jar ", Rep.Genrsa);
            p.Start();
            p.WaitForExit();
            p.Close();

            // The archive service receives the same three parts that were written to the INI file,
            // so the label matches what was just produced.
            ArchiveLamdaSrv.Instance.mettreAJour(tsFormat[0], tsFormat[1], tsFormat[2]);
            lblArchiveLamda.Text = ArchiveLamdaSrv.Instance.libelle;
        }
        #region TextChanged

        #region zones fichiers

        /// <summary>
        /// Each of these handlers copies a box's full text into its tooltip, so a long path can be
        /// read on hover.
        /// </summary>
        private void ztPathRss_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip( ztPathRss, ztPathRss.Text);
        }

        private void tbFicUMImport_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(tbFicUMImport, tbFicUMImport.Text);
        }

        private void ztDveComp_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztEnq, ztEnq.Text);
        }

        private void ztDmiComp_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztDmiComp, ztDmiComp.Text);
        }

        private void ztPrestComp_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztPrestComp, ztPrestComp.Text);
        }

        private void ztPrestInterEtab_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztPrestInterEtab, ztPrestInterEtab.Text);    
        }

        private void ztORP_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztORP, ztORP.Text);
        }

        private void ztMedComp_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztMedComp, ztMedComp.Text);
        }

        private void ztPathAno_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztPathAno, ztPathAno.Text);
        }

        private void ztPathHosp_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztPathHosp, ztPathHosp.Text);
        }

        private void ztAtuComp_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztAtuComp, ztAtuComp.Text);
        }

        private void ztDialysesPerito_TextChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(ztDialysesPerito, ztDialysesPerito.Text);
        }
        #endregion

        #endregion

        #region ValeursChangées

        /// <summary>
        /// Clears bLancementValExport whenever the period changes. It then rebuilds the archive
        /// label from the stored FORMAT value, the selected year and the selected period.
        /// </summary>
        private void comboPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str;
            string str1;
            string initFileName;
            bLancementValExport = false;

            str = OGstTt.GetEnInterrogatif("FORMAT");
            str1 = OGstTt.ReadValue(comboAnnee);
            initFileName = OGstTt.GetPeriode(comboPeriode);
            ArchiveLamdaSrv.Instance.mettreAJour(str, str1, initFileName);


            lblArchiveLamda.Text = ArchiveLamdaSrv.Instance.libelle;
        }

        #endregion

        /// <summary>
        /// A form shown with ShowDialog is not disposed when it closes, so it is disposed
        /// explicitly here.
        /// </summary>
        private void mnParamAutomatisation_Click(object sender, EventArgs e)
        {
            var paramAuto = new ParamAutomatisation();
            paramAuto.ShowDialog(this);
            paramAuto.Dispose();
        }

        /// <summary>
        /// Checking the box sets _traitementAuto, disables UM selection and turns on the global
        /// silent and skip-UM flags. Unchecking it restores all four. The Cst.Appli flags are
        /// static, so they affect code beyond this form.
        /// </summary>
        private void cbTraitementAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTraitementAuto.Checked)
            {
                _traitementAuto = true;
                btTraitChoixUm.Enabled = false;

                Cst.Appli.modeSilencieux = true;
                Cst.Appli.modeSkipInterfaceUM = true;
            }
            else
            {
                _traitementAuto = false;
                btTraitChoixUm.Enabled = true;

                Cst.Appli.modeSilencieux = false;
                Cst.Appli.modeSkipInterfaceUM = false;
            }
        }
    }
}

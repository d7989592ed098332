/*
 * Runs the complementary-file processing for one batch: it builds a connection string, creates a
 * FichComp over the RSS file and working directory, then calls its tt_ treatments in a fixed order
 * before writing the default unit file. Each treatment returns an integer status, and any non-zero
 * value ends the run with an OException carrying that step's resource message. Configuration must
 * be assigned before Lancer is called, because its directories and database file are read
 * throughout.
 */
using System;

using QUATEVIA.API.PP.GENRSA;
using Quatevia.Pmsi.Genrsa;
using commun;

namespace Quatevia.GENRSA
{
    /// <summary>
    /// Traitement des fichiers complémentaires.
    /// </summary>
    internal class TraitFicComp
    {
        /// <summary>
        /// Static and shared: each Lancer call overwrites it with the prefix plus
        /// Configuration.FicBd.
        /// </summary>
        public static string DataConnexion = string.Empty;
        public static Configuration.Config Configuration { get; set; }

        public static void Lancer(string ficTra, string ficUm, string ficMed, string ficAtu, string ficDmi, string ficPO, string ficPIE, string ficDiap, string ficORP, string param, string ficRSS
                                 ,string ficRSSFmt, int modeATU)
        {
            // When modeATU is 1, tt_MED_ATU reads ficMed instead of ficAtu, and both medicine
            // treatments receive this flag.
            bool lCalcAtuNon = (modeATU == 1);

            // Every treatment receives the first three parts; "x.y" gives only two, so f[2] would
            // throw IndexOutOfRangeException.
            string[] f = param.Split('.');

            DataConnexion = Constante.PrefixeConnexion + Configuration.FicBd;
            MoteurLibttficpat.Initialiser();

            FichComp fc = new FichComp(DataConnexion, ficRSS, Configuration.DirWks);

            fc.Creer_RSS_Admin(ficTra, Configuration.DirFmt + Constante.FmtRss, Configuration.DirWks);

            // These reference paths are set before the code-loading call below.
            fc.ficRefMON = Rep.Ref + Constante.RefMON;
            fc.ficRefDMI = Rep.Ref + Constante.RefDMI;
            fc.ficRefmedATU = Rep.Ref + Constante.RefMedATU;
            fc.ficRefmedTHROMBO = Rep.Ref + Constante.RefMedTHROMBO;
            fc.ChargeCodesMedicamentsEtDMI(Configuration.DirWks);

            // Each later step runs only if every earlier one returned 0.
            if (fc.tt_DMI(f[0], f[1], f[2], ficDmi, Configuration.DirFmt + Constante.FmtDmi, Configuration.DirWks) != 0)
                throw new OException(Ressource.AnomalieDMI);

            fc.InitThrombo();

            if (fc.tt_MED(f[0], f[1], f[2], ficMed, Configuration.DirFmt + Constante.FmtMed, Configuration.DirWks, lCalcAtuNon) != 0)
            {
                throw new OException(Ressource.AnomalieCCAM);
            }

            if (fc.tt_MED_ATU(f[0], f[1], f[2], lCalcAtuNon ? ficMed : ficAtu, Configuration.DirFmt + Constante.FmtMed, Configuration.DirWks, lCalcAtuNon) != 0)
                throw new OException(Ressource.AnomalieATU);

            if (fc.tt_THROMBO(f[0], f[1], f[2], Configuration.DirWks) != 0)
                throw new OException(Ressource.AnomalieTHROMBO);

            if (fc.tt_PRESTC(f[0], f[1], f[2], ficPO, Configuration.DirFmt + Constante.FmtPO, Configuration.DirWks) != 0)
                throw new OException(Ressource.AnomaliePOST);

            if (fc.tt_PIE(f[0], f[1], f[2], ficPIE, Configuration.DirFmt + Constante.FmtPIE, Configuration.DirWks) != 0)
                throw new OException(Ressource.AnomaliePIE);

            if (fc.tt_DIP(f[0], f[1], f[2], ficDiap, Configuration.DirFmt + Constante.FmtDiap, Configuration.DirWks) != 0)
                throw new OException(Ressource.AnomalieDiap);

            if (fc.tt_ORP(f[0], f[1], f[2], ficORP, Configuration.DirFmt + Constante.FmtORP, Configuration.DirWks) != 0)
                throw new OException(Ressource.AnomalieORP);

            // Reached only after all treatments succeeded.
            fc.CreaFicUmDef(ficUm, Configuration.DirWks + Constante.FicUmDef, f[0], f[1], f[2]);
        }
    }
}

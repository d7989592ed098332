namespace ETAPESTT
{
    /// <summary>
    /// The processing steps under the names the main window calls them; each hands on to the step
    /// that does the work (frTraitementR201711.cs and the older window show the wiring).
    /// </summary>
    public partial class EtapTrait
    {
        public Configuration.Config Config { get { return config; } set { config = value; } }

        public TraitUM TraitementUM { get { return OTraitCur; } set { OTraitCur = value; } }

        public string FichierEntree { get { return sFicEntree; } set { sFicEntree = value; } }
        public string FichierRSS { get { return sFicRssEnt; } set { sFicRssEnt = value; } }
        public string FichierRSSInitial { get { return sFicRssRetraite; } set { sFicRssRetraite = value; } }

        /// <summary>Establishment (FINESS) of the run.</summary>
        public string Etablissement { get; set; }

        /// <summary>Version of the RSS format of the input file, when known.</summary>
        public string Version_RSS { get; set; }

        /// <summary>The input comes from a DEFIS archive.</summary>
        public bool ImportArchive { get { return modeDEFIS; } set { modeDEFIS = value; } }

        public bool ExportLamda { get; set; }

        public string RepTravail { get { return config.RepTravail; } }

        public void Initialiser() { RenseigneFicIniFmtRSS113(); }

        public string CalculerSignature(Configuration.Config configuration) { return CalcCtlVersion(configuration); }

        public void InitialiserEtape(string fichierEntree, int chainage) { EcritIniGenrsa(fichierEntree, chainage); }

        public void EcrireLog(string fichierEntree, int chainage) { EcritIniGenrsa(fichierEntree, chainage); }

        /// <summary>The processing of the stays: the window gives the establishment where the engine takes the RSS file, which is the one the window set (FichierRSS, the cleaned file).</summary>
        public void TraitementRecap(string typUtilFonction, string finess, string annee, string periode, string etablissement, string ficAnohosp, string ficHosppmsi, string ficDmiComp, string ficMedComp, string ficAtuComp, string ficEnqComp, string ficPrestComp, string ficPrestInterEtab, string ficDialysesPerito, string ficORP, int modeATU, bool radiations)
        {
            TraitementSejours(typUtilFonction, finess, annee, periode, FichierRSS, ficAnohosp, ficHosppmsi, ficDmiComp, ficMedComp, ficAtuComp, ficEnqComp, ficPrestComp, ficPrestInterEtab, ficDialysesPerito, ficORP, modeATU, radiations);
        }

        /// <summary>Builds the backup and the export archive; returns the export file.</summary>
        public string Exporter()
        {
            CreerSauvegardeEtExport(ExportLamda);
            return sFicExp;
        }
    }
}

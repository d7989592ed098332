using System.IO;

namespace ETAPESTT
{
    /// <summary>
    /// The medical-unit steps under the names the main window calls them; each hands on to the
    /// step that does the work (the older window, GENRSA1, called them by these names).
    /// </summary>
    public partial class TraitUM
    {
        public Configuration.Config Config { get { return Configuration; } set { Configuration = value; } }

        // The processing name is "finess.year.period" (frTraitement.NomFicTt).
        public string Groupe { get { return Finess; } set { Finess = value; } }
        public string Etablissement { get { return Finess; } }
        public string Mois { get { return Periode; } set { Periode = value; } }
        public string Version { get { return Periode; } set { Periode = value; } }

        public string FichierRss { get { return FicSejEnt; } set { FicSejEnt = value; } }
        public string FichierRSS { get { return FicSejEnt; } set { FicSejEnt = value; } }
        public string FichierUM { get { return FicUmEnt; } set { FicUmEnt = value; } }

        /// <summary>Lines of the stay file the cleaning left out.</summary>
        public int NbLignesRejetees { get; set; }
        public int NbRssEpures { get; set; }

        public string MessageEchec { get; set; }
        public bool IntegrationOK { get; private set; }

        /// <summary>
        /// The tables of the program's database (the shipped schema, then the medical units' table
        /// UEM); once the configuration and the period are given, also the work files of the
        /// period (Initialise).
        /// </summary>
        public void Initialiser()
        {
            Quatevia.Pmsi.Genrsa.SchemaBd.CreerBase(Quatevia.Pmsi.Genrsa.Fic.bddGenrsa);
            RecreeTableListeUM();
            if (Configuration != null)
                Initialise();
        }

        public void PreparerTraitement() { SupprTabTemp(); }

        public void FinEpuration() { SupprTabTemp(); }

        public void PreparerUM(string repLog, string nomTraitement) { InitLogImportUm(repLog, nomTraitement); }

        public bool ChargerFichiers(string fichierRSS, string fichierUM) { return TraitUmFic2Tab(fichierRSS, fichierUM); }

        public bool GenererMessages(string fichierRSS, string fichierUM) { return TraitUmFic2Tab(fichierRSS, fichierUM); }

        public bool ControlerUM(string repLog, string nomTraitement) { return TraitImportUm(repLog, nomTraitement); }

        /// <summary>The consistency checks of the imported units, logged in the import log of the period.</summary>
        public bool VerifierClassification(string versionAttendue, string versionLue)
        {
            ControlerVersion(versionAttendue, versionLue);
            return TraitImportUm(Configuration.DirLog, NomFicTt());
        }

        /// <summary>The unit file must have the version of the stay file when both are known.</summary>
        public void ControlerVersion(string versionAttendue, string versionLue)
        {
            if (!string.IsNullOrEmpty(versionAttendue) && !string.IsNullOrEmpty(versionLue) && versionAttendue != versionLue)
                throw new commun.OException("La version du fichier des unités médicales (" + versionAttendue + ") n'est pas celle du fichier RSS (" + versionLue + ").");
        }

        /// <summary>Adds a line to the import log of the period.</summary>
        public void AjouterMessage(string message)
        {
            File.AppendAllText(Configuration.DirLog + @"\" + NomFicTt() + ".log", message + System.Environment.NewLine, System.Text.Encoding.Default);
        }

        public void AffecterEvenement(string table) { CreaTabDef(table == "" ? "UM_TYP" : table); }

        public void Sauvegarder() { RenseigneTableTAB_EFFRUM(); }

        public void Integrer()
        {
            RenseigneTableTAB_EFFRUM();
            IntegrationOK = true;
        }

        /// <summary>The units are validated as the unit window validates them.</summary>
        public void PreparerLeveeConfidentialite()
        {
            UmExhaustif();
            MajDefTab();
        }

        public void Valider() { CreaFicExpUm(); }

        public void Terminer() { CreaSignFicUm(); }

        public void CalculerResultats() { CreaFicExpUm(); }

        public void EnregistrerResultats() { CreaSignFicUm(); }

        public bool ResultatValide { get { return VerifSignFicUm(); } }
    }
}

namespace UtilPOP
{
    /// <summary>
    /// Noms globaux de GENRSA : fichiers de signature (SIGDATIM) et d'informations Lamda, et
    /// préfixes des lignes du fichier SIGDATIM.
    /// </summary>
    public static class GenrsaGlob
    {
        /// <summary>Fichier de signature, ajouté au répertoire de travail</summary>
        public const string FIC_SIGDATIM = @"\sign.datim";
        /// <summary>Fichier d'informations Lamda, ajouté au répertoire de sauvegarde de sortie</summary>
        public const string FIC_LAMDAINFO = @"\" + Quatevia.Pmsi.Genrsa.Cst.Appli.Lamda.FichierLamdaInfo;
        /// <summary>Préfixe de la ligne du nom de la sauvegarde permanente</summary>
        public const string FIC_SIGDATIM_REPINPERM = "REPINPERM=";
        /// <summary>Préfixe de la ligne du nombre de RUM en erreur de format</summary>
        public const string FIC_SIGDATIM_NBUM = "NBUM=";
        /// <summary>Préfixe de la ligne de la version du logiciel</summary>
        public const string FIC_SIGDATIM_ENVINFO = "ENVINFO=";
    }
}

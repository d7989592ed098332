using System.IO;
using Quatevia.Pmsi.Genrsa;

namespace GestionArchivePOP
{
    /// <summary>
    /// Archive Lamda affichée par la fenêtre principale : la plus récente des archives de
    /// sauvegarde Lamda (ArchiveLamdaSrv) de l'établissement et de la période, dont le nom se
    /// termine par l'un des suffixes définis (Quatevia, Universal ou tiers).
    /// </summary>
    public sealed class GestionArchive
    {
        static readonly GestionArchive instance = new GestionArchive();
        private string[] _suffixes = new string[0];

        GestionArchive()
        {
        }

        public static GestionArchive Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Suffixes des noms d'archive reconnus ; les suffixes vides sont ignorés, et sans aucun
        /// suffixe toutes les archives sont reconnues.
        /// </summary>
        public void DefinirSuffixes(string suffixeQuatevia, string suffixeUniversal, string suffixeTiers)
        {
            _suffixes = System.Array.FindAll(new string[] { suffixeQuatevia, suffixeUniversal, suffixeTiers }, s => !string.IsNullOrEmpty(s));
        }

        /// <summary>
        /// Retient la plus récente des archives de l'établissement, de l'année et de la période
        /// qui porte l'un des suffixes.
        /// </summary>
        public void Charger(string finess, string periode, string annee)
        {
            ArchiveLamdaSrv srv = ArchiveLamdaSrv.Instance;
            srv.mettreAJour(finess, annee, periode);
            if (srv.archive_laplusrecente == null || _suffixes.Length == 0)
                return;
            ArchiveLamda retenue = null;
            foreach (string fichier in Directory.GetFiles(Rep.SvgLamda, string.Format(Cst.Appli.Lamda.CSTE_PREFIX_FIC_EXPORT, finess, annee, periode)))
            {
                string nom = fichier.Replace("." + Cst.Appli.Lamda.extensionZipLAMDAExport, string.Empty);
                if (!System.Array.Exists(_suffixes, s => nom.EndsWith(s)))
                    continue;
                ArchiveLamda archive = new ArchiveLamda(nom, finess, annee, periode);
                if (retenue == null || archive.CompareTo(retenue) >= 0)
                    retenue = archive;
            }
            srv.archive_laplusrecente = retenue;
        }

        /// <summary>Libellé de l'archive retenue ("vide" sans archive)</summary>
        public string DisplayName
        {
            get { return ArchiveLamdaSrv.Instance.libelle; }
        }
    }
}

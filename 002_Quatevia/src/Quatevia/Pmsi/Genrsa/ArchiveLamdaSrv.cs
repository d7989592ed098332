using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using QUATEVIA.API.PP.Commun.Utils;
using Quatevia.GENRSA.Metier.Automatisation;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Classe métier gérant la classe archive
    /// </summary>
    public sealed class ArchiveLamdaSrv
    {
        #region Singleton implementation
        /// <summary>
        /// Eagerly created static instance, so every caller shares the same most recent archive
        /// selected by mettreAJour.
        /// </summary>
        static readonly ArchiveLamdaSrv instance = new ArchiveLamdaSrv();
        ArchiveLamda bk;
        /// <summary>
        /// Constructor.
        /// </summary>
        ArchiveLamdaSrv()
        {
        }
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static ArchiveLamdaSrv Instance
        {
            get { return instance; }
        }

        #endregion
        #region Proprietes
        /// <summary>
        /// Permet d'acceder à la classe ArchiveLamda
        /// </summary>
        public ArchiveLamda archive_laplusrecente
        {
            get { return bk; }
            set { bk = value; }
        }

        /// <summary>
        /// permet d'acceder à l'attribut libelle de archive
        /// </summary>
        public string libelle
        {
            get 
            {
                // With no archive selected the label is the literal "vide" rather than null, so
                // callers can display it directly.
                if (archive_laplusrecente == null)
                    return "vide";
                else
                    return archive_laplusrecente.getLibelle();
            }
        }

        #endregion

        #region Methodes
        /// <summary>
        /// Methode permettant de mettre à jour l'archive 
        /// </summary>
        /// <param name="_finess">numéro finess de l'établissement</param>
        /// <param name="_annee">année du Lamda</param>
        /// <param name="_periode">période du Lamda</param>
        public void mettreAJour(string _finess, string _annee, string _periode)
        {
            ArchiveLamda archylamda = null;
            ArchiveLamda archytemp = null;
            string nomficlam;
            int i;
            // Cleared first so that an early return on missing arguments or a missing backup
            // folder leaves no stale archive from an earlier facility or period.
            archive_laplusrecente = null;
            if (string.IsNullOrEmpty(_finess) || string.IsNullOrEmpty(_annee) || string.IsNullOrEmpty(_periode))
            {
                return;
            }

            if (!System.IO.Directory.Exists(Rep.SvgLamda)) return;// Si le répertoire des sauvegardes n'existe pas, pas d'archives des Lamda (TM2645).
            try
            {
                // The search pattern is built from facility, year and period, so only archives of
                // that combination are candidates.
                String[] fichiers = System.IO.Directory.GetFiles(Rep.SvgLamda, string.Format(Cst.Appli.Lamda.CSTE_PREFIX_FIC_EXPORT, _finess, _annee, _periode));
                for (i = 0; i < fichiers.Length; i++)
                {
                    nomficlam = fichiers[i];
                    // The archive is built from the path with the zip extension removed.
                    archytemp = new ArchiveLamda(nomficlam.Replace("." + Cst.Appli.Lamda.extensionZipLAMDAExport, string.Empty), _finess, _annee, _periode);
                    if (archylamda == null)
                        archylamda = archytemp;
                    else if (archytemp.CompareTo(archylamda) >= 0)
                        archylamda = archytemp;
                }
                archive_laplusrecente = archylamda;
            }
            catch
            {
                // Rethrowing with a bare throw keeps the original stack trace.
                throw;
            }

        }

       

        /// <summary>
        /// Permet de recuperer toutes les signatures du fichier de sortie,
        /// afin d'appliquer une version de cette signature totale.
        /// </summary>
        public string getSignatureArchiveInetOut()
        {

            ArrayList arry = new ArrayList();
            try
            {

                // Assumes mettreAJour found an archive; a null selection throws here and is
                // wrapped below.
                arry.Add(Rep.SvgLamda + ArchiveLamdaSrv.Instance.archive_laplusrecente.nom + "/Entree");

                arry.Add(Rep.SvgLamda + ArchiveLamdaSrv.Instance.archive_laplusrecente.nom + "." + Cst.Appli.Lamda.extensionZipLAMDAExport);

                // Sorting gives the version computation a fixed path order regardless of insertion
                // order.
                arry.Sort();

                return UtilPOP.ControlIntegrite.CalculVersion((string[])arry.ToArray(typeof(string)));

            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, and its message and stack
                // trace are copied into the text.
                throw new Exception("Erreur dans la méthode :\r\n" + e.Message + "!\r\n" + e.StackTrace, e);
            }
        }

        /// <summary>
        /// Creation d'un fichier LAM vide pour faire passer le test de force à 100%
        /// </summary>
        /// <param name="_repTrav">répertoire de travail ou se trouve le fichier Lamda</param>
        /// <param name="nomficTt">nom du fichier</param>
        /// 
        public string[] CreerFichiersLamdaVide(String _repTrav, String nomficTt)
        {
            
            string nomficpec = string.Empty;
            ArrayList retour = new ArrayList();
        
            foreach (string extension in Cst.Appli.Lamda.extensionsZipLAMDAExport)
            {
                // Each extension pattern has its "*" replaced by the full path prefix, so _repTrav
                // must end with a separator.
                string nomficlam = extension.Replace("*", _repTrav + nomficTt);

                retour.Add(nomficlam);

                Utilite.Util.CreerFichierVide(nomficlam);
            }

            nomficpec = _repTrav + nomficTt + ".pec";

            // The flag file is written with FLAG;0 because the placeholder files are empty.
            CreerFichierPEC(nomficpec, false);

            // The flag file is appended last, after one path per export extension.
            retour.Add(nomficpec);

            return (string[])retour.ToArray(typeof(string));
        }

        /// <summary>
        /// Permet de créer un fichier PEC vide sans avertissement
        /// </summary>
        /// <param name="_nomficpec">nom du fichier PEC</param>
        /// <param name="_flag">si true alors OK sinon NOK</param>
        ///<remarks>par défaut on met un flag où tout est faux</remarks>
        public void CreerFichierPEC(string _nomficpec, bool _flag)
        {
            // Opening with append set to false overwrites any existing flag file. Content is
            // written in the system ANSI code page.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(_nomficpec, false, System.Text.Encoding.Default);
            try
            {
                sw.WriteLine(_flag ? "FLAG;1" : "FLAG;0");
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                    sw.Dispose();
            }
        }

        /// <summary>
        /// Permet de décompresser l'outil Lamda
        /// </summary>
        public void DecompresserOutLamda(string _repunzip)
        {
            string[] tabnomficunzip;
            QUATEVIA.API.PP.Commun.Utils.QuateviaZipNetLib unzippop;
            string versionLamda = string.Empty;

            try
            {
                // A null selected archive throws here before anything in _repunzip is touched.
                versionLamda = Rep.SvgLamda + ArchiveLamdaSrv.Instance.archive_laplusrecente.nom + "." + Cst.Appli.Lamda.extensionZipLAMDAExport;

                if (System.IO.Directory.Exists(_repunzip))
                {
                    
                    // Only top-level files are deleted; subfolders and their contents remain.
                    tabnomficunzip = System.IO.Directory.GetFiles(_repunzip);
                    foreach (string fic in tabnomficunzip)
                    {
                        System.IO.File.Delete(fic);
                    }
                }

                // Checked after the clean-up, so a missing archive still leaves the output folder
                // emptied.
                if (string.IsNullOrEmpty(versionLamda) || !System.IO.File.Exists(versionLamda)) throw new System.IO.FileNotFoundException(
                                        "Le fichier LamdaOut.zip n'a pas été trouvé" + versionLamda);

                unzippop = new QUATEVIA.API.PP.Commun.Utils.QuateviaZipNetLib();
                unzippop.ZipFileName = versionLamda;
                unzippop.OutputFolder = _repunzip;
                unzippop.Unzip();
            }
            catch
            {
                throw;
            }

        }


        #endregion

    }
}

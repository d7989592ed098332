/*
 * Runs a converter that turns an input file into an ANSI output file and writes a log, then turns
 * its return code and the sizes it reports into exceptions. Return codes 1 to 3 each raise their
 * own error. Any other code passes only if the output size is non-zero and differs from the size
 * reported in lTailleFicErru. Every exception raised inside, OException included, reaches the
 * caller rewrapped in one generic Exception.
 */
using System;
using System.Windows.Forms;


using configuration;
using configuration.format;

using QUATEVIA.API.PP.UTILS;


namespace commun
{
    /// <summary>
    /// Classe qui permet de convertir un fichier txt en ANSI
    /// </summary>
    public class OAnyToAnsi
    {
        #region constructeur
        public OAnyToAnsi()
            : base()
        {
        }
        #endregion constructeur


        #region methode publique

        //Methode pour creer le fichier ANSI
        public void CreaAny2Ansi(string sFicEntree, string sFicSortie, string sFicLog, int iNbCarMin, int iNbCarMax)
        {
            // These zeros are only starting values, because the call below must assign all three
            // through its out parameters.
            long lTailleFic = 0, lTailleFicErrn = 0, lTailleFicErru = 0;
            #region Any2Ansi

            //Copie du fichier d'entree
            Any2ansi pAny2Ansi = new Any2ansi();
            try
            {
                int iRetour = pAny2Ansi.any2ansi(sFicEntree, sFicSortie, sFicLog, true, iNbCarMin, iNbCarMax, out lTailleFic, out lTailleFicErrn, out lTailleFicErru);
                // Code 1 raises a plain Exception while codes 2 and 3 raise OException, but the
                // catch below rewraps all of them the same way.
                switch (iRetour)
                {
                    case 1://fichier d'entree non valide car trop gros => fichier HTML
                        throw new Exception("Le fichier à analyser est non valide." + Environment.NewLine + "Il est probablement trop volumineux.");

                    case 2://Nb lignes < Nb lignes mini
                        throw new OException("Le fichier à analyser comporte moins de lignes correctes que le minimum exigé." + Environment.NewLine + "Il est probablement en format de sortie anti-protocolaire.");

                    case 3://Nb lignes > Nb lignes maxi
                        throw new OException("Le fichier à analyser comporte plus de lignes correctes que le maximum toléré." + Environment.NewLine + "Il est probablement en format de sortie anti-protocolaire.");

                    default:
                        // With lTailleFic at 500 and lTailleFicErru at 500 the file is rejected,
                        // while 500 and 120 reach the break.
                        if (lTailleFic == 0) //Tout les a lignes du fichiers sont incorrectes
                            throw new OException("Le fichier à analyser comporte un nombre de lignes incorrectes supérieur à la tolérance." + Environment.NewLine + "Il est probablement en format de sortie anti-protocolaire.");

                        else if (lTailleFic == lTailleFicErru) //aucune ligne exploitable
                            throw new OException("Le fichier à analyser comporte un nombre de lignes incorrectes supérieur à la tolérance." + Environment.NewLine + "Il est probablement en format de sortie anti-protocolaire.");
                        break;
                }
            }
            catch (Exception e)
            {
                // Callers see this fixed text followed by the caught message, and the caught
                // exception's own inner exception is carried over.
                throw new Exception("Erreur lors de la création du fichier au format ANSI." + Environment.NewLine + e.Message, e.InnerException);
            }
            finally
            {
                pAny2Ansi = null;
            }
            #endregion Any2Ansi
        }
        #endregion methode publique
    }
}

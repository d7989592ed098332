using System;
using System.Windows.Forms;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Genrsa;
using Utilite;
using Fic = Quatevia.Pmsi.Genrsa.Fic;

namespace ETAPESTT
{
    public partial class TraitUM
    {
        /// <summary>
        /// [RenvoiDate10]
        /// Reçoit un String au format ddMMyyyy et le renvoi au format dd/MM/yyyy
        /// à utiliser en renvoi en cas de déconversion de date
        /// </summary>
        /// <param name="sDateDonnee">string - date à reformater </param>
        /// <returns>String - date au format dd/MM/yyyy</returns>
        public String RenvoiDate10(String sDateDonnee)
        {

            // A null input throws on Length and is caught. The method never throws and returns ""
            // for any input it cannot convert.
            try
            {
                // Only an exact length of 8 is converted. "1/2/2024" is also 8 characters long, so
                // its substrings do not parse as numbers and it ends up in the catch below.
                if (sDateDonnee.Length == 8)
                {
                    // The input is read as ddMMyyyy, so "05032024" becomes year 2024, month 03,
                    // day 05. Impossible dates such as "31022024" make the DateTime constructor
                    // throw, and the catch then returns "".
                    var oDate = new DateTime(Convert.ToInt32(sDateDonnee.Substring(4, 4)),
                                              Convert.ToInt32(sDateDonnee.Substring(2, 2)),
                                              Convert.ToInt32(sDateDonnee.Substring(0, 2)));

                    // The date is rebuilt from the DateTime and not from the raw substrings, so
                    // the output is always zero-padded, as in "05/03/2024".
                    var sDateRenvoie = new String[] {oDate.Day.ToString("00"),
                                 "/",
                                  oDate.Month.ToString("00"),
                                  "/",
                                  oDate.Year.ToString("0000")};
                    sDateDonnee = String.Concat(sDateRenvoie);

                }
                else
                {
                    sDateDonnee = "";
                }
            }
            catch (Exception)
            {
                sDateDonnee = "";
            }
            return sDateDonnee;

        }

        /// <summary>
        /// [RenvoiDateTime]
        /// Reçoit un String au format ddMMyyyy et le renvoi sous forme de DateTime
        /// à utiliser en renvoi en cas de déconversion de date
        /// </summary>
        /// <param name="sDateDonnee8">string - date à reformater </param>
        /// <returns>DateTime - date correspondante</returns> 
        public DateTime RenvoiDateTime(String sDateDonnee8)
        {
            // DateTime.MinValue (new DateTime()) is the failure value for null input, a wrong
            // length or an invalid date. Callers must test for it, because it is never a real
            // result.
            try
            {
                if (sDateDonnee8.Length == 8)
                {
                    var sDate = new String[3];
                    var dDate = new DateTime();

                    // prendre y-m-d
                    sDate[2] = sDateDonnee8.Substring(4, 4);
                    sDate[1] = sDateDonnee8.Substring(2, 2);
                    sDate[0] = sDateDonnee8.Substring(0, 2);

                    // new y-m-d
                    dDate = new DateTime(Convert.ToInt32(sDate[2]),
                                          Convert.ToInt32(sDate[1]),
                                          Convert.ToInt32(sDate[0]));

                    return dDate;
                }
            }
            catch (Exception)
            {
                return new DateTime();
            }
            return new DateTime();

        }

        /// <summary>
        /// [IsNumeriqueNaturel]
        /// contrôle si "sEntier" est numérique naturel
        /// </summary>
        /// <param name="sEntier">"string" - chaîne de caractères à contrôler</param>
        /// <returns>bool - boolean renvoyé selon si sEntier est numérique naturel ou non </returns>
        private bool IsNumeriqueNaturel(string sEntier)
        {
            bool bRenvoi;

            try
            {
                // Convert.ToInt32 returns 0 for null, so a null input counts as a natural number
                // here. An empty string, spaces inside the digits or values beyond Int32 throw and
                // give false.
                int iValeur = Convert.ToInt32(sEntier);

                if (iValeur >= 0)
                {
                    bRenvoi = true;
                }
                else
                {
                    bRenvoi = false;
                }

            }
            catch
            {
                bRenvoi = false;
            }
            return bRenvoi;

        }

        /// <summary>
        ///  [IsNumericValid]
        /// contrôle si "sEntier" est numérique naturel > 0
        /// </summary>
        /// <param name="sEntier">string - chaîne de caractères à contrôler</param>
        /// <returns>boolean renvoyé selon si sEntier est numérique naturel</returns>
        public Boolean IsNumericValid(string sEntier)
        {
            // The string is converted a second time, but only after IsNumeriqueNaturel has
            // succeeded, so this conversion cannot throw. Zero and null both fail here because
            // they convert to 0.
            if (
                 (IsNumeriqueNaturel(sEntier) && Convert.ToInt32(sEntier) > 0)
               )
                return true;
            else
                return false;

        }

        /// <summary>
        /// [ValidNumerique]
        /// en cas de non respect affiche un messagebox 
        /// </summary>
        /// <param name="sValeur">string - à contrôler</param>
        /// <returns>booleen</returns>
        public bool ValidNumerique(String sValeur)
        {
            // Null and "0" are accepted, unlike in IsNumericValid. The message is about NUMDA,
            // whatever field is being checked.
            if (!IsNumeriqueNaturel(sValeur))         //renvoi true si numérique naturel
            {

                MessageBox.Show("Erreur : la valeur de NUMDA doit être numérique.\n" +
                    "Correction : saisie d'un numéro de DA au format numérique",
                               "Contrôle de NUMDA",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// [IsFiness] contrôle le numéro Finess
        /// </summary>
        /// <param name="_finess">string - à contrôler</param>
        /// <returns></returns>
        public Boolean IsFiness(String _finess)
        {           
            // The path is relative, so it is resolved against the process's current working
            // directory.
            Boolean bReturn = ControleFiness(_finess, "bddEtap2/FINESS.MDB");

            return bReturn;

        }

        /// <summary>
        /// [RecreeTableListeUM] en cas d'absence de la table Ueum la créé ds la bd
        /// </summary>
        public void RecreeTableListeUM()
        {
            // The connection string is rebuilt and the connection reopened on every call. This
            // overwrites the shared fields DataConnexion and _connBDD.
            DataConnexion = String.Concat("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=", Fic.bddGenrsa);

            _connBDD = new AccesBD(DataConnexion);

            // CREATE TABLE runs with no existence check, so whether it fails on a table that is
            // already there depends on how doREQ_ACT treats the error. The four requests that
            // follow depend on UEM existing and are run in order after it.
            _connBDD.doREQ_ACT(
                "Create TABLE UEM(UEMco TEXT(2)," +
                "UEMfo Yes/No," +
                "UEMnombre DOUBLE NULL," +
                "UEMmodele TEXT(1) NULL," +
                "UEMValN2 DOUBLE NULL," +
                "UEMValN1 DOUBLE NULL," +
                "UEMModCalc TEXT(1) NULL," +
                "UEMtauxRea DOUBLE NULL," +
                "UEMtauxReaJou DOUBLE NULL," +
                "UEMadapRea YES/NO," +
                "UEMdentrerea YES/NO," +
                "UEMdouleur YES/NO," +
                "UEMnumeUEFiness DOUBLE NULL," +
                // NUMERO D'UNITE FONCTIONNELLE DE DENOMBREMENT
                "UEMseHAD YES/NO," +
                "UEMchauAmbHAD YES/NO," +
                "UEMpsy YES/NO," +
                "UEMmajo YES/NO," +
                "UEMseReeducHAD YES/NO," +
                "UEMseConfAssist YES/NO," +
                "UEMchirPourcentRetro YES/NO," +
                "UEMactivPreparatoire YES/NO," +
                "UEMprepSpec YES/NO," +
                "UEMchirRetro YES/NO," +
                "UEMseHAD1A7j YES/NO" +
                ");"
                );

            _connBDD.doREQ_ACT("REQUETE_UEM_2");

            _connBDD.doREQ_ACT("REQUETE_UEM_3");

            _connBDD.doREQ_ACT("REQUETE_UEM_4");

            _connBDD.doREQ_ACT("REQUETE_UEM_5");

        }
    }
}

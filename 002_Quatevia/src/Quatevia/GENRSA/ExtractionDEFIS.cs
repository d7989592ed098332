/*
 * Unpacks a zip archive into a folder and checks what it contains. All data file names must share
 * their first three dot-separated parts, and the fourth part decides which public path field gets
 * each file. A fixed set of files must also be present. CheckDefisArchive (or Decompresser) runs
 * the unzip and then the check, and the check reads the unzip folder, so that order matters.
 * Integrity is checked by hashing each data file with MD5, writing those hashes sorted by file
 * name into IntegrityCheck.txt, hashing that file the same way and comparing the result with the
 * first line of ver.rtf.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Quatevia.GENRSA
{
    /// <summary>
    /// After CheckDefisArchive succeeds, the Fic* fields hold full paths of the extracted files and
    /// the three transmission properties hold the name parts shared by all data files.
    /// </summary>
    class ExtractionDEFIS
    {
        private string _nomzip;
        private string _repunzip;

        public ExtractionDEFIS(string nomzip, string repunzip)
        {
            _nomzip = nomzip;
            _repunzip = repunzip;
        }

        /// <summary>
        /// Filled from the first three parts of the data file names during verification; if a
        /// caller sets one beforehand, every file must match that value or verification fails.
        /// </summary>
        public string _numfiness { get; set; }
        public string _anneetransm { get; set; }
        public string _moistransm { get; set; }
        /// <summary>
        /// Reads and writes the same storage as _moistransm, so it gives the month part once
        /// verification has run.
        /// </summary>
        public string Periode { get { return _moistransm; } set { _moistransm = value; } }

        //Fichier de sortie Psy y compris les extensions
        public string FicEntree = null;
        //Fichier ANOHOSP de sortie
        public string FicAnohosp = null;

        //Fichier de sortie SSR y compris les extensions
        public string FicDmiComp = null;
        /// <summary>
        /// Each of these stays null until verification finds a file of the matching type.
        /// </summary>
        public string FicMedComp = null;
        public string FicMedThromboComp = null;
        public string FicAtuComp = null;
        public string FicPrestComp = null;
        public string FicPrestInterEtab = null;
        public string FicDialysesPerito = null;
        public string FicORP = null;
        public string FicIUM = null;

        //Fichier de sortie ver+PSY y compris les extensions
        public string FicVer = null;

        /// <summary>
        /// Throws when no archive path was given or the archive fails its validity check, and
        /// otherwise extracts into _repunzip; exceptions reach the caller unchanged.
        /// </summary>
        private void DecompresserZipDefis()
        {
            QUATEVIA.API.PP.Commun.Utils.QuateviaZipNetLib zipmf;
            try
            {
                //Controle l'existence du fichier ZIP
                if (_nomzip == string.Empty)
                    throw new FileNotFoundException("Aucun fichier archive n'a été choisi.");

                //Instanciation de la classe résponsable du Unzip
                zipmf = new QUATEVIA.API.PP.Commun.Utils.QuateviaZipNetLib();
                zipmf.ZipFileName = _nomzip;
                zipmf.OutputFolder = _repunzip;

                //Controle la validité de l'archive avec le CRC32
                if (!zipmf.IsValideArchive())
                    throw new Exception("L'archive est corrompue");

                zipmf.Unzip();
            }
            catch
            {
                throw;
            }
        }

        private void VerifierZipDefis()
        {
            DirectoryInfo Rep = null;
            FileInfo[] fi = null;



            try
            {
                //recuperer le numéro finess  de la premiere  extraction 
                if (_repunzip == string.Empty)
                    throw new FileNotFoundException("Le répertoire de décompression est introuvable.");

                Rep = new DirectoryInfo(_repunzip);
                // The folder listing is taken before IntegrityCheck.txt is written below, so that
                // file is not in this list.
                fi = Rep.GetFiles("*");

                if (fi.GetLength(0) == 0)
                    throw new Exception("L'archive est vide.");

                foreach (FileInfo fiElem in fi)
                {
                    //Controle le type de fichier en entrée
                    if (fiElem.Name == "ver.rtf")
                    {
                        //Recupère le path du ver
                        FicVer = fiElem.FullName;
                        continue;
                    }

                    // Data files need exactly five dot-separated parts: FINESS number, year,
                    // month, file type and a fifth part that is not checked; a name with more or
                    // fewer dots is rejected.
                    string[] nomfic = fiElem.Name.Split('.');

                    //si l'archive ne contient pas au moins 5 élément ⇒ une erreur
                    if (nomfic.Length != 5)
                        throw new Exception(String.Format("Nom de fichier non reconnu {0}", fiElem.Name));

                    //Est-il de même finess?
                    if (!string.IsNullOrEmpty(_numfiness) && _numfiness != nomfic[0])
                        throw new Exception("Numéro FINESS différent entre les fichiers.");
                    // The first file fixes the value and every later file must carry the same one.
                    _numfiness = nomfic[0];

                    //Est-il de la même année_Mois que les autres ?
                    if (!string.IsNullOrEmpty(_anneetransm) && _anneetransm != nomfic[1])
                        throw new Exception("Année différente entre les fichiers.");
                    _anneetransm = nomfic[1];

                    if (!string.IsNullOrEmpty(_moistransm) && _moistransm != nomfic[2])
                        throw new Exception("Mois différent entre les fichiers.");
                    _moistransm = nomfic[2];

                    // Each recognised type stores the file's full path in its field, so a second
                    // file of the same type overwrites the first; any other type ends
                    // verification.
                    switch (nomfic[3])
                    {
                        case "PSY":
                            FicEntree = fiElem.FullName;
                            break;
                        case "IUM":
                            FicIUM = fiElem.FullName;
                            break;
                        case "PRESTATION":
                            FicPrestComp = fiElem.FullName;
                            break;
                        case "ORPHELINS":
                            FicORP = fiElem.FullName;
                            break;
                        case "MEDICAMENTS + THROMBOLYSE":
                            FicMedThromboComp = fiElem.FullName;
                            break;
                        case "ATU":
                            FicAtuComp = fiElem.FullName;
                            break;
                        case "MEDICAMENTS":
                            FicMedComp = fiElem.FullName;
                            break;
                        case "DMI":
                            FicDmiComp = fiElem.FullName;
                            break;
                        case "DIALYSE PERITONEALE":
                            FicDialysesPerito = fiElem.FullName;
                            break;
                        case "PRESTINTER":
                            FicPrestInterEtab = fiElem.FullName;
                            break;
                        case "ANOHOSP":
                            FicAnohosp = fiElem.FullName;
                            break;
                        default:
                            throw new Exception(String.Format("Nom de fichier non reconnu {0}", fiElem.Name));
                    }
                }     //fin du parcours des fichiers 

                #region Contrôle Integrité Archive QUATEVIA ...

                // Only these four files are required; the other Fic* fields may stay null.
                if ((FicEntree == null) || (FicAnohosp == null) || (FicIUM == null) || (FicVer == null))
                    throw new Exception("L'archive choisie ne comporte pas tous les fichiers nécessaires.");

                string hashtxtQUATEVIA = string.Empty;

                //Recupère le HASH
                using (StreamReader sFichier = new StreamReader(FicVer, System.Text.Encoding.Default))
                {
                    // Only the first line of ver.rtf is used as the expected hash.
                    hashtxtQUATEVIA = sFichier.ReadLine();
                }

                //Creation du fichier contenant les HASH
                using (StreamWriter sFicVerif = new StreamWriter(_repunzip + "\\IntegrityCheck.txt", false, System.Text.Encoding.UTF8))
                {
                    // Hashes are written one per line in file-name order with ver.rtf left out;
                    // changing the order, the encoding or the line format changes the final hash
                    // and makes the comparison fail.
                    foreach (FileInfo fiElem in fi.Where(el => el.Name != "ver.rtf").OrderBy(el => el.Name))
                        sFicVerif.WriteLine(CalculHashFile(fiElem.FullName));
                };
                string hash = CalculHashFile(_repunzip + "\\IntegrityCheck.txt");

                if (hashtxtQUATEVIA != hash)
                    throw new Exception("L'archive est corrompue.");

                #endregion
            }
            catch (Exception e)
            {
                // Every failure above, including a hash mismatch, reaches the caller wrapped in
                // this exception with the original as its inner exception.
                throw new Exception("Erreur de lecture de l'archive.", e);
            }
        }

        /// <summary>
        /// Decompression must come first because verification lists the unzip folder.
        /// </summary>
        public void CheckDefisArchive()
        {
            // Vérification du fichier ZIP
            DecompresserZipDefis();
            VerifierZipDefis();
        }

        public void Decompresser()
        {
            CheckDefisArchive();
        }

        #region "Fonction HASH file QUATEVIA"
        /// <summary>
        /// Reads the string as base-2 digits, most significant first: "10110" gives
        /// ((((1)*2+0)*2+1)*2+1)*2+0 = 22.
        /// </summary>
        public Int32 BinToInt(string sValue)
        {
            Int32 iReturn = 0;
            Int32 i;
            for (i = 0; i < sValue.Length; i++)
            {
                iReturn = Convert.ToInt32(sValue.Substring(i, 1)) + 2 * iReturn;
            }
            return iReturn;
        }

        /// <summary>
        /// Builds the bits recursively, appending the low bit after the higher ones, while the
        /// innermost call pads the leading bit so the total is iNbDigit wide when the value fits.
        /// For example, IntToBin(5, 10) becomes IntToBin(2, 9)+"1", which becomes IntToBin(1,
        /// 8)+"0"+"1", and "1" padded to 8 gives "0000000101".
        /// </summary>
        public string IntToBin(Int32 iValue, Int32 iNbDigit)
        {
            if (iValue / 2 != 0)
                return IntToBin((iValue) / 2, iNbDigit - 1) + Convert.ToString(iValue % 2);
            else
                return (Convert.ToString(iValue % 2)).PadLeft(iNbDigit, '0');
        }

        /// <summary>
        /// Lookup table for BinToBase32: each 5-bit group, from 0 to 31, selects one of these 32
        /// characters.
        /// </summary>
        char[] tabCorIntBase32 = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', '2', '3', '4', '5', '6', '7', '8', '9' };

        private string BinToBase32(string sValue)
        {
            Int32 lr;
            Int32 i;
            string berrtv;
            string sValueLoc;
            lr = sValue.Length;

            berrtv = "";

            //Controle sur le dernier caractère
            if (lr % 5 != 0)
            {
                //Rallongement pour passer de binaire en decimal               
                lr = ((lr / 5) + 1) * 5;
            }

            // Left-padding with zeros to a multiple of five keeps the value unchanged; a 7-digit
            // input is padded to 10 and gives two characters.
            sValueLoc = sValue.PadLeft(lr, '0');
            for (i = 0; i < lr / 5; i++)
                berrtv += tabCorIntBase32[BinToInt(sValueLoc.Substring(5 * i, 5))];

            return berrtv;
        }

        /// <summary>
        /// Each of the 16 MD5 bytes becomes a 10-digit binary string and therefore exactly two
        /// characters, so the result has 32 characters. Because a byte is below 256, the first
        /// character of each pair is one of the first eight table entries. For example, byte 5
        /// gives 0000000101, split into 00000 and 00101, which are indexes 0 and 5 and give "AF";
        /// byte 255 gives "H9".
        /// </summary>
        internal string CalculHashFile(string sFilePath)
        {
            string hash;
            FileStream fs;
            System.Security.Cryptography.MD5 md5;
            byte[] b;

            try
            {
                hash = "";

                fs = new FileStream(sFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                b = md5.ComputeHash(fs);
                fs.Close();

                for (int i = 0; i < b.Length; i++)
                    hash += BinToBase32(IntToBin(Convert.ToInt32(b[i]), 10));

                return hash;

            }
            catch { throw; }
        }
        #endregion

    }
}

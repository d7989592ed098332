using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.GENRSA
{
    /// <summary>
    /// Integration of the FICHCOMP files (DMI, MED, ATU, thrombolytics, PO, PIE, DIP, ORP) of a
    /// period. Records are cut by a format file ("name;length" a line) that names at least
    /// FINESS, NOADM (admission number) and CODE. Each record is linked to its RSA through the
    /// admission number (RSS_ADMIN.TXT, from the RSS and the trace file) and written, after the RSA
    /// index (10 characters), to &lt;TYPE&gt;.TXT in the work folder; a record of another
    /// establishment than the FINESS given (or a geographic FINESS of it) stops the file with a
    /// non-zero return, a code missing from the reference list goes to &lt;TYPE&gt;.REJ, and a
    /// record of a DMI, MED or ATU file linked to no RSA goes to ORP.TXT.
    /// </summary>
    public class FichComp
    {
        public string ficRefMON;
        public string ficRefDMI;
        public string ficRefmedATU;
        public string ficRefmedTHROMBO;

        private readonly string dataConnexion;
        private readonly string ficRss;
        private readonly string repTravail;
        private readonly Dictionary<string, string> indexParAdmission = new Dictionary<string, string>();
        private HashSet<string> codesMON, codesDMI, codesATU, codesTHROMBO;
        private List<string> thrombo = new List<string>();

        public FichComp(string dataConnexion, string ficRss, string repTravail)
        {
            this.dataConnexion = dataConnexion;
            this.ficRss = ficRss;
            this.repTravail = repTravail;
        }

        /// <summary>
        /// Links each RSA (order number of the trace file) to the admission number of its stay in
        /// the RSS file; writes RSS_ADMIN.TXT (index;RSS number;admission number).
        /// </summary>
        public void Creer_RSS_Admin(string ficTra, string fmtRss, string repTravail)
        {
            List<KeyValuePair<string, int[]>> format = LireFormat(fmtRss);
            Dictionary<string, string> admissionParRss = new Dictionary<string, string>();
            foreach (string ligne in File.ReadAllLines(ficRss, Encoding.Default))
            {
                string rss = Champ(ligne, format, "NORSS");
                if (!admissionParRss.ContainsKey(rss))
                    admissionParRss[rss] = Champ(ligne, format, "NOADM");
            }
            indexParAdmission.Clear();
            File.Delete(repTravail + "\\ORP.TXT");
            using (StreamWriter sortie = new StreamWriter(repTravail + "\\RSS_ADMIN.TXT", false, Encoding.Default))
                foreach (string ligne in File.ReadAllLines(ficTra, Encoding.Default))
                {
                    if (ligne.Length <= 64)
                        continue;
                    string index = ligne.Substring(0, ligne.Length - 64), rss = ligne.Substring(index.Length, 20).Trim(), adm;
                    if (!admissionParRss.TryGetValue(rss, out adm))
                        continue;
                    indexParAdmission[adm] = index;
                    sortie.WriteLine(index + ";" + rss + ";" + adm);
                }
        }

        /// <summary>Loads the code lists of the reference files (first field of each line); a missing file gives no list.</summary>
        public void ChargeCodesMedicamentsEtDMI(string repTravail)
        {
            codesMON = LireCodes(ficRefMON);
            codesDMI = LireCodes(ficRefDMI);
            codesATU = LireCodes(ficRefmedATU);
            codesTHROMBO = LireCodes(ficRefmedTHROMBO);
        }

        public void InitThrombo()
        {
            thrombo = new List<string>();
        }

        public int tt_DMI(string finess, string annee, string periode, string fichier, string format, string repTravail)
        {
            return Integrer("DMI", finess, fichier, format, repTravail, codesDMI, true, null);
        }

        /// <summary>
        /// Medicines; when calcAtuNon the file also holds the early-access medicines, which are
        /// left to tt_MED_ATU. Thrombolytics are kept for tt_THROMBO.
        /// </summary>
        public int tt_MED(string finess, string annee, string periode, string fichier, string format, string repTravail, bool calcAtuNon)
        {
            return Integrer("MED", finess, fichier, format, repTravail, codesMON, true, (code, ligne) =>
            {
                if (calcAtuNon && codesATU.Contains(code))
                    return false;
                if (codesTHROMBO.Contains(code))
                {
                    thrombo.Add(ligne);
                    return false;
                }
                return true;
            });
        }

        /// <summary>Early-access medicines: the ATU file, or the medicine file's ATU records when calcAtuNon.</summary>
        public int tt_MED_ATU(string finess, string annee, string periode, string fichier, string format, string repTravail, bool calcAtuNon)
        {
            return Integrer("ATU", finess, fichier, format, repTravail, calcAtuNon ? null : codesATU, true,
                (code, ligne) => !calcAtuNon || codesATU.Contains(code));
        }

        public int tt_THROMBO(string finess, string annee, string periode, string repTravail)
        {
            File.WriteAllLines(repTravail + "\\THROMBO.TXT", thrombo.ToArray(), Encoding.Default);
            return 0;
        }

        public int tt_PRESTC(string finess, string annee, string periode, string fichier, string format, string repTravail)
        {
            return Integrer("PRESTC", finess, fichier, format, repTravail, null, false, null);
        }

        public int tt_PIE(string finess, string annee, string periode, string fichier, string format, string repTravail)
        {
            return Integrer("PIE", finess, fichier, format, repTravail, null, false, null);
        }

        public int tt_DIP(string finess, string annee, string periode, string fichier, string format, string repTravail)
        {
            return Integrer("DIP", finess, fichier, format, repTravail, null, false, null);
        }

        /// <summary>Records of the establishment's own file of medicines and devices outside any stay.</summary>
        public int tt_ORP(string finess, string annee, string periode, string fichier, string format, string repTravail)
        {
            if (string.IsNullOrEmpty(fichier) || !File.Exists(fichier))
                return 0;
            List<KeyValuePair<string, int[]>> champs = LireFormat(format);
            List<string> lignes = new List<string>();
            foreach (string ligne in File.ReadAllLines(fichier, Encoding.Default))
            {
                if (!EstDeLEtablissement(Champ(ligne, champs, "FINESS"), finess))
                    return 1;
                lignes.Add(ligne);
            }
            File.AppendAllLines(repTravail + "\\ORP.TXT", lignes, Encoding.Default);
            return 0;
        }

        /// <summary>Definition file of the units met: "finess;year;period;unit" for each unit of ficUm.</summary>
        public void CreaFicUmDef(string ficUm, string ficUmDef, string finess, string annee, string periode)
        {
            using (StreamWriter sortie = new StreamWriter(ficUmDef, false, Encoding.Default))
                if (!string.IsNullOrEmpty(ficUm) && File.Exists(ficUm))
                    foreach (string um in File.ReadAllLines(ficUm, Encoding.Default))
                        if (um.Trim().Length > 0)
                            sortie.WriteLine(finess + ";" + annee + ";" + periode + ";" + um.Trim());
        }

        private int Integrer(string type, string finess, string fichier, string format, string repTravail, HashSet<string> codes,
            bool orpSiNonRapproche, Func<string, string, bool> retenir)
        {
            if (string.IsNullOrEmpty(fichier) || !File.Exists(fichier))
                return 0;
            List<KeyValuePair<string, int[]>> champs = LireFormat(format);
            List<string> integres = new List<string>(), rejets = new List<string>(), orp = new List<string>();
            int n = 0;
            foreach (string ligne in File.ReadAllLines(fichier, Encoding.Default))
            {
                n++;
                if (ligne.Trim().Length == 0)
                    continue;
                if (!EstDeLEtablissement(Champ(ligne, champs, "FINESS"), finess))
                    return 1;
                string code = Champ(ligne, champs, "CODE"), index;
                if (retenir != null && !retenir(code, ligne))
                    continue;
                if (codes != null && codes.Count > 0 && !codes.Contains(code))
                    rejets.Add(n + ";code " + code + " inconnu;" + ligne);
                else if (indexParAdmission.TryGetValue(Champ(ligne, champs, "NOADM"), out index))
                    integres.Add(index.PadLeft(10) + ligne);
                else if (orpSiNonRapproche)
                    orp.Add(ligne);
                else
                    rejets.Add(n + ";aucun RSA;" + ligne);
            }
            File.WriteAllLines(repTravail + "\\" + type + ".TXT", integres.ToArray(), Encoding.Default);
            File.WriteAllLines(repTravail + "\\" + type + ".REJ", rejets.ToArray(), Encoding.Default);
            File.AppendAllLines(repTravail + "\\ORP.TXT", orp, Encoding.Default);
            return 0;
        }

        private static bool EstDeLEtablissement(string finessLu, string finess)
        {
            return finessLu == finess || (MoteurLibttficpat.FinessGeo != null && MoteurLibttficpat.FinessGeo.Contains(finessLu));
        }

        internal static List<KeyValuePair<string, int[]>> LireFormat(string ficFormat)
        {
            List<KeyValuePair<string, int[]>> champs = new List<KeyValuePair<string, int[]>>();
            int position = 0;
            foreach (string ligne in File.ReadAllLines(ficFormat, Encoding.Default))
            {
                string[] parties = ligne.Split(';');
                int longueur;
                if (parties.Length < 2 || !int.TryParse(parties[1].Trim(), out longueur))
                    continue;
                champs.Add(new KeyValuePair<string, int[]>(parties[0].Trim().ToUpper(), new[] { position, longueur }));
                position += longueur;
            }
            return champs;
        }

        internal static string Champ(string ligne, List<KeyValuePair<string, int[]>> champs, string nom)
        {
            foreach (KeyValuePair<string, int[]> champ in champs)
                if (champ.Key == nom)
                    return ligne.Length <= champ.Value[0] ? string.Empty
                        : ligne.Substring(champ.Value[0], Math.Min(champ.Value[1], ligne.Length - champ.Value[0])).Trim();
            return string.Empty;
        }

        internal static HashSet<string> LireCodes(string ficRef)
        {
            HashSet<string> codes = new HashSet<string>();
            if (!string.IsNullOrEmpty(ficRef) && File.Exists(ficRef))
                foreach (string ligne in File.ReadAllLines(ficRef, Encoding.Default))
                    if (ligne.Trim().Length > 0)
                        codes.Add(ligne.Split(';')[0].Trim());
            return codes;
        }
    }
}

using System;
using System.Collections;
using Etape1Cs;

namespace FORMAT
{
    /// <summary>
    /// Repr閟entation en m閙oire (propri閠駸) d'un RUM RSS
    /// </summary>
    public class FormatRUM
    {
        /// <summary>Format du RUM</summary>
        string Format;
        /// <summary>Num de s閖'</summary>
        string NumSej;
        /// <summary>Num administratif</summary>
        string NumAdmin;
        /// <summary>UM</summary>
        string UM;
        /// <summary>Date d'entr閑</summary>
        string DateEnt;
        /// <summary>Date de sortie</summary>
        string DateSor;
        /// <summary>Sexe</summary>
        string Sexe;
        /// <summary>Date de naissance</summary>
        string DateNaissance;
        /// <summary>Groupage</summary>
        string Groupage;
        /// <summary>Mode d'entr閑</summary>
        string ModEnt;
        /// <summary>Mode de sortie</summary>
        string ModSor;
        /// <summary>Provenance</summary>
        string Prov;
        /// <summary>Destination</summary>
        string Dest;
        /// <summary>Poids du nouveau n</summary>
        string Poids_nn;
        /// <summary>Nb de s閍nces</summary>
        string NbSeances;
        /// <summary>Nb de dias</summary>
        string NbDas;
        /// <summary>Nb de dads</summary>
        string NbDad;
        /// <summary>Nb d'actes</summary>
        string NbActes;
        /// <summary>Dp</summary>
        string Dp;
        /// <summary>Dr</summary>
        string Dr;
        /// <summary>IGS2</summary>
        string IGS2;
        /// <summary>Tableau contenant les DAS</summary>
        ArrayList TabDas;
        /// <summary>Tableau contenant les actes (pmsi + cc + nabm)</summary>
        ArrayList TabActes;
        /// <summary>
        /// Instance positions such as POS_DAS, LG_DAS and LG_ACTE come from here. The fixed-field
        /// positions are static on FormatRSS and so are the same for every format.
        /// </summary>
        FormatRSS OFmtEnrgt; // Enregistrement correspondant au format
        /// <summary>RUM exploit閑</summary>
        string sRum;

        /// <summary>
        /// Constructeur de la classe FormatRUM 
        /// </summary>
        public FormatRUM(string sEnrgt)
        {
            // A null record leaves sRum empty and OFmtEnrgt null. Every field getter then throws
            // on Substring, and the two list getters throw NullReferenceException, which their
            // catches do not cover.
            if (sEnrgt != null)
            {
                sRum = sEnrgt;
                // The record's own format code is read first, because FormatRSS built from it
                // supplies the DAS and act positions, which differ by format.
                Format = sEnrgt.Substring(FormatRSS.POS_FMT, FormatRSS.LG_FMT);
                OFmtEnrgt = new FormatRSS(Format);
            }
            else
            {
                sRum = "";
                Format = "";
                OFmtEnrgt = null;
            }
        }

        /// <summary>
        /// Format du RUM
        /// </summary>
        public string sFmt
        {
            get { return Format; }
        }

        /// <summary>
        /// Identifiant du s閖'
        /// </summary>
        public string sNumSej
        {
            get
            {
                // Every field getter rereads its slice from the raw record each time it is called,
                // so the backing fields only hold the last value read.
                NumSej = sRum.Substring(FormatRSS.POS_NUM_RSS, FormatRSS.LG_NUM_RSS);
                return NumSej;
            }
        }

        /// <summary>
        /// Num du s閖'
        /// </summary>
        public string sNumAdmin
        {
            get
            {
                NumAdmin = sRum.Substring(FormatRSS.POS_NUM_ADMIN, FormatRSS.LG_NUM_ADMIN);
                return NumAdmin;
            }
        }

        /// <summary>
        /// Unit閑 m閐icale
        /// </summary>
        public string sUM
        {
            get
            {
                UM = sRum.Substring(FormatRSS.POS_UM, FormatRSS.LG_UM);
                return UM;
            }
        }

        /// <summary>
        /// Date d'entr閑
        /// </summary>
        public string sDateEnt
        {
            get
            {
                try
                {
                    DateEnt = sRum.Substring(FormatRSS.POS_DAT_ENT, FormatRSS.LG_DAT);
                    if (DateEnt.Trim() != "")
                    {
                        DateTime MyDate;
                        // Conversion de la date saisie au format jjmmaaaa en date
                        MyDate = new System.DateTime(Convert.ToInt32(DateEnt.Substring(4, 4)), Convert.ToInt32(DateEnt.Substring(2, 2)), Convert.ToInt32(DateEnt.Substring(0, 2)));
                        // Chaine contenant la date sous forme jj/mm/aaaa
                        DateEnt = MyDate.Day.ToString("D2") + FormatDate.VAR_FORM + MyDate.Month.ToString("D2") + FormatDate.VAR_FORM + MyDate.Year.ToString("D4");
                    }
                    // Padded to 10 so a blank field has the same width as a formatted date.
                    return DateEnt.PadLeft(10, ' ');
                }
                catch (FormatException)
                {
                    // This fallback is 8 spaces, while the success path gives 10 characters.
                    return "        ";
                }
                catch (ArgumentOutOfRangeException)
                {
                    return "        ";
                }
            }
        }

        /// <summary>
        /// Date de sortie
        /// </summary>
        public string sDateSor
        {
            get
            {
                try
                {
                    DateSor = sRum.Substring(FormatRSS.POS_DAT_SOR, FormatRSS.LG_DAT);
                    if (DateSor.Trim() != "")
                    {
                        DateTime MyDate;
                        // Conversion de la date saisie au format jjmmaaaa en date
                        MyDate = new System.DateTime(Convert.ToInt32(DateSor.Substring(4, 4)), Convert.ToInt32(DateSor.Substring(2, 2)), Convert.ToInt32(DateSor.Substring(0, 2)));
                        // Chaine contenant la date sous forme jj/mm/aaaa
                        DateSor = MyDate.Day.ToString("D2") + FormatDate.VAR_FORM + MyDate.Month.ToString("D2") + FormatDate.VAR_FORM + MyDate.Year.ToString("D4");
                    }
                    return DateSor.PadLeft(10, ' ');
                }
                catch (FormatException)
                {
                    return "        ";
                }
                catch (ArgumentOutOfRangeException)
                {
                    return "        ";
                }
            }
        }

        /// <summary>
        /// Sexe du patient
        /// </summary>
        public string sSexe
        {
            get
            {
                Sexe = sRum.Substring(FormatRSS.POS_SEXE, FormatRSS.LG_SEXE);
                return Sexe;
            }
        }

        /// <summary>
        /// Date de naissance du patient
        /// </summary>
        public string sDateNaissance
        {
            get
            {
                try
                {
                    DateNaissance = sRum.Substring(FormatRSS.POS_DAT_NAIS, FormatRSS.LG_DAT);
                    if (DateNaissance.Trim() != "")
                    {
                        DateTime MyDate;
                        // Conversion de la date saisie au format jjmmaaaa en date
                        MyDate = new System.DateTime(Convert.ToInt32(DateNaissance.Substring(4, 4)), Convert.ToInt32(DateNaissance.Substring(2, 2)), Convert.ToInt32(DateNaissance.Substring(0, 2)));
                        // Chaine contenant la date sous forme jj/mm/aaaa
                        DateNaissance = MyDate.Day.ToString("D2") + FormatDate.VAR_FORM + MyDate.Month.ToString("D2") + FormatDate.VAR_FORM + MyDate.Year.ToString("D4");
                    }
                    return DateNaissance.PadLeft(10, ' ');
                }
                catch (FormatException)
                {
                    return "        ";
                }
                catch (ArgumentOutOfRangeException)
                {
                    return "        ";
                }
            }
        }

        /// <summary>
        /// Groupage du patient
        /// </summary>
        public string sGroupage
        {
            get
            {
                Groupage = sRum.Substring(FormatRSS.POS_GRP_ETB, FormatRSS.LG_GRP_ETB);
                return Groupage;
            }
        }

        /// <summary>
        /// Mode d'entr閑 du s閖'
        /// </summary>
        public string sModEnt
        {
            get
            {
                ModEnt = sRum.Substring(FormatRSS.POS_MOD_ENT, FormatRSS.LG_MOD);
                return ModEnt;
            }
        }

        /// <summary>
        /// Mode de sortie du s閖'
        /// </summary>
        public string sModSor
        {
            get
            {
                ModSor = sRum.Substring(FormatRSS.POS_MOD_SOR, FormatRSS.LG_MOD);
                return ModSor;
            }
        }

        /// <summary>
        /// Provenance du s閖'
        /// </summary>
        public string sProv
        {
            get
            {
                Prov = sRum.Substring(FormatRSS.POS_PROV, FormatRSS.LG_PROV);
                return Prov;
            }
        }

        /// <summary>
        /// Destination du s閖'
        /// </summary>
        public string sDest
        {
            get
            {
                Dest = sRum.Substring(FormatRSS.POS_DEST, FormatRSS.LG_DEST);
                return Dest;
            }
        }

        /// <summary>
        /// Poids du nouveau n
        /// </summary>
        public string sPoids_nn
        {
            get
            {
                Poids_nn = sRum.Substring(FormatRSS.POS_POIDS_NN, FormatRSS.LG_POIDS_NN);
                return Poids_nn;
            }
        }

        /// <summary>
        /// Nb de s閍nces de s閖'
        /// </summary>
        public string sNbSeances
        {
            get
            {
                NbSeances = sRum.Substring(FormatRSS.POS_NB_SEANCE, FormatRSS.LG_NB_SEANCE);
                return NbSeances;
            }
        }

        /// <summary>
        /// Nb de DAS 
        /// </summary>
        public string sNbDas
        {
            get
            {
                try
                {
                    NbDas = sRum.Substring(FormatRSS.POS_NB_DAS, FormatRSS.LG_NB_DAS);
                    // The count is reparsed so a zero-padded field such as "03" comes back as "3".
                    // The lists below rely on this getter never returning a non-numeric value.
                    return Convert.ToInt32(NbDas).ToString("D0");
                }
                catch (FormatException)
                {
                    // A blank or non-numeric count reads as zero, so the DAS and act lists are
                    // then empty rather than failing.
                    return "0";
                }
            }
        }

        /// <summary>
        /// Nb de DAD
        /// </summary>
        string sNbDad
        {
            get
            {
                try
                {
                    NbDad = sRum.Substring(FormatRSS.POS_NB_DAD, FormatRSS.LG_NB_DAD);
                    // Private because it is only used to skip the DAD block when locating the
                    // acts.
                    return Convert.ToInt32(NbDad).ToString("D0");
                }
                catch (FormatException)
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// Nb d'actes dans le s閖'
        /// </summary>
        public string sNbActes
        {
            get
            {
                try
                {
                    NbActes = sRum.Substring(FormatRSS.POS_NB_ACTE, FormatRSS.LG_NB_ACTE);
                    return Convert.ToInt32(NbActes).ToString("D0");
                }
                catch (FormatException)
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// DP
        /// </summary>
        public string sDp
        {
            get
            {
                Dp = sRum.Substring(FormatRSS.POS_DP, FormatRSS.LG_DP);
                return Dp;
            }
        }

        /// <summary>
        /// DR
        /// </summary>
        public string sDr
        {
            get
            {
                Dr = sRum.Substring(FormatRSS.POS_DR, FormatRSS.LG_DR);
                return Dr;
            }
        }

        /// <summary>
        /// IGS2
        /// </summary>
        public string sIGS2
        {
            get
            {
                IGS2 = sRum.Substring(FormatRSS.POS_IGS2, FormatRSS.LG_IGS2);
                return IGS2;
            }
        }

        /// <summary>
        /// Tableau contenant les DAS
        /// </summary>
        public ArrayList arlTabDas
        {
            get
            {
                string sTabDas;
                int i;
                try
                {
                    // A new list is made on every read, so callers never share one instance
                    // between calls.
                    TabDas = new ArrayList();
                    // The block length is the declared count times LG_DAS; with 4 diagnoses and
                    // LG_DAS of 8 this takes 32 characters from POS_DAS. A count of 0 gives an
                    // empty list. If the count is not numeric, sNbDas returns "0" and the list is
                    // empty.
                    sTabDas = sRum.Substring(OFmtEnrgt.POS_DAS, Convert.ToInt32(sNbDas) * OFmtEnrgt.LG_DAS);
                    // Each pass takes one fixed-width entry. A block length that is not a multiple
                    // of LG_DAS would make the last Substring throw, which the catch below
                    // absorbs.
                    for (i = 0; i < sTabDas.Length; i += OFmtEnrgt.LG_DAS)
                        TabDas.Add(sTabDas.Substring(i, OFmtEnrgt.LG_DAS));
                    return TabDas;
                }
                // Sortie d'exception pour les RUM rejet閟 en Classante (Nb de dias > Nb de dias saisis)
                // Il n'y a plus de test sur longueur enregistrement : il est possible qu'il soit coup
                catch (ArgumentOutOfRangeException)
                {
                    return TabDas;
                }
            }
        }

        /// <summary>
        /// Tableau contenant les actes 
        /// </summary>
        public ArrayList arlTabActes
        {
            get
            {
                string sTabActes;
                int iOffSet;
                string sPhase;
                try
                {
                    TabActes = new ArrayList();
                    // The acts block starts right after both diagnosis blocks: POS_DAS + (NbDas +
                    // NbDad) * LG_DAS. With 3 DAS, 2 DAD and LG_DAS of 8, it starts 40 characters
                    // after POS_DAS, so any change to the DAD length or to the order of the blocks
                    // moves every act.
                    sTabActes = sRum.Substring(OFmtEnrgt.POS_DAS + Convert.ToInt32(sNbDas) * OFmtEnrgt.LG_DAS + Convert.ToInt32(sNbDad) * OFmtEnrgt.LG_DAS, Convert.ToInt32(sNbActes) * OFmtEnrgt.LG_ACTE);
                    for (iOffSet = 0; iOffSet < sTabActes.Length; iOffSet += OFmtEnrgt.LG_ACTE)
                    {
                        // Positions of the phase, the realisation count and the act code are
                        // offsets inside one act entry of LG_ACTE characters, not inside the
                        // record.
                        sPhase = sTabActes.Substring(iOffSet + OFmtEnrgt.POS_PHASE_ACTE, OFmtEnrgt.LG_PHASE_ACTE);
                        // Substring never returns null, so this test is true only when
                        // LG_PHASE_ACTE is zero. Otherwise the phase is always appended after the
                        // act code, even when it is blank.
                        if (sPhase == "")
                            TabActes.Add(String.Concat(sTabActes.Substring(iOffSet + OFmtEnrgt.POS_NB_REAL, OFmtEnrgt.TAILLE_NB_REAL), " ", sTabActes.Substring(iOffSet + OFmtEnrgt.POS_ACTE, OFmtEnrgt.TAILLE_ACTE)));
                        else
                            TabActes.Add(String.Concat(sTabActes.Substring(iOffSet + OFmtEnrgt.POS_NB_REAL, OFmtEnrgt.TAILLE_NB_REAL), " ", sTabActes.Substring(iOffSet + OFmtEnrgt.POS_ACTE, OFmtEnrgt.TAILLE_ACTE), " ", sPhase));
                    }
                    return TabActes;
                }
                // Sortie d'exception pour les RUM rejet閟 en Classante (Nb d'actes > Nb d'actes saisis)
                // Il n'y a plus de test sur longueur enregistrement : il est possible qu'il soit coup
                catch (ArgumentOutOfRangeException)
                {
                    return TabActes;
                }
            }
        }

        /// <summary>
        /// Destructeur
        /// </summary>
        public void Dispose()
        {
            NumSej = null;
            NumAdmin = null;
            UM = null;
            DateEnt = null;
            DateSor = null;
            Sexe = null;
            DateNaissance = null;
            Groupage = null;
            ModEnt = null;
            ModSor = null;
            Prov = null;
            Dest = null;
            Poids_nn = null;
            NbSeances = null;
            NbDas = null;
            NbActes = null;
            Dp = null;
            Dr = null;
            TabDas = null;
            TabActes = null;
            OFmtEnrgt = null;
            sRum = null;
        }
    }
}

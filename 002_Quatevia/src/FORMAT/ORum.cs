/*
 * Reads one fixed-width RUM record line and exposes its fields as strings, each cut from the
 * stored line by position and length. The constructor takes the format code from the line and
 * builds an OFmt for it. Scalar getters use OFmt's static positions, while the diagnosis and act
 * lists use the positions of that instance. Every getter cuts the line again on each call and
 * stores the result in its backing field, so those fields only hold the last value read. Dates are
 * rewritten from DDMMYYYY to DD/MM/YYYY, and counts are brought to two digits before the lists use
 * them to size their blocks.
 */
using System;
using System.Collections;

/*********************************************************
 * 
 * Classe de traitement des Rum
 * 
 * V 1.0
 * 
 ********************************************************/

namespace FORMAT
{
    public class ORum
    {
        /// <summary>
        /// Backing fields refilled by the getters below; the constructor sets only Format, the
        /// record and the format object.
        /// </summary>
        private String Format;
        private String NumSej;
        private String NumAdmin;
        private String UM;
        private String DateEnt;
        private String DateSor;
        private String Sexe;
        private String DateNaissance;
        private String Groupage;
        private String ModEnt;
        private String ModSor;
        private String Prov;
        private String Dest;
        private String Poids_nn;
        private String NbSeances;
        private String NbDas;
        private String NbDad;
        private String NbActes;
        private String Dp;
        private String Dr;
        private String IGS2;
        private ArrayList TabDas;
        private ArrayList TabActes;
 
        /// <summary>
        /// Null when the constructor received a null line; the two list getters read their block
        /// positions and widths from this instance.
        /// </summary>
        private OFmt OFmtEnrgt; // objet format de ligne
        private string sRum;

        /// <summary>
        /// A null line gives an empty record and no format object instead of throwing; a non-null
        /// line must be long enough to hold the format field, or Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ORum(string sEnrgt)
        {
            if (sEnrgt != null)
            {
                sRum = sEnrgt;
                Format = sEnrgt.Substring(OFmt.POS_FMT, OFmt.LG_FMT);
                OFmtEnrgt = new OFmt(Format);
            }
            else
            {
                sRum = "";
                Format = "";
                OFmtEnrgt = null;
            }

        }

        public String sFmt { get { return Format; } }
        /// <summary>
        /// Plain getters like this one return the raw slice, spaces included, with no trimming or
        /// validation.
        /// </summary>
        public String sNumSej { get { NumSej = sRum.Substring(OFmt.POS_NUM_RSS, OFmt.LG_NUM_RSS); return NumSej; } }
        public String sNumAdmin { get { NumAdmin = sRum.Substring(OFmt.POS_NUM_ADMIN, OFmt.LG_NUM_ADMIN); return NumAdmin; } }
        public String sUM { get { UM = sRum.Substring(OFmt.POS_UM, OFmt.LG_UM); return UM; } }
        public string sDateEnt { get {
            // For example 05031987 becomes 05/03/1987. A bad date, or a record too short to hold
            // the field, returns 2500-01-01 instead, a value whose layout differs from the
            // formatted case.
            try
            {
                DateEnt = sRum.Substring(OFmt.POS_DAT_ENT, OFmt.LG_DAT);
                if (DateEnt.Trim() != "")
                {
                    // The stored date is DDMMYYYY: characters 0-1 are the day, 2-3 the month and
                    // 4-7 the year. A non-numeric part, or an impossible day or month, ends in
                    // the same fallback.
                    DateTime dtEntree = new DateTime(Convert.ToInt32(DateEnt.Substring(4, 4)), Convert.ToInt32(DateEnt.Substring(2, 2)), Convert.ToInt32(DateEnt.Substring(0, 2)));
                    DateEnt = String.Concat(new String[] { dtEntree.Day.ToString("00"), "/", dtEntree.Month.ToString("00"), "/", dtEntree.Year.ToString("0000") });
                }
                // PadLeft only changes the blank case, turning it into ten spaces so it matches
                // the width of a formatted date, which is already ten characters.
                DateEnt = DateEnt.PadLeft(10, ' ');
            }
            catch (FormatException )
            {
                DateEnt = "2500-01-01";
            }
            catch (ArgumentOutOfRangeException)
            {
                DateEnt = "2500-01-01";
            }
            return DateEnt; } }
        /// <summary>
        /// Same parsing, padding and fallback as sDateEnt, applied to the exit date field.
        /// </summary>
        public String sDateSor { get {
            try
            {
                DateSor = sRum.Substring(OFmt.POS_DAT_SOR, OFmt.LG_DAT);
                if (DateSor.Trim() != "")
                {
                    DateTime dtEntree = new DateTime(Convert.ToInt32(DateSor.Substring(4, 4)), Convert.ToInt32(DateSor.Substring(2, 2)), Convert.ToInt32(DateSor.Substring(0, 2)));
                    DateSor = String.Concat(new String[] { dtEntree.Day.ToString("00"), "/", dtEntree.Month.ToString("00"), "/", dtEntree.Year.ToString("0000") });
                }
                DateSor = DateSor.PadLeft(10, ' ');
            }
            catch (FormatException )
            {
                DateSor = "2500-01-01";
            }
            catch (ArgumentOutOfRangeException)
            {
                DateSor = "2500-01-01";
            }
            return DateSor; } }
        public String sSexe { get { Sexe = sRum.Substring(OFmt.POS_SEXE, OFmt.LG_SEXE); return Sexe; } }
        /// <summary>
        /// Same parsing, padding and fallback as sDateEnt, applied to the birth date field.
        /// </summary>
        public String sDateNaissance { get {
            try
            {
                DateNaissance = sRum.Substring(OFmt.POS_DAT_NAIS, OFmt.LG_DAT);
                if (DateNaissance.Trim() != "")
                {
                    DateTime dtEntree = new DateTime(Convert.ToInt32(DateNaissance.Substring(4, 4)), Convert.ToInt32(DateNaissance.Substring(2, 2)), Convert.ToInt32(DateNaissance.Substring(0, 2)));
                    DateNaissance = String.Concat(new String[] { dtEntree.Day.ToString("00"), "/", dtEntree.Month.ToString("00"), "/", dtEntree.Year.ToString("0000") });
                }
                DateNaissance = DateNaissance.PadLeft(10, ' ');
            }
            catch (FormatException )
            {
                DateNaissance = "2500-01-01";
            }
            catch (ArgumentOutOfRangeException)
            {
                DateNaissance = "2500-01-01";
            }
            return DateNaissance; } }
        public String sGroupage { get { Groupage = sRum.Substring(OFmt.POS_GRP_ETB, OFmt.LG_GRP_ETB); return Groupage; } }
        public String sModEnt { get { ModEnt = sRum.Substring(OFmt.POS_MOD_ENT, OFmt.LG_MOD); return ModEnt; } }
        public String sModSor { get { ModSor = sRum.Substring(OFmt.POS_MOD_SOR, OFmt.LG_MOD); return ModSor; } }
        public String sProv { get { Prov = sRum.Substring(OFmt.POS_PROV, OFmt.LG_PROV); return Prov; } }
        public String sDest { get { Dest = sRum.Substring(OFmt.POS_DEST, OFmt.LG_DEST); return Dest; } }
        public String sPoids_nn { get { Poids_nn = sRum.Substring(OFmt.POS_POIDS_NN, OFmt.LG_POIDS_NN); return Poids_nn; } }
        public String sNbSeances { get { NbSeances = sRum.Substring(OFmt.POS_NB_SEANCE, OFmt.LG_NB_SEANCE); return NbSeances; } }
        public String sNbDas { get { 
            try
            {
                NbDas = sRum.Substring(OFmt.POS_NB_DAS, OFmt.LG_NB_DAS);
                // Convert.ToInt32 accepts surrounding spaces, so " 3" becomes 3 and is returned as
                // "03"; a blank or non-numeric field returns "~~". Only FormatException is caught,
                // so a record too short for the field still throws.
                int nNbDas = (Convert.ToInt32(NbDas));
                NbDas = nNbDas.ToString("00");
            }
            catch (FormatException )
            {
                NbDas = "~~";
            }
            return NbDas; } }
        /// <summary>
        /// Used only by arlTabActes, to skip the DAD block that lies between the DAS codes and the
        /// acts.
        /// </summary>
        private String sNbDad { get { 
            try
            {
                NbDad = sRum.Substring(OFmt.POS_NB_DAD, OFmt.LG_NB_DAD);
                int nNbDad = (Convert.ToInt32(NbDad));
                NbDad = nNbDad.ToString("00");
            }
            catch (FormatException)
            {
                NbDad = "~~";
            }
            return NbDad; } }
        public String sNbActes { get { 
            try
            {
                NbActes = sRum.Substring(OFmt.POS_NB_ACTE, OFmt.LG_NB_ACTE);
                int nNbActes = (Convert.ToInt32(NbActes));
                NbActes = nNbActes.ToString("00");
            }
            catch (FormatException)
            {
                NbActes = "~~";
            }
            return NbActes; } }
        public String sDp { get { Dp = sRum.Substring(OFmt.POS_DP, OFmt.LG_DP); return Dp; } }
        public String sDr { get { Dr = sRum.Substring(OFmt.POS_DR, OFmt.LG_DR); return Dr; } }
        public String sIGS2 { get { IGS2 = sRum.Substring(OFmt.POS_IGS2, OFmt.LG_IGS2); return IGS2; } }
        public ArrayList arlTabDas
        {
            get
            {
                String sDas;
                int nPos;

                try
                {
                    // A new list is built on each call, so a record too short for the whole block
                    // yields an empty list rather than null.
                    TabDas = new ArrayList();
                    // The block length is the count times the code width; a count of 03 takes
                    // three codes, which the loop then cuts one width at a time.
                    sDas = sRum.Substring(OFmtEnrgt.POS_DAS, Convert.ToInt32(sNbDas) * OFmtEnrgt.LG_DAS);
                    for (nPos = 0; nPos < sDas.Length; nPos = nPos + OFmtEnrgt.LG_DAS)
                    {
                        TabDas.Add(sDas.Substring(nPos, OFmtEnrgt.LG_DAS));
                    }
                }
                catch (System.ArgumentOutOfRangeException)
                {
                }
                return TabDas;
            }
        }

        public ArrayList arlTabActes
        {
            get
            {
                String sActes, sPhase;
                int nPos;

                try
                {
                    // As with the DAS list, a fresh list per call; if a cut runs past the end of
                    // the record, the entries added so far are returned.
                    TabActes = new ArrayList();
                    // Acts start after the DAS and DAD blocks, both stepped with LG_DAS; with 2
                    // DAS and 1 DAD the start is POS_DAS plus three code widths, and the block
                    // spans the act count times LG_ACTE.
                    sActes = sRum.Substring(OFmtEnrgt.POS_DAS + Convert.ToInt32(sNbDas) * OFmtEnrgt.LG_DAS + Convert.ToInt32(sNbDad) * OFmtEnrgt.LG_DAS, Convert.ToInt32(sNbActes) * OFmtEnrgt.LG_ACTE);
                    for (nPos = 0; nPos < sActes.Length; nPos = nPos + OFmtEnrgt.LG_ACTE)
                    {
                        // Offsets inside an act are relative to its block start nPos. Each entry
                        // is built as count~code, with ~phase appended when the phase slice is not
                        // empty.
                        sPhase = sActes.Substring(nPos + OFmtEnrgt.POS_PHASE_ACTE, OFmtEnrgt.LG_PHASE_ACTE);
                        if (sPhase == "")
                            TabActes.Add(String.Concat(sActes.Substring(nPos + OFmtEnrgt.POS_NB_REAL, OFmtEnrgt.TAILLE_NB_REAL), "~", sActes.Substring(nPos + OFmtEnrgt.POS_ACTE, OFmtEnrgt.TAILLE_ACTE)));
                        else
                            TabActes.Add(String.Concat(new String[] { sActes.Substring(nPos + OFmtEnrgt.POS_NB_REAL, OFmtEnrgt.TAILLE_NB_REAL), "~", sActes.Substring(nPos + OFmtEnrgt.POS_ACTE, OFmtEnrgt.TAILLE_ACTE), "~", sPhase }));
                    }
                }
                catch (System.ArgumentOutOfRangeException)
                {
                }
                return TabActes;
            }
        }

        /// <summary>
        /// Drops the references to the record, the format object, both lists and the cached
        /// strings, so this object no longer holds them; the class declares no IDisposable, so
        /// callers must call this method themselves.
        /// </summary>
        public void Dispose()
        {
            DateEnt = null;
            DateSor = null;
            DateNaissance = null;
            Groupage = null;
            ModEnt = null;
            ModSor = null;
            Prov = null;
            Dest = null;
            Poids_nn = null;
            NbSeances = null;
            NbDas = null;
            UM = null;
            Sexe = null;
            NbActes = null;
            Dp = null;
            Dr = null;
            NumAdmin = null;
            NumSej = null;
            NbDas = null;
            TabDas = null;

            sRum = null;
            TabActes = null;
            OFmtEnrgt = null;
        }
    }
}

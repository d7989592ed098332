/*
 * Holds column positions and lengths for a fixed-width text record. Static fields give positions
 * that are the same for every format, and the constructor sets instance fields from a format code.
 * A reader needs both sets of fields.
 */
using System;
using System.Windows.Forms;

namespace FORMAT
{
    public class FormatRSS
    {
        /// <summary>
        /// These static fields are public and writable, so a change is seen by every instance,
        /// whatever its format. Many fields sit end to end: POS_DAT_NAIS 54 plus LG_DAT 8 gives
        /// POS_SEXE 62, and POS_POIDS_NN 97 plus 4 gives POS_NB_SEANCE 101.
        /// </summary>
        public static int POS_FMT = 9; public static int LG_FMT = 3;
        public static int POS_GRP_ETB = 2; public static int LG_GRP_ETB = 6;
        public static int POS_NUM_RSS = 27; public static int LG_NUM_RSS = 7;
        public static int POS_NUM_ADMIN = 34; public static int LG_NUM_ADMIN = 20;
        public static int POS_DAT_NAIS = 54;
        public static int POS_SEXE = 62; public static int LG_SEXE = 1;
        public static int POS_UM = 63; public static int LG_UM = 4;
        public static int POS_DAT_ENT = 72; public static int LG_DAT = 8;
        public static int POS_MOD_ENT = 80;
        public static int POS_PROV = 81; public static int LG_PROV = 1;
        public static int POS_DAT_SOR = 82;
        public static int POS_MOD_SOR = 90; public static int LG_MOD = 1;
        public static int POS_DEST = 91; public static int LG_DEST = 1;
        public static int POS_POIDS_NN = 97; public static int LG_POIDS_NN = 4;
        public static int POS_NB_SEANCE = 101; public static int LG_NB_SEANCE = 2;
        public static int POS_NB_DAS = 103; public static int LG_NB_DAS = 2;
        public static int POS_NB_DAD = 105; public static int LG_NB_DAD = 2;
        public static int POS_NB_ACTE = 107; public static int LG_NB_ACTE = 2;
        public static int POS_DP = 109; public static int LG_DP = 8;
        public static int POS_DR = 117; public static int LG_DR = 8;
        public static int POS_IGS2 = 125; public static int LG_IGS2 = 3;

        /// <summary>
        /// These fields depend on the format and stay 0 until the constructor's switch sets them.
        /// </summary>
        public int POS_DAS; public int LG_DAS;
        public int LG_ACTE; public int POS_ACTE; public int POS_PHASE_ACTE; public int LG_PHASE_ACTE;
        public int TAILLE_ACTE;
        public int POS_NB_REAL; public int TAILLE_NB_REAL;
        public FormatRSS(String sFmt)
        {
            // Only "07" and "06" match. Any other code, including null, falls to default and
            // leaves every instance field at 0.
            switch (sFmt)
            {
                case "07":
                    // Within LG_ACTE 26, the parts sit end to end: 8 plus 7 reaches the phase at
                    // 15, and the count at 24 with width 2 ends at 26.
                    POS_DAS = 143; LG_DAS = 8;
                    TAILLE_ACTE = 7;
                    LG_ACTE = 26; POS_ACTE = 8;
                    POS_PHASE_ACTE = 15; LG_PHASE_ACTE = 1;
                    POS_NB_REAL = 24; TAILLE_NB_REAL = 2;
                    break;
                case "06":
                    POS_DAS = 143; LG_DAS = 8;
                    // Here 0 plus 4 reaches the count at 4, and 4 plus 2 ends at LG_ACTE 6, so the
                    // phase has length 0.
                    TAILLE_ACTE = 4;
                    LG_ACTE = 6; POS_ACTE = 0;
                    POS_PHASE_ACTE = 0; LG_PHASE_ACTE = 0;
                    POS_NB_REAL = 4; TAILLE_NB_REAL = 2;
                    break;
                default: break;
            }
        }
    }
}

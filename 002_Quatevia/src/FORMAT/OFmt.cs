namespace FORMAT
{
    /// <summary>
    /// définition des contantes relatives au format v11 rsa
    /// </summary>
    public class OFmt
    {
        #region Constantes
        /// <summary>
        /// Format du RSA
        /// </summary>
        public static int POS_FMT = 9;
        /// <summary>
        /// Each LG_ value is the length of the field at the matching POS_ offset; fields with no
        /// LG_ here take their length from a shared one or from the code that reads them.
        /// </summary>
        public static int LG_FMT = 3;
        /// <summary>
        /// GAP
        /// </summary>
        public static int POS_GRP_ETB = 2;
        public static int LG_GRP_ETB = 6;
        /// <summary>
        /// N° RSS
        /// </summary>
        public static int POS_NUM_RSS = 27;
        public static int LG_NUM_RSS = 7;

        public static int POS_NUM_ADMIN = 34;
        public static int LG_NUM_ADMIN = 20;
        /// <summary>
        /// Date de naissance
        /// </summary>
        public static int POS_DAT_NAIS = 54;
        /// <summary>
        /// SEXE
        /// </summary>
        public static int POS_SEXE = 62;
        public static int LG_SEXE = 1;

        public static int POS_UM = 63;
        public static int LG_UM = 4;

        /// <summary>
        /// LG_DAT gives the length of both date fields; entry 72 plus 8 ends at 80, where the entry
        /// mode begins.
        /// </summary>
        public static int POS_DAT_ENT = 72;
        public static int LG_DAT = 8;
        public static int POS_MOD_ENT = 80;
        /// <summary>
        /// TYPE PROVENANCE
        /// </summary>
        public static int POS_PROV = 81;
        public static int LG_PROV = 1;

        public static int POS_DAT_SOR = 82;
        public static int POS_MOD_SOR = 90;
        public static int LG_MOD = 1;
        /// <summary>
        /// TYPE DESTINATION
        /// </summary>
        public static int POS_DEST = 91;
        public static int LG_DEST = 1;
        /// <summary>
        /// POIDS DU NOUVEAU NE
        /// </summary>
        public static int POS_POIDS_NN = 97;
        public static int LG_POIDS_NN = 4;

        public static int POS_NB_SEANCE = 101;
        public static int LG_NB_SEANCE = 2;
        /// <summary>
        /// Nombre de DAS
        /// </summary>
        public static int POS_NB_DAS = 103;
        public static int LG_NB_DAS = 2;
        /// <summary>
        /// Numbre de DAD
        /// </summary>
        public static int POS_NB_DAD = 105;
        public static int LG_NB_DAD = 2;
        /// <summary>
        /// Nombre d'actes
        /// </summary>
        public static int POS_NB_ACTE = 107;
        public static int LG_NB_ACTE = 2;
        /// <summary>
        /// DP
        /// </summary>
        public static int POS_DP = 109;
        public static int LG_DP = 8;
        /// <summary>
        /// DR
        /// </summary>
        public static int POS_DR = 117;
        public static int LG_DR = 8;
        /// <summary>
        /// IGS2
        /// </summary>
        public static int POS_IGS2 = 125;
        public static int LG_IGS2 = 3;
        #endregion

        #region variables loc de ligne et taille des zones variables
        public int POS_DAS;
        public int LG_DAS;
        public int LG_ACTE;
        public int POS_ACTE;
        public int POS_PHASE_ACTE;
        public int LG_PHASE_ACTE;
        public int TAILLE_ACTE;
        public int POS_NB_REAL;
        public int TAILLE_NB_REAL;

        /// <summary>
        /// Constructeur positionement en fonction du format du RSA
        /// </summary>
        /// <param name="sFmt"> Numéro de version de RSA</param>
        public OFmt(string sFmt)
        {
            // Only "09D" and "09C" set the variable-zone fields; any other value, or null, leaves
            // them all at 0, so readers would take zero-length zones at offset 0.
            switch (sFmt)
            {
                case "09D":
                    // Both formats start the secondary diagnoses at 143, each entry LG_DAS
                    // characters long, so diagnosis n (from 0) starts at 143 + 8 * n.
                    POS_DAS = 143; LG_DAS = 8;
                    // In 09D one procedure entry is 26 characters: code at 8 for 7 characters,
                    // phase at 15 for 1, count of acts at 24 for 2, ending exactly at 26.
                    LG_ACTE = 26;
                    POS_ACTE = 8;
                    POS_PHASE_ACTE = 15;
                    LG_PHASE_ACTE = 1;
                    TAILLE_ACTE = 7;
                    POS_NB_REAL = 24;
                    TAILLE_NB_REAL = 2;
                    break;
                case "09C":
                    POS_DAS = 143; LG_DAS = 8;
                    // In 09C one procedure entry is 6 characters: code at 0 for 4, then the count
                    // of acts at 4 for 2; there is no phase, so its length is 0.
                    LG_ACTE = 6;
                    POS_ACTE = 0;
                    POS_PHASE_ACTE = 0;
                    LG_PHASE_ACTE = 0;
                    TAILLE_ACTE = 4;
                    POS_NB_REAL = 4;
                    TAILLE_NB_REAL = 2;
                    break;
            }
        }


        #endregion
    }
}

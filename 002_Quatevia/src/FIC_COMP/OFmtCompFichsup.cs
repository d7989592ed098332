/*
 * Describes the record layout: positions and widths shared by every type are static, while the
 * code width and the count/amount block differ by type and are set in the constructor.
 */
namespace FIC_COMP
{
    public class OFmtCompFichsup
    {
        public static int POS_FINESS = 0;
        public static int TAILLE_FINESS = 9;

        public static int POS_FMT = 9;
        public static int LG_FMT =3;

        public static int POS_DAT_DEB = 12;
        public static int POS_DAT_FIN = 20;
        public static int LG_DAT = 8;
        
        public static int POS_CODE = 28;
        /// <summary>
        /// The code starts at 28, so it ends at 28 + 9 = 37 for DMI and at 28 + 10 = 38 for MED,
        /// which is where POS_QTE_MT starts.
        /// </summary>
        public int LG_CODE;

        public int POS_QTE_MT;
        public int TAILLE_QTE;
        public int TAILLE_MT;

        public OFmtCompFichsup(string sType)
        {
            switch (sType)
            {
                case "DMI":
                    {
                        LG_CODE = 9;
                        POS_QTE_MT = 37;
                        TAILLE_QTE = 5;
                        TAILLE_MT = 10;
                        break;
                    }
                case "MED":
                    {
                        LG_CODE = 10;
                        POS_QTE_MT = 38;
                        TAILLE_QTE = 13;
                        TAILLE_MT = 15;
                        break;
                    }
                // Any other type keeps all four per-instance values at 0.
                default:
                    break;
            }
        }
    }
}

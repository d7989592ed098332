/*
 * Gathers the work-file names of the chaining steps, the code page 850 encoding, and the pieces
 * that are joined into sort-script commands. The pieces already carry their own spaces, quotes and
 * separators, so callers concatenate them without adding any.
 */
using System.Text;

namespace Quatevia.Pmsi.Genrsa.Utilitaires
{
    /// <summary>
    /// Names of the work files of the chaining steps and words of the sort scripts (read by the
    /// sort library: INPUT=...; OUTPUT=...; RECORD_DELIMITER=... PAD=...; ERRORS="..." ;
    /// RECORD_LENGTH=n KEY_LENGTH=k; OUTREC=...).
    /// </summary>
    public static class Constantes
    {
        /// <summary>
        /// Code page 850 is fetched once, on the class's first use, and that first use throws if
        /// the runtime cannot supply it.
        /// </summary>
        public static Encoding ENCODING_CP850 = Encoding.GetEncoding(850);

        public const string sExtWinBat = ".ssp";
        public const string sFicHospPmsiTri = "HospPmsiTri";
        public const string sFicHospPmsiNorm = "HOSPPMSI.TXT";
        public const string sFicResultHospPmsiTri = "_hosp_pmsi_tri.txt";
        public const string sFicAnoRsaTdTri = "AnoPmsiTri";
        public const string sFicAnoRsaNorm = "ANOPMSI.TXT";
        public const string sFicAnoRsaTdTriOut = "ANOPMSI.TRI";
        public const string sFicAnoRsaTdSort = "ANOPMSI.SRT";
        public const string sFicRsaTdTri = "RsaModTri";
        public const string sFicRsaMod = "RSAMOD.TXT";
        public const string sFicRsaTdTriOut = "RSAMOD.TRI";
        public const string sFicRsaTdSort = "RSAMOD.SRT";
        public const string sFicRsaNonSsp = "RSAMOD.NSP";
        public const string sFicRsaSsp = "RSAMOD.SSP";

        public const string sTabGenrsaTd = "INPUT=";
        public const string sTabGenrsaTd2 = "OUTPUT=";
        public const string sNewLine = ";";
        public const string sTs4Av = "RECORD_DELIMITER=";
        /// <summary>
        /// The backslashes are escaped, so the script gets the four characters \r\n as text, not a
        /// line break.
        /// </summary>
        public const string sTs4Ap = "\\r\\n";
        public const string sTsType = " PAD=";
        public const string sTsTypeAn = " ";
        public const string sTErr = "ERRORS=\"";
        public const string sQu = "\" ";
        /// <summary>
        /// For example, sTRecLen + 120 + sTKeyLen + 20 gives RECORD_LENGTH=120 KEY_LENGTH=20.
        /// </summary>
        public const string sTRecLen = "RECORD_LENGTH=";
        public const string sTKeyLen = " KEY_LENGTH=";
        public const string sFinCmd = "OUTREC=(OPEN=(YES)) ;";
    }
}

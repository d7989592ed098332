/*
 * Builds or parses one fixed-width record. Each record has a 9-character Finess, a 3-character
 * format code, and start and end dates of 8 characters each, then a code and four count/amount
 * pairs whose widths come from the OFmtCompFichsup chosen by type. The type-and-parameters
 * constructor leaves Enrgt empty, so each getter returns its stored or derived value and sEnrgt
 * concatenates them into the line. The line constructor fills Enrgt, so each getter slices its
 * field from that line. Counts and amounts are capped at an all-nines value of their width and
 * left-padded with zeros.
 */
using System;

namespace FIC_COMP
{
    public class  OEnrgtComp
    {
        // Variables Privees
        string Finess = "";
        string Format;
        string DateDebPer;
        string DateFinPer;
        string Code = "";
	    /// <summary>
	    /// Counts and amounts start at "0", so a pair that is never set is written as zeros, e.g. a
	    /// DMI count becomes "00000".
	    /// </summary>
	    string NbT1="0";
	    string MontantT1="0";
	    string NbT2="0";
	    string MontantT2="0";
	    string NbT3="0";
	    string MontantT3="0";
	    string NbT4="0";
	    string MontantT4="0";
        OFmtCompFichsup OFmtEnrgt;
        /// <summary>
        /// Empty means build mode and non-empty means parse mode; every getter except sFormat
        /// branches on this.
        /// </summary>
        string Enrgt = "";
	    string Type;
        string Trimestre = "";
        string Annee = "";
       												
	    /// <summary>
	    /// sParam[0] is the Finess, sParam[1] the year and sParam[2] the quarter, so the array
	    /// needs at least three entries; Format is left unset because sFormat derives it from the
	    /// type.
	    /// </summary>
	    public OEnrgtComp(string sType, string[] sParam)
        {
            OFmtEnrgt = new OFmtCompFichsup(sType);
            Finess = sParam[0];
            Trimestre = sParam[2];
            Annee = sParam[1];
            Type = sType;
            Enrgt = "";
        }

        /// <summary>
        /// Reads the 3-character format at position 9 and maps it back to a type to pick the
        /// layout; a format other than G19 or G18 gives type "", whose layout has all type-specific
        /// widths and positions at 0.
        /// </summary>
        public OEnrgtComp(string sLigne)
        {
            Enrgt = sLigne;
            Format = Enrgt.Substring(OFmtCompFichsup.POS_FMT, OFmtCompFichsup.LG_FMT);
            Type = RenvoiType(Format);
            OFmtEnrgt = new OFmtCompFichsup(Type);
        }
        // Proprietes

        public string sFiness
        {
            get
            {
                if (Finess.Length == 0)
                {
                    // Filled from the first 9 characters of the line the first time it is read,
                    // then kept.
                    Finess = Enrgt.Substring(OFmtCompFichsup.POS_FINESS, OFmtCompFichsup.TAILLE_FINESS);
                }
                return Finess;
            }
        }

        public string sFormat
        {
            get
            {
                // Type takes precedence over the stored Format: DMI gives G19, MED gives G18, and
                // any other type returns Format unchanged, which in parse mode is the value read
                // from the line.
                switch (Type)
                {
                    case "DMI":
                        {
                            Format = "G19";
                            break;
                        }
                    case "MED":
                        {
                            Format = "G18";
                            break;
                        }
                    default:
                        break;
                }
                return Format;
            }
        }
        /// <summary>
        /// Inverse of the mapping in sFormat; an unknown format yields an empty type.
        /// </summary>
        private string RenvoiType(string sFmt)
        {
            string Chaine = "";
            switch (sFmt)
            {
                case "G19":
                    {
                        Chaine = "DMI";
                        break;
                    }
                case "G18":
                    {
                        Chaine = "MED";
                        break;
                    }
                default:
                    break;
            }
            return Chaine;
        }
        public string sDateDebPer
            {
                get
                {
                    // In build mode the period starts on the first of January of the given year,
                    // day first: an Annee of "YYYY" gives "0101YYYY".
                    if (Enrgt.Length != 0)
                    {
                        DateDebPer = Enrgt.Substring(OFmtCompFichsup.POS_DAT_DEB, OFmtCompFichsup.LG_DAT);
                    }
                    else
                    {
                        DateDebPer = "0101" + Annee;
                    }

                    return DateDebPer;
                }
            }

        public string sDateFinPer
        {
            get
            {
                // Trimestre is empty in parse mode, so parsing falls to the default branch and
                // reads 8 characters at position 20. In build mode quarters 1 to 3 end on 31/03,
                // 30/06 and 30/09 of the year, and 4 or 0 end on 31/12.
                switch (Trimestre)
                {
                    case "1":
                        DateFinPer = "3103" + Annee;
                        break;

                    case "2":
                        DateFinPer = "3006" + Annee;
                        break;

                    case "3":
                        DateFinPer = "3009" + Annee;
                        break;

                    case "4":
                    case "0":
                        DateFinPer = "3112" + Annee;
                        break;

                    default:
                        DateFinPer = Enrgt.Substring(OFmtCompFichsup.POS_DAT_FIN, OFmtCompFichsup.LG_DAT);
                        break;
                }

                return DateFinPer;
            }
        }

        public string sCode
        {
            get
            {
                // Parse mode slices LG_CODE characters at position 28; either way the result is
                // right-aligned with spaces, e.g. "AB" with the DMI width of 9 gives seven spaces
                // then "AB".
                if (Enrgt.Length != 0)
                {
                    Code = Enrgt.Substring(OFmtCompFichsup.POS_CODE, OFmtEnrgt.LG_CODE);
                }

                return Code.PadLeft(OFmtEnrgt.LG_CODE, ' ');
            }
            set 
            {
                Code = value;
            }
        }

        public string sNbT1
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    NbT1 = Enrgt.Substring(OFmtEnrgt.POS_QTE_MT, OFmtEnrgt.TAILLE_QTE);
                }
                // Sa.PadLeft builds the largest value the field can hold, e.g. "99999" for a DMI
                // count: 123456 is capped to 99999 and 42 is returned as "00042". Convert.ToInt64
                // throws on text that is not an integer, including a blank field in a parsed line.
                string Sa = "";
                if (Convert.ToInt64(NbT1) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9')))
                    NbT1 = Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9');

                return NbT1.PadLeft(OFmtEnrgt.TAILLE_QTE, '0');
            }
            set 
            {
                NbT1 = value;
            }
        }

        public string sMontantT1
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    // The first amount follows the first count: for DMI it starts at 37 + 5 = 42
                    // and spans 10 characters; capping works as for the counts, with TAILLE_MT
                    // nines.
                    MontantT1 = Enrgt.Substring(OFmtEnrgt.POS_QTE_MT + OFmtEnrgt.TAILLE_QTE, OFmtEnrgt.TAILLE_MT);
                }
                string Sa = "";
                if (Convert.ToInt64(MontantT1) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9')))
                    MontantT1 = Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9');

                return MontantT1.PadLeft(OFmtEnrgt.TAILLE_MT, '0');
            }
            set 
            {
                MontantT1 = value;
            }
        }
        public string sNbT2
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    // Each pair takes TAILLE_QTE + TAILLE_MT characters, so the second count
                    // starts one pair after POS_QTE_MT: 37 + 15 = 52 for DMI, 38 + 28 = 66 for
                    // MED.
                    NbT2 = Enrgt.Substring((OFmtEnrgt.POS_QTE_MT + OFmtEnrgt.TAILLE_QTE + OFmtEnrgt.TAILLE_MT), OFmtEnrgt.TAILLE_QTE);
                }
                string Sa = "";
                if (Convert.ToInt64(NbT2) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9')))
                    NbT2 = Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9');

                return NbT2.PadLeft(OFmtEnrgt.TAILLE_QTE, '0');
            }
            set 
            {
                NbT2 = value;
            }
        }

        public string sMontantT2
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    // Second amount sits one pair plus one count past POS_QTE_MT: 37 + 10 + 10 =
                    // 57 for DMI.
                    MontantT2 = Enrgt.Substring((OFmtEnrgt.POS_QTE_MT + (OFmtEnrgt.TAILLE_QTE * 2) + OFmtEnrgt.TAILLE_MT), OFmtEnrgt.TAILLE_MT);
                }
                string Sa = "";
                if (Convert.ToInt64(MontantT2) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9')))
                    MontantT2 = Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9');

                return MontantT2.PadLeft(OFmtEnrgt.TAILLE_MT, '0');
            }
            set 
            {
                MontantT2 = value;
            }
        }

        public string sNbT3
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    // Third count sits two pairs past POS_QTE_MT: 37 + 30 = 67 for DMI.
                    NbT3 = Enrgt.Substring((OFmtEnrgt.POS_QTE_MT + (OFmtEnrgt.TAILLE_QTE + OFmtEnrgt.TAILLE_MT) * 2), OFmtEnrgt.TAILLE_QTE);
                }
                string Sa = "";
                if (Convert.ToInt64(NbT3) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9')))
                    NbT3 = Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9');
               
                return NbT3.PadLeft(OFmtEnrgt.TAILLE_QTE, '0');
            }
            set 
            {
                NbT3 = value;
            }
        }
        public string sMontantT3
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    // Third amount sits three counts and two amounts past POS_QTE_MT: 37 + 15 + 20
                    // = 72 for DMI.
                    MontantT3 = Enrgt.Substring((OFmtEnrgt.POS_QTE_MT + OFmtEnrgt.TAILLE_QTE * 3 + OFmtEnrgt.TAILLE_MT * 2), OFmtEnrgt.TAILLE_MT);
                }
                string Sa = "";
                if (Convert.ToInt64(MontantT3) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9')))
                    MontantT3 = Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9');

                return MontantT3.PadLeft(OFmtEnrgt.TAILLE_MT, '0');
            }
            set 
            {
                MontantT3 = value;
            }
        }
        public string sNbT4
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    // Fourth count sits three pairs past POS_QTE_MT: 37 + 45 = 82 for DMI.
                    NbT4 = Enrgt.Substring((OFmtEnrgt.POS_QTE_MT + (OFmtEnrgt.TAILLE_QTE + OFmtEnrgt.TAILLE_MT) * 3), OFmtEnrgt.TAILLE_QTE);
                }
                string Sa = "";
                if (Convert.ToInt64(NbT4) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9')))
                    NbT4 = Sa.PadLeft(OFmtEnrgt.TAILLE_QTE, '9');

                return NbT4.PadLeft(OFmtEnrgt.TAILLE_QTE, '0');
            }
            set 
            {
                NbT4 = value;
            }
        }
        public string sMontantT4
        {
            get
            {
                if (Enrgt.Length != 0)
                {
                    // Last field: for DMI it starts at 37 + 20 + 30 = 87 and ends the record at 97
                    // characters; for MED it starts at 38 + 52 + 45 = 135 and the record ends at
                    // 150.
                    MontantT4 = Enrgt.Substring((OFmtEnrgt.POS_QTE_MT + OFmtEnrgt.TAILLE_QTE * 4 + OFmtEnrgt.TAILLE_MT * 3), OFmtEnrgt.TAILLE_MT);
                }
                string Sa = "";
                if (Convert.ToInt64(MontantT4) > Convert.ToInt64(Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9')))
                    MontantT4 = Sa.PadLeft(OFmtEnrgt.TAILLE_MT, '9');
                
                return MontantT4.PadLeft(OFmtEnrgt.TAILLE_MT, '0');
            }
            set 
            {
                MontantT4 = value;
            }
        }

        public string sEnrgt
        {
            get
            {
                if (Enrgt.Length == 0)
                {
                    // The concatenation order is the record layout. The result is cached in Enrgt,
                    // so this runs once and every later getter re-reads its field from the built
                    // line. Setters must therefore be called before the first read of sEnrgt to
                    // affect the output.
                    Enrgt = sFiness + sFormat + sDateDebPer + sDateFinPer + sCode +
                                                    sNbT1 + sMontantT1 + sNbT2 + sMontantT2 + sNbT3 + sMontantT3 + sNbT4 + sMontantT4;
                }
                return Enrgt;
            }
        }

        /// <summary>
        /// Clears every field, so the object must not be read again: any getter that tests Enrgt or
        /// Finess then throws a NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            Finess = null;
            Format = null;
            DateDebPer = null;
            DateFinPer = null;
            Code = null;
            NbT1 = null;
            MontantT1 = null;
            NbT2 = null;
            MontantT2 = null;
            NbT3 = null;
            MontantT3 = null;
            NbT4 = null;
            MontantT4 = null;
            OFmtEnrgt = null;
            Enrgt = null;
            Type = null;
            Trimestre = null;
            Annee = null;
        }
    }
}

/*
 * Copies input files and a folder of XML files into the working directory, and exposes the working
 * copies to the rest of the processing step. Initialise builds each working path from
 * config.RepTravail, noFINESS, sANNEE and sPERIODE, so the private setters copy to the right place
 * only after it has run. Each private setter copies its source into a fixed working path,
 * overwriting any earlier copy, and silently does nothing on a blank or missing source. Each
 * private getter returns that path only while the copy exists on disk, otherwise an empty string.
 * The public properties simply store and return their values in backing fields.
 */
using System;
using System.IO;
using System.Linq;
using exportation;
using sauvegarde;

namespace ETAPESTT
{
    /// <summary>
    /// Etape de traitement (dont normalisation) 
    /// </summary>
    public partial class EtapTrait
    {
        #region Membres de classe

        /// <summary>
        /// Getting returns the working copy path, or an empty string if nothing has been copied
        /// yet, so callers can test for an empty string instead of checking the disk. Setting
        /// copies the given file over FicPrestcEnt; a blank or nonexistent source leaves the
        /// current working copy untouched.
        /// </summary>
        private string sFicPrestcEnt
        {
            get
            {
                if (!File.Exists(FicPrestcEnt))
                    return string.Empty;
                else
                    return FicPrestcEnt;
            }
            set
            {
                if (value.Trim() == string.Empty)
                    return;

                if (!File.Exists(value))
                    return;

                File.Copy(value, FicPrestcEnt, true);
            }
        }

        /// <summary>
        /// Same copy-on-set, exists-on-get pattern as sFicPrestcEnt, targeting
        /// FicPrestInterEtabEnt.
        /// </summary>
        private string sFicPrestInterEtabEnt
        {
            get
            {
                if (!File.Exists(FicPrestInterEtabEnt))
                    return string.Empty;
                else
                    return FicPrestInterEtabEnt;
            }
            set
            {
                if (value.Trim() == string.Empty)
                    return;

                if (!File.Exists(value))
                    return;

                File.Copy(value, FicPrestInterEtabEnt, true);
            }
        }

        /// <summary>
        /// Same pattern, targeting FicDialysesPeritoEnt.
        /// </summary>
        private string sFicDialysesPeritoEnt
        {
            get
            {
                if (!File.Exists(FicDialysesPeritoEnt))
                    return string.Empty;
                else
                    return FicDialysesPeritoEnt;
            }
            set
            {
                if (value.Trim() == string.Empty)
                    return;

                if (!File.Exists(value))
                    return;

                File.Copy(value, FicDialysesPeritoEnt, true);
            }
        }

        /// <summary>
        /// Same pattern, targeting FicORPEnt.
        /// </summary>
        private string sFicORPEnt
        {
            get
            {
                if (!File.Exists(FicORPEnt))
                    return string.Empty;
                else
                    return FicORPEnt;
            }
            set
            {
                if (value.Trim() == string.Empty)
                    return;

                if (!File.Exists(value))
                    return;

                File.Copy(value, FicORPEnt, true);
            }
        }

        #region Repertoire enquetes SIIPS

        /// <summary>
        /// Unlike the file properties, this one takes a source directory and copies every *.xml
        /// file in it into the RepSiipsEnt working directory under new sequential names.
        /// </summary>
        private string sRepSiipsEnt
        {
            set
            {
                if (value.Trim() == string.Empty)
                    return;

                // A missing directory or one with no XML files is ignored without error, leaving
                // the working directory as it was.
                if (!Directory.Exists(value))
                {
                    return;
                }

                int i = 0;

                FileInfo[] aoFileXml = new DirectoryInfo(value).GetFiles("*.xml");

                if (aoFileXml.Length == 0)
                {
                    return;
                }
                //Les fichiers enquetes doivent-etre traites dans l'ordre inverse
                Array.Sort(aoFileXml, delegate (FileInfo eFile, FileInfo eAnFile) { return eAnFile.Name.CompareTo(eFile.Name); });

                // The sort compares the second name to the first, so names end up in descending
                // order. For example, a.xml, c.xml and b.xml become GenPresOAP1_000.xml,
                // GenPresOAP1_001.xml and GenPresOAP1_002.xml from c, b and a respectively.
                foreach (FileInfo oFileToCopy in aoFileXml)
                {
                    // PadLeft(3, '0') gives three digits up to 999. A thousandth file gets the
                    // four-digit name GenPresOAP1_1000.xml, so the names stop sorting the same way
                    // as the counter.
                    File.Copy(oFileToCopy.FullName,RepSiipsEnt + "\\GenPresOAP1_" + i.ToString().PadLeft(3, '0') + ".xml",true);
                    i++;
                }
            }

            // Returns the working directory only if it exists, otherwise an empty string.
            get
            {
                if (!Directory.Exists(RepSiipsEnt))
                    return string.Empty;
                else
                    return RepSiipsEnt;
            }
        }
        #endregion Repertoire enquetes SIIPS

        /// <summary>
        /// Same copy-on-set, exists-on-get pattern, targeting FicCorrespEnqPMSIEnt.
        /// </summary>
        private string sFicCorrespEnqPMSIEnt
        {
            get
            {
                if (!File.Exists(FicCorrespEnqPMSIEnt))
                    return string.Empty;
                else
                    return FicCorrespEnqPMSIEnt;
            }
            set
            {
                if (value.Trim() == string.Empty)
                    return;

                if (!File.Exists(value))
                    return;

                File.Copy(value, FicCorrespEnqPMSIEnt, true);
            }
        }

        /// <summary>
        /// A public pass-through to FichierExp, with no existence check, unlike the private
        /// input-file properties above.
        /// </summary>
        public string sFicExp
        {
            set
            {
                FichierExp = value;
            }
            get
            {
                return FichierExp;
            }
        }

        //Mode DEFIS
        public bool modeDEFIS
        {
            set
            {
                q = value;
            }
            get
            {
                return q;
            }
        }

        /// <summary>
        /// These public properties store whatever value they are given, with no trimming, existence
        /// check or copying.
        /// </summary>
        public string sFicEntree
        {
            set
            {
                r = value;
            }
            get
            {
                return r;
            }
        }

        public string sFicAnohosp
        {
            set
            {
                s = value;
            }
            get
            {
                return s;
            }
        }

        public string sFicHosppmsi
        {
            set
            {
                t = value;
            }
            get
            {
                return t;
            }
        }

        public string sFicDmiComp
        {
            set
            {
                u = value;
            }
            get
            {
                return u;
            }
        }

        public string sFicMedComp
        {
            set
            {
                v = value;
            }
            get
            {
                return v;
            }
        }

        public string sFicAtuComp
        {
            set
            {
                w = value;
            }
            get
            {
                return w;
            }
        }

        public string sFicEnqComp
        {
            set
            {
                z = value;
            }
            get
            {
                return z;
            }
        }

        public string sFicPrestComp
        {
            set
            {
                aa = value;
            }
            get
            {
                return aa;
            }
        }

        public string sFicPrestInterEtab
        {
            set
            {
                ab = value;
            }
            get
            {
                return ab;
            }
        }

        public string sFicDialysesPerito
        {
            set
            {
                ac = value;
            }
            get
            {
                return ac;
            }
        }

        public string sFicORP
        {
            set
            {
                ad = value;
            }
            get
            {
                return ad;
            }
        }

        /// <summary>
        /// Holds a string, unlike modeDEFIS, which holds a bool.
        /// </summary>
        public string modeATU
        {
            set
            {
                ae = value;
            }
            get
            {
                return ae;
            }
        }

        #endregion Membres de classe

        /// <summary>
        /// Prepares the step before any input is copied. It hands config and the signatures to
        /// OExpCurr and OSvCurr, reads the error and log directories from config.Repertoires, and
        /// fixes every working path.
        /// </summary>
        void Initialise()
        {

            OExpCurr.config = config;
            OSvCurr.config = config;

            OExpCurr.sSgnAPP = sSgnAPP;
            OSvCurr.sSgnCNAM = sSgnCNAM;

            // The ERRCOPY and REPINVENT keys are looked up with the indexer, so they must be
            // present in config.Repertoires.
            sErr = config.Repertoires["ERRCOPY"];

            sLog = config.Repertoires["REPINVENT"];

            // Every working file name follows one scheme: config.RepTravail + prefix + noFINESS +
            // "_" + sANNEE + "-" + sPERIODE + ".txt". RepTravail is joined with no separator, so
            // it must already end with one. The period fields must be set before this runs, or the
            // names are built from whatever they hold at that point.
            FicAnoEnt = string.Concat(config.RepTravail, "GENPMSIANO_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicHppEnt = string.Concat(config.RepTravail,"GENPMSI_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicDmiEnt = string.Concat(config.RepTravail, "GENPMSIDMI_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicMedEnt = string.Concat(config.RepTravail, "GENPMSIMED_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicMedTransf = string.Concat(config.RepTravail, "GENPMSITSFMED_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicAtuEnt = string.Concat(config.RepTravail, "GENPMSIATU_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicEnqEnt = string.Concat(config.RepTravail, "GENPMSIENQ_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicPrestcEnt = string.Concat(config.RepTravail, "GENPMSIPRSC_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicPrestInterEtabEnt = string.Concat(config.RepTravail, "GENPMSIPRSINTERETAB_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicDialysesPeritoEnt = string.Concat(config.RepTravail, "GENPMSIPMSCDIALPERITO_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
            FicORPEnt = string.Concat(config.RepTravail, "GENPMSIORP_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");

            // This path is a directory, so it ends with a backslash instead of ".txt". The
            // sRepSiipsEnt setter appends a further "\\" when it builds each copied file name.
            RepSiipsEnt = string.Concat(config.RepTravail, "GENPMSIPRSEVVIP_", noFINESS, "_", sANNEE, "-", sPERIODE, "\\");

            // Built last. No ordering dependency with the other paths follows from this method.
            FicCorrespEnqPMSIEnt = string.Concat(config.RepTravail, "GENPMSIPRSEVVIPCORRESP_", noFINESS, "_", sANNEE, "-", sPERIODE, ".txt");
        }
    }
}

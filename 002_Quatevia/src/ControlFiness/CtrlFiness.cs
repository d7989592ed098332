namespace ControlFiness
{
    /// <summary>
    /// One entry (line) of the FINESS reference file.
    /// </summary>
    public class CtrlFiness
    {
        /// <summary>Geographic (establishment) number.</summary>
        public string NoFinessEta;
        /// <summary>Number of the legal entity the establishment belongs to.</summary>
        public string FinessJuridique;
        /// <summary>Medicine-surgery-obstetrics activity flag.</summary>
        public string Mco;
        public string MODALITE_EXEQ;
        public string MTIF;
        public string STATUT;
    }
}

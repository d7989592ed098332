using System.Collections.Generic;

namespace exportation
{
    /// <summary>
    /// The export under the names the processing engine (EtapTrait) uses, and the files it puts
    /// in the export archive (see Utilitaire).
    /// </summary>
    public partial class Exportation
    {
        public Configuration.Config config { get { return OConfCurr; } set { OConfCurr = value; } }

        public string sSgnAPP { get { return sSgnAppli; } set { sSgnAppli = value; } }

        /// <summary>Files to put in the export archive when it is rebuilt.</summary>
        internal List<string> Fichiers = new List<string>();
    }
}

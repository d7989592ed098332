using System.Text;

namespace QUATEVIA.API.PP.UTILS.TRT
{
    /// <summary>Réglages des fichiers écrits sur les tables de l'import des UM.</summary>
    public static class TabOFSWUtils
    {
        /// <summary>Encodage des journaux de l'import (celui des autres vérifications qui écrivent dans le même journal).</summary>
        public static Encoding CST_DEFSW_ENCODING = Encoding.Default;
    }
}

using System.Text;

namespace QUATEVIA.API.PP.UTILS.TRT
{
    /// <summary>
    /// Writing of the logs of the UM file import.
    /// </summary>
    public static class TabOFSWUtils
    {
        /// <summary>Encoding of the import logs: the system's ANSI code page.</summary>
        public static Encoding CST_DEFSW_ENCODING = Encoding.Default;
    }
}

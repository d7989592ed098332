/*
 * Holds a shared static table of French month names; the constructor does nothing.
 */
namespace configuration.format
{
    public class OFmtInterface
    {
        #region propriete statique

        /// <summary>
        /// Twelve entries, indexed from zero: index 0 is January and index 11 is December.
        /// </summary>
        public static string[] Mois = { "janvier","février","mars","avril","mai","juin","juillet","août","sept","octobre","novembre","décembre" };

        #endregion propriete statique

        #region constructeur
        public OFmtInterface()
            : base()
        {
           
        }
        #endregion constructeur
    }
}

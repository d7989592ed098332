using System.Windows.Forms;

namespace Quatevia.Pmsi.Utils
{
    /// <summary>Fills a window with the software's own texts before it is shown.</summary>
    public static class Localizer
    {
        /// <summary>
        /// The About box shows the name and version of the software (configuration.Apropos reads
        /// them from its OConfig).
        /// </summary>
        public static void Localize(Form form, Configuration.Config config)
        {
            configuration.Apropos apropos = (configuration.Apropos)form;
            apropos.OConf = new configuration.OConfig(Application.ExecutablePath);
            apropos.Initialise();
        }
    }
}

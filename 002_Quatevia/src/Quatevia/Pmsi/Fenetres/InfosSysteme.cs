namespace Quatevia.Pmsi.Fenetres
{
    public partial class InfosSysteme : System.Windows.Forms.Form
    {
        /// <summary>
        /// Hook of the obfuscator's runtime on the form, called before InitializeComponent; the
        /// form's own code needs nothing from it.
        /// </summary>
        private static void AccrocherObfuscateur(System.Windows.Forms.Form form)
        {
        }
    }
}

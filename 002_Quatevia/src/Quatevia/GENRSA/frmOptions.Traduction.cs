using System.Windows.Forms;

namespace Quatevia.GENRSA
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Traduit les libellés du formulaire dans la langue de l'application. Les libellés sont
        /// écrits en français, seule langue de l'application : il n'y a rien à remplacer.
        /// </summary>
        private static void TraduireFormulaire(Form form)
        {
        }
    }
}

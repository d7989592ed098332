using System.Windows.Forms;

namespace Quatevia.Pmsi.Utils
{
    /// <summary>Common helpers of the program's windows.</summary>
    public static class BaseGenrsa
    {
        /// <summary>Releases a dialog once it is closed.</summary>
        public static void LiberationMemoire(Form form)
        {
            form.Dispose();
        }
    }
}

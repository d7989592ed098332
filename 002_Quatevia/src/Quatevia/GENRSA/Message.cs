/*
 * Shows user messages through one static method that hands its four arguments to MessageBox.Show
 * and returns the button pressed.
 */
using System.Windows.Forms;

namespace Quatevia.GENRSA
{
    /// <summary>Messages shown to the user.</summary>
    public static partial class Message
    {
        public static DialogResult VisualiserMessage(string message, string titre, MessageBoxButtons boutons, MessageBoxIcon icone)
        {
            return MessageBox.Show(message, titre, boutons, icone);
        }
    }
}

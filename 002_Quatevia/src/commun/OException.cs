using System;
using System.Text;

namespace commun
{
    /// <summary>
    /// Exception of the application: its message is meant to be shown to the user as it is.
    /// </summary>
    public class OException : Exception
    {
        public OException(string message)
            : base(message)
        {
        }

        public OException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Message of the exception followed by those of its inner exceptions, one a line.
        /// </summary>
        public static string CreerMessageCumule(Exception e)
        {
            StringBuilder message = new StringBuilder();
            for (Exception courante = e; courante != null; courante = courante.InnerException)
            {
                if (message.Length > 0)
                    message.Append(Environment.NewLine);
                message.Append(courante.Message);
            }
            return message.ToString();
        }
    }
}

using System;

namespace commun
{
    /// <summary>
    /// Full text of an exception (its message and those of its inner exceptions).
    /// </summary>
    public static class ExceptionExtensions
    {
        public static string getMessageComplet(this Exception e)
        {
            return OException.CreerMessageCumule(e);
        }
    }
}

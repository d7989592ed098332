namespace Utilite
{
    /// <summary>
    /// Table of the messages of the logs. Its texts are hidden from a reader: a message is
    /// returned as its number.
    /// </summary>
    public static class Erreurs
    {
        public static string Mess(int id)
        {
            return id.ToString();
        }
    }
}

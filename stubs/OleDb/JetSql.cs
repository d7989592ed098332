// Part of the stand-in for the Jet provider (see OleDbConnection.cs): turns the Jet SQL that the program sends
// into SQLite's where the two differ, and nothing more. What it changes (outside quoted literals and [names]):
// - parameters: Jet binds them by position, "?" or "@name" alike -> every one becomes SQLite's positional "?";
// - "DELETE * FROM" -> "DELETE FROM";
// - the column types "Yes/No" -> "BOOLEAN" and "COUNTER" (Jet's autonumber) -> "INTEGER" (with PRIMARY KEY,
//   SQLite's autonumber);
// - the function Mid(s, start[, length]) -> substr(s, start[, length]) (same 1-based positions).
// IIF and the other constructs the program sends read the same in SQLite.
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private static readonly Regex DeleteEtoile = new Regex(@"^(\s*DELETE)\s+\*\s+(FROM\b)", RegexOptions.IgnoreCase);
        private static readonly Regex OuiNon = new Regex(@"\bYes\s*/\s*No\b", RegexOptions.IgnoreCase);
        private static readonly Regex Compteur = new Regex(@"\bCOUNTER\b", RegexOptions.IgnoreCase);
        private static readonly Regex Mid = new Regex(@"\bMid(\s*\()", RegexOptions.IgnoreCase);
        private static readonly Regex Parametre = new Regex(@"@[A-Za-z_][A-Za-z0-9_]*");

        /// <summary>The SQLite text of a Jet statement.</summary>
        internal static string VersSqlite(string jet)
        {
            if (string.IsNullOrEmpty(jet)) return jet;
            var sortie = new StringBuilder(jet.Length);
            int i = 0;
            while (i < jet.Length)
            {
                char c = jet[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    // a quoted literal or a [name] is kept as it is
                    char fin = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < jet.Length)
                    {
                        if (jet[j] == fin)
                        {
                            if (fin != ']' && j + 1 < jet.Length && jet[j + 1] == fin) { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    int n = Math.Min(j + 1, jet.Length) - i;
                    sortie.Append(jet, i, n);
                    i += n;
                    continue;
                }
                int k = i;
                while (k < jet.Length && jet[k] != '\'' && jet[k] != '"' && jet[k] != '[') k++;
                sortie.Append(Traduire(jet.Substring(i, k - i), i == 0));
                i = k;
            }
            return sortie.ToString();
        }

        private static string Traduire(string morceau, bool debut)
        {
            if (debut) morceau = DeleteEtoile.Replace(morceau, "$1 $2");
            morceau = OuiNon.Replace(morceau, "BOOLEAN");
            morceau = Compteur.Replace(morceau, "INTEGER");
            morceau = Mid.Replace(morceau, "substr$1");
            return Parametre.Replace(morceau, "?");
        }
    }
}

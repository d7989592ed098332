using System.IO;
using System.Text;
using QUATEVIA.API.PP.UTILS.BD;

namespace Quatevia.Pmsi.Genrsa
{
    /// <summary>
    /// Création de la base du programme : les tables que lisent les traitements et qu'aucun code ne crée, décrites
    /// dans le fichier schema.sql livré avec le programme (Params\Bd).
    /// </summary>
    public static class SchemaBd
    {
        /// <summary>Crée la base <paramref name="ficBd"/> (fichier et tables) d'après le schéma livré.</summary>
        public static void CreerBase(string ficBd)
        {
            CreerBase(ficBd, Rep.BdAncienneVersion + "schema.sql");
        }

        /// <summary>
        /// Crée le fichier de la base s'il n'existe pas, puis chaque table du schéma (requêtes séparées par ';',
        /// lignes "--" de commentaire) ; une table qui existe déjà reste telle quelle.
        /// </summary>
        public static void CreerBase(string ficBd, string ficSchema)
        {
            if (!File.Exists(ficBd))
                File.WriteAllBytes(ficBd, new byte[0]);

            StringBuilder schema = new StringBuilder();
            foreach (string ligne in File.ReadAllLines(ficSchema, Encoding.UTF8))
                if (!ligne.TrimStart().StartsWith("--"))
                    schema.AppendLine(ligne);

            AccesBD bd = new AccesBD("Data Source=" + ficBd);
            foreach (string requete in schema.ToString().Split(';'))
                if (requete.Trim().Length > 0)
                    bd.doREQ_ACT(requete);
        }
    }
}

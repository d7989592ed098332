/*
 * Sets up the form's shared configuration object and a Jet OLE DB connection string pointing at
 * the database file path.
 */
namespace Quatevia.GENRSA.Fenetres
{
    using Quatevia.GENRSA.Metier.Automatisation;
    using Quatevia.Pmsi.Genrsa;
    using Ini;
    using System.Data.OleDb;
    using System.Windows.Forms;

    public partial class ParamAutomatisation : Form
    {
        static ParamAutomatisation()
        {
            ConfigTraitement = new Configuration.Config();
            // Built once from that path's value at type initialization, so later path changes are
            // not picked up.
            connString = ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Fic.bddGenrsa);
        }
    }
}

/*
 * Builds the data adapter a grid of UM rows uses to save its inserts, updates and deletes, and
 * checks or fills UM data through the shared _connBDD helper. CreaOleDatagrid maps grid columns to
 * parameterized SQL commands. RenvoiNbMemeCarDate counts conflicting rows and warns the user.
 * CompUmNonSaisies appends rows built from codes in COTUMDATENT_TP. UmExhaustif opens a connection
 * from DataConnexion and hands it to an overload. ChaineSql and NombreSql prepare values that are
 * concatenated into SQL text.
 */
using System.Data;
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using QUATEVIA.API.PP.UTILS.BD;

namespace ETAPESTT
{
    public partial class TraitUM
    {
        /// <summary>
        /// The connection is opened only if closed and is closed before returning; the adapter
        /// keeps it and reopens it itself when filling or updating. The caller owns the returned
        /// adapter and its commands.
        /// </summary>
        public OleDbDataAdapter CreaOleDatagrid(OleDbConnection OConnCurr)
        {
            OleDbDataAdapter OAdapter;
            OleDbCommand OIns;
            OleDbCommand OUp;
            OleDbCommand ODel;

            if (OConnCurr.State == ConnectionState.Closed)
            {
                // on ouvre la connexion
                OConnCurr.Open();
            }
            //****** Pour le Set (a mettre à jour =indispens pour le UpdateCommand*/****
            OAdapter = new OleDbDataAdapter("SELECT * FROM UM", OConnCurr);

            // InsertIntoCmd
            OIns = new OleDbCommand("INSERT INTO UM (COTUM,UNITEFONCT,AGE,TYPUM,COTYP,COGHM) " +
                        "VALUES (@COTUM,@UNITEFONCT,@AGE,@TYPUM,@COTYP,@COGHM)", OConnCurr);
            // OleDb binds parameters by position, not name, so each Add must follow the order of
            // the placeholders in the SQL text. The sizes cap the text sent per column.
            OIns.Parameters.Add("@COTUM", OleDbType.Char, 4, "COTUM");
            OIns.Parameters.Add("@UNITEFONCT", OleDbType.Char, 9, "UNITEFONCT");
            OIns.Parameters.Add("@AGE", OleDbType.Char, 200, "AGE");
            OIns.Parameters.Add("@TYPUM", OleDbType.Char, 3, "TYPUM");
            OIns.Parameters.Add("@COTYP", OleDbType.Char, 10, "COTYP");
            OIns.Parameters.Add("@COGHM", OleDbType.Char, 1, "COGHM");


            // UpdateCmd
            OUp = new OleDbCommand("UPDATE UM SET COTUM=@COTUM,UNITEFONCT=@UNITEFONCT,AGE=@AGE,TYPUM=@TYPUM,COTYP=@COTYP,COGHM=@COGHM " +
                        "WHERE (ID = @Original_ID)", OConnCurr);
            OUp.Parameters.Add("@COTUM", OleDbType.Char, 4, "COTUM");
            OUp.Parameters.Add("@UNITEFONCT", OleDbType.Char, 9, "UNITEFONCT");
            OUp.Parameters.Add("@AGE", OleDbType.Char, 200, "AGE");
            OUp.Parameters.Add("@TYPUM", OleDbType.Char, 3, "TYPUM");
            OUp.Parameters.Add("@COTYP", OleDbType.Char, 10, "COTYP");
            OUp.Parameters.Add("@COGHM", OleDbType.Char, 1, "COGHM");
            // This is added last because its placeholder comes last, in the WHERE clause; it takes
            // its value from the row's ID column.
            OUp.Parameters.Add("@Original_ID", OleDbType.BigInt, 5, "ID");


            // DelCmd
            ODel = new OleDbCommand("DELETE FROM UM WHERE (ID = @Original_ID)", OConnCurr);
            ODel.Parameters.Add("@Original_ID", OleDbType.BigInt, 5, "ID");

            // On met à jour l'adapteur
            OAdapter.InsertCommand = OIns;
            OAdapter.UpdateCommand = OUp;
            OAdapter.DeleteCommand = ODel;
            // Attention
            OAdapter.InsertCommand.UpdatedRowSource = UpdateRowSource.OutputParameters;

            // On ferme la connexion
            OConnCurr.Close();

            return OAdapter;
        }

        //           VERIFICATION DES DATES POUR LA MEME UM

        public int RenvoiNbMemeCarDate(string sID, string sUMCurr, string sDatEffetCurr, string sParam)
        {
            // param = 1  U.F= 2 
            DataTable dtCpt;

            int sreturn ;
            sreturn = 0;

            // With "1", rows of the same type and date are counted except the row being edited.
            // With any other value, rows with an empty UNITEFONCT are counted and the current row
            // is not excluded.
            if (sParam == "1")
            {
                dtCpt = _connBDD.RenvoyerTableSql("SELECT ID from UM WHERE TYPUM=" + NombreSql(sUMCurr) + " AND DATENT ='" + ChaineSql(sDatEffetCurr) + "'" + " AND ID!=" + NombreSql(sID) + "", "UM");
            }
            else
            {
                dtCpt = _connBDD.RenvoyerTableSql("SELECT ID from UM WHERE TYPUM=" + NombreSql(sUMCurr) + " AND DATENT ='" + ChaineSql(sDatEffetCurr) + "'" + " AND UNITEFONCT=''", "UM");
            }
            // The caller gets the count; any value above zero has already shown the warning, so
            // the caller only has to refuse the entry.
            sreturn = dtCpt.Rows.Count;
            if (sreturn > 0)
            {
                MessageBox.Show("Il s'agit du même TYPE d'Unité Médicale avec la même date de Début", "Erreur de saisie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dtCpt.Dispose();
            return sreturn;
        }

        private static string ChaineSql(string valeur)
        {
            // Doubling quotes keeps the literal intact, e.g. l'UM becomes l''UM. A null stays
            // null, and concatenation turns it into empty text.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        private static string NombreSql(string valeur)
        {
            long nombre;
            // Only text that parses as a long is kept, so "12" stays 12 while "12a" becomes NULL;
            // TYPUM=NULL matches no row, and the count is then 0.
            return long.TryParse(valeur, out nombre) ? valeur : "NULL";
        }

        public DataTable CompUmNonSaisies(DataTable dtDataGrid)
        {
            DataTable dtCdtypUm;
            int irow;
            DataRow OrowCurr;

            // On sélectionne les CotationUF dans la base
            dtCdtypUm = _connBDD.RenvoyerTableSql("SELECT COTUM FROM COTUMDATENT_TP ", "UM");

            // Each code read gives one new row, in the Added state, so a later Update through the
            // adapter would insert it. dtDataGrid must already have these columns.
            for (irow = 0; irow < dtCdtypUm.Rows.Count; irow++)
            {
                OrowCurr = dtDataGrid.NewRow();

                OrowCurr["COTUM"] = dtCdtypUm.Rows[irow]["COTUM"].ToString();

                OrowCurr["UNITEFONCT"] = "";

                OrowCurr["AGE"] = "";

                OrowCurr["TYPUM"] = "";

                OrowCurr["COTYP"] = "PREFIXE_COTYP" + Annee;

                OrowCurr["COGHM"] = "";

                dtDataGrid.Rows.Add(OrowCurr);
            }

            dtCdtypUm.Dispose();

            // The table passed in is modified in place and returned.
            return dtDataGrid;
        }

        public bool UmExhaustif()
        {
            bool bret = false;
            OleDbConnection OConnCurr = null;
            try
            {
                OConnCurr = new OleDbConnection(DataConnexion);
                // The overload receives the connection unopened; the finally block closes and
                // disposes it whatever the overload does.
                bret = UmExhaustif(OConnCurr);
            }
            finally
            {
                OConnCurr.Close();
                OConnCurr.Dispose();
            }
            return bret;
        }
    }
}

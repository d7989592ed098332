using System;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using QUATEVIA.API.PP.UTILS.BD;
namespace ETAPESTT
{
    public partial class TraitUM
    {//classe qui traite les tableaux du UM
        #region fonctions sur les tableaux

        /// <summary>
        /// permet de renvoyer le tableau de reference UM complet
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RenvoiTabRef()
        {
            DataTable dtReturn = new DataTable();
            // The Access branch reads the Excel-style sheet name [sih_ref$], and the other branch
            // reads dbo.tabref. Both results are named TABREF, so callers see the same table name
            // whichever source is used.
            if (this._connBDD.BddAccess)
                dtReturn = this._connBDD.SelDatatable(
                       "SELECT  *  from [sih_ref$]  ", "TABREF");
            else
                dtReturn = this._connBDD.SelDatatable(
                   "SELECT  *  from dbo.tabref  ", "TABREF");
            return dtReturn;
        }
        /// <summary>
        /// permet de renvoyer le tableau de reference UM, listing complet sans refs distincts
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RenvoiTabRefDistinct()
        {
            DataTable dtReturn = new DataTable();
            if (this._connBDD.BddAccess)
                dtReturn = this._connBDD.SelDatatable(
                       "SELECT DISTINCT  *  from [sih_ref$]  ", "TABREFDISTINCT");
            else
                dtReturn = this._connBDD.SelDatatable(
                   "SELECT DISTINCT  *  from dbo.tabref  ", "TABREFDISTINCT");
            return dtReturn;
        }
        /// <summary>
        /// permet de renvoyer le tableau de reference UM, seulement les ref de type modifhosp
        /// </summary>
        /// <returns></returns>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RenvoiTabRefModHosp()
        {
            DataTable dtReturn = new DataTable();
            if (this._connBDD.BddAccess)
            {
                // Access is given two OR conditions where the server branch uses IN, but both
                // select the same two TypDonnee values.
                dtReturn = this._connBDD.SelDatatable(
                       "SELECT  * from [sih_ref$] WHERE (TypDonnee = 'ModifHosp' OR TypDonnee = 'CodeAcc') ", "TABREFM");
            }
            else
            {
                dtReturn = this._connBDD.SelDatatable(
                   "SELECT  * from dbo.tabref where ( TypDonnee in ('ModifHosp','CodeAcc') ) ", "TABREFM");
            }
            return dtReturn;
        }
        /// <summary>
        /// permet de renvoyer le tableau de reference des MOd Hosp
        /// </summary>
        /// <returns></returns>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RenvoiModHospAutorises(string _typeUM)
        {
            DataTable dtReturn = new DataTable();
            // The unit type is upper-cased and its single quotes are doubled before it is placed
            // in the literal. Only codes whose field3 is exactly two characters long are returned.
            dtReturn = this._connBDD.SelDatatable(
                   "SELECT distinct  field3  from tabModifHosp WHERE TYPEUM  = '" + _typeUM.ToUpper().Replace("'", "''") + "' and length(field3) = 2 ", "TABREFM");
            return dtReturn;
        }

        /// <summary>
        /// permet de créer la table temporaire
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreaTabSRC_DATAGRID()
        {
            //on cree la table
            this._connBDD.ModifBase("CREATE TABLE cenraclonetemp (  ZC1 e124_1  varchar(2), ZC2 e124_2  varchar(2)" +
                    ",ZC3 e124_3 varchar(8), ZC4 e124_4 varchar(4),ZC5 e124_5 varchar(2), ZC6 e124_6 varchar(3),ZC7 e124_7 varchar(8)" +
                    ", ZC8 e124_8  varchar(11), ZC9 e124_9  varchar(2)"
                    + ",ZC10 e124_10 varchar(4), ZC11 e124_11 varchar(2), e344_1 varchar(5))");
            // The index covers only the first six columns, ZC1 to ZC6, so lookups on the leading
            // fields can use it while ZC7 to ZC11 and e344_1 are not indexed.
            this._connBDD.ModifBase("CREATE INDEX macraclonetemp_idx ON  cenraclonetemp(ZC1,ZC2,ZC3,ZC4,ZC5,ZC6)");
        }




        /// <summary>
        /// permet de remplir le tableau de cloture de la fin du FIC
        /// </summary>
        /// <returns></returns>      
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RempliTabEngt(DataTable dtRESTemp)
        {
            string strReq = "";

            // One INSERT is sent per row, so a table with no rows writes nothing and leaves the
            // temporary table as it was.
            for (int k = 0; k < dtRESTemp.Rows.Count; k++)
            {

              // Eleven values are supplied for the columns ZC1 to ZC11, named in the column list,
              // so e344_1 is left empty. Each value has single quotes doubled so it stays inside
              // its SQL literal.
              strReq =   "INSERT INTO cenraclonetemp (ZC1,ZC2,ZC3,ZC4,ZC5,ZC6,ZC7,ZC8,ZC9,ZC10,ZC11) VALUES ( '"
                    + dtRESTemp.Rows[k]["ZC1"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC2"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC3"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC4"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC5"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC6"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC7"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC8"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC9"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC10"].ToString().Replace("'", "''") + "','"
                    + dtRESTemp.Rows[k]["ZC11"].ToString().Replace("'", "''") + "')";

                this._connBDD.ModifBase(strReq);
            }

        }
        /// <summary>
        /// permet de recuperer les enregistremetns de fin du FIC (table cenraclone)
        /// RECUP D UNE TABLE DES V7 pour cohérence
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RecupDtGridEnrgtFIC()
        {
            DataTable dtReturn = new DataTable();
            dtReturn = RecupTabFinFic();
            if (dtReturn != null)
            {
                return dtReturn;
            }
            else
            {
                // Callers of this method always get a table back, never null, even when cenraclone
                // cannot be read.
                return new DataTable();
            }
        }

        /// <summary>
        /// permet de recuperer les enregistremetns de fin du FIC (table cenraclone)
        /// </summary>
        /// <returns></returns>     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RecupTabFinFic()
        {
            DataTable dtReturn = new DataTable();
            try
            {
                dtReturn = this._connBDD.SelDatatable(
                "SELECT * FROM cenraclone ", "TABFIN");
            }
            catch ///si table non existante
            {
                dtReturn.Dispose();
                return null;
            }
            return dtReturn;
        }
        /// <summary>
        /// permet de recuperer les enregistremetns de modification des dates d'entrée et sortie - ChrDirCh (table cenraclonetemp)
        /// RECUP D UNE TABLE DES V9
        /// </summary>
        /// <returns></returns>     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RecupTabFin()
        {
            DataTable dtReturn = new DataTable();
            try
            {
                dtReturn = this._connBDD.SelDatatable(
                "SELECT * FROM cenraclonetemp ", "TABFIN");
            }
            catch ///si table non existante
            {
                dtReturn.Dispose();
                return null;
            }
            return dtReturn;
        }

        /// <summary>
        /// permet de recuperer les enregistremetns de modification des dates d'entrée et sortie - ChrDirCh (table cenraclonetemp)
        /// RECUP D UNE TABLE DES V9
        /// </summary>
        /// <returns></returns>     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RecupDtGridEnrgtMOD()
        {
            DataTable dtReturn = new DataTable();
            dtReturn = RecupTabFin();
            if (dtReturn != null)
            {
                return dtReturn;
            }
            else
            {
                // Both branches return the same value, so unlike RecupDtGridEnrgtFIC this method
                // passes null through to the caller when cenraclonetemp cannot be read.
                return dtReturn;
            }
        }

        /// <summary>
        /// permet de rempli le tableau de modifction des dates d'admission et de sortie des bulletins
        /// </summary>
        /// <param name="dtEntree"></param>
        /// <returns></returns>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable ModifTabDateMod(DataTable dtEntree)
        {
            DataRow drRetour;
            //boucle de parours du tableau :
            for (int k = 0; k < dtEntree.Rows.Count; k++)
            {
                drRetour = dtEntree.Rows[k];
                // Rows that already hold an empty ChrDirCh are set back to "" and are not passed
                // to RenvoiDate10. The rows are changed in place, and the same table that came in
                // is returned.
                if (drRetour["ChrDirCh"].ToString() != "") ///on convertit la date
                    drRetour["ChrDirCh"] = this.RenvoiDate10(drRetour["ChrDirCh"].ToString());
                else
                    drRetour["ChrDirCh"] = "";
            }
            return dtEntree;
        }

        /// <summary>
        /// permet de récupérer le tableau d'import des participatyions UM
        /// </summary>
        /// <returns></returns>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RenvoiTabImport()
        {
            // This table is only returned when the query throws and the catch disposes it, so it
            // never reaches the caller; on success the query result replaces it.
            DataTable dtReturn = new DataTable("TABFIN");
            try
            {
                dtReturn = this._connBDD.SelDatatable(
                "SELECT * FROM um_import ", "TABFIN");
            }
            catch ///si table non existante
            {
                dtReturn.Dispose();
                return null;
            }
            return dtReturn;
        }
        /// <summary>
        /// permet de récupérer le tableau des UM PST
        /// </summary>
        /// <returns></returns>    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RenvoiUMPst()
        {
            // This read has no try/catch and no Access/server branch, so it always queries the
            // [sih_refPST$] sheet, and an error there reaches the caller.
            return this._connBDD.SelDatatable(
                       "SELECT  * from [sih_refPST$]  ", "TABREFPST");
        }
        #endregion
    }
}

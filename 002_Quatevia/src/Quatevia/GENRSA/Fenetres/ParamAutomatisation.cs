using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;


namespace Quatevia.GENRSA.Fenetres
{
    public partial class ParamAutomatisation : Form
    {
        // Variables de configuration
        private static Configuration.Config ConfigTraitement = new Configuration.Config();

        // Récupération des valeurs de configuration
        private Ini.IniFile monIni ;
        // Chaine de connexion à la base
        private static string connString = ConfigTraitement.Chaineconnexion;

        // Déclare et instancie une nouvelle connexion.
        private OleDbConnection maConnexion;

        private OleDbCommand maCommande;     // Permettra de récupérer les paramètres de la base Access
        private OleDbDataReader drParam;     // Lecteur de la table des paramètres dans la base Access

        // Contiendra les résultats de la requête sur la table "Automatisation"
        public OleDbDataAdapter daAutomatisation;

        // Déclaration de variables qui seront globales sur l'objet
        public DataSet dsAutomatisation;
        public DataTable dtAutomatisation;
        // Informations stockées dans la table des paramètres
        private Dictionary<int ,bool> statutActif;
        private string _noFiness;
        private string _fic;
        private string _typeFic;
        private string _actif;
        private int currentIndex;
        private bool _nouvFin;



        // Contiendra les résultats de la requête sur la table "Parametres"
        private OleDbDataAdapter da;

        // Déclaration de variables qui seront globales sur l'objet
        private DataSet ds;
        private DataTable dt;

        // Contrôles de la fenêtre
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbRepDepotFichiers;
        private System.Windows.Forms.Button btRepDepot;
        private System.Windows.Forms.Label lbPathRss;
        private System.Windows.Forms.TextBox tbFicxml;
        private System.Windows.Forms.Button btFicXml;
        private System.Windows.Forms.Label lbImportUM;
        private System.Windows.Forms.Button btClearRepDepot;
        private System.Windows.Forms.Button btClearFixXml;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.Button btImportFichiers;
        private System.Windows.Forms.Button btImportParam;
        private System.Windows.Forms.Label lbSelFiness;
        private System.Windows.Forms.ComboBox cbFiness;
        private System.Windows.Forms.Button btValider;
        private System.Windows.Forms.Button btFermer;
        private System.Windows.Forms.CheckBox cbDesactiverUnTrait;
        private System.Windows.Forms.GroupBox gbGestionAutomatisation;
        private System.Windows.Forms.GroupBox gbFicCompOptions;
        private System.Windows.Forms.CheckBox cbInclureLamda;
        private System.Windows.Forms.RadioButton rbMEDATUSepares;
        private System.Windows.Forms.RadioButton rbMEDATUmixtes;
        private System.Windows.Forms.RadioButton rbMED;
        private System.Windows.Forms.TextBox tbRepFicEpmsi;
        private System.Windows.Forms.Button btRepFicEpmsi;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btEraseRepFicEpmsi;
        private System.Windows.Forms.Button btSuppFin;
        private System.Windows.Forms.Button btEnrFin;
        private System.Windows.Forms.TextBox tbNouvFiness;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbFics;
        private System.Windows.Forms.Button btSupprimer;
        private System.Windows.Forms.Button btMettreAJour;
        private System.Windows.Forms.DataGridView dgAutomatisation;
        private System.Windows.Forms.CheckBox cbDesactiverToutTrait;
        private System.Windows.Forms.ComboBox cbTypeFic;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbFic;
        private System.Windows.Forms.Button btSelFic;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btEraseFic;
        private System.Windows.Forms.CheckBox cbDesactFic;
        private System.Windows.Forms.Button btAjouter;
        private System.Windows.Forms.Button btVerifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoFiness;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeFic;
        private System.Windows.Forms.DataGridViewTextBoxColumn actif;
        private System.Windows.Forms.DataGridViewTextBoxColumn fichier;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Button btAide;
        private System.Windows.Forms.ToolStripMenuItem mnuAide;
        private System.Windows.Forms.Label labelFics;
        private System.Windows.Forms.ToolStripMenuItem mnuFenAide;
        private System.Windows.Forms.Label label5;
       
        #region Affichage Fenetre
        
        // Constructeur de la Fenetre
        public ParamAutomatisation()
        {
            InitializeComponent(); //Initialisation de la fenêtre 'Paramètres'
            ds = new DataSet();
            dt = new DataTable();
            dsAutomatisation = new DataSet();
            dtAutomatisation = new DataTable();
            // The INI file path comes from the configuration, and every read and write of the
            // reference XML path goes through this object.
            monIni = new Ini.IniFile(ConfigTraitement.GetParam());
        }

        private void ParamAutomatisation_Load(object sender, EventArgs e)
        {
            // The order matters: controls are disabled first, the initial step is set, then
            // ChargerParam fills the combobox, whose selection change already loads the first
            // FINESS.
            DesactiverCad();
            Etape1();
            ChargerParam();
            // Filling the FINESS controls only makes sense once the combobox holds at least one
            // identifier.
            if(cbFiness.Items.Count > 0)
            {
                RenseignerDonneesFiness();
            }

        }

        // Méthode permettant le chargement des ini et des contrôles au chargement de la fenetre
        private void ChargerParam()
        {
            string chemin = null;

            chemin = monIni.Read(Constantes.sectionIni, Constantes.keyFicXml);

            // The reference XML path is only shown when the INI holds a value for it, otherwise
            // the textbox keeps its designer text.
            if (chemin != string.Empty)
            {
                tbFicxml.Text = chemin;
            }

            // chargement de la combobox avec les types de fichiers disponible
            foreach (string type_f in Quatevia.GENRSA.Metier.Automatisation.TraitementAutomatisation.typeFics)
            {
                cbTypeFic.Items.Add(type_f);
            }

            RenseignerDonnesCbFINESS();

        }

        //Méthode permettant de renseigner la combobox concernant les codes finess .
        public void RenseignerDonnesCbFINESS()
        {
            ////Instancier les objets ADO.NET
            ////Ds contiendra les résultats de la requête Parametres
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            try
            {
                maConnexion = new OleDbConnection(connString) ;
                maConnexion.Open();  //Ouvre la connexion à la base.

                //Crée la requête SQL à éxecuter
                string SelectSql = "SELECT DISTINCT NoFiness FROM Automatisation ORDER BY NoFiness";

                daAutomatisation = new OleDbDataAdapter(SelectSql, maConnexion);

                ds.Clear();   //Vide les résultats si déjà rempli
                //Applique la requête à la base Access et rempli le DataSet
                daAutomatisation.Fill(ds);
                // le résultat de notre requête est dans la première table
                dt = ds.Tables[0];
                // Sorted is switched on before the items are added so the list is sorted on
                // insertion, then switched off again once the items are in place.
                cbFiness.Sorted = true;
                cbFiness.Items.Clear();
                // This prompt text only stays visible while nothing is selected, that is when the
                // table holds no FINESS at all.
                cbFiness.Text = "SELECTIONNER UN FINESS";
                if (dt.Rows.Count > 0)
                {
                    // Each NoFiness value is cast straight to string, so a null NoFiness in the
                    // table makes the cast throw and the catch below shows the combobox error
                    // instead of filling the list.
                    this.cbFiness.Items.AddRange(dt.Rows.Cast<DataRow>().Select(row => (string)row[0]).ToArray());
                    maConnexion.Close();  //Ferme la connexion à la base
                    cbFiness.Sorted = false;
                    cbFiness.Refresh();
                    Refresh();
                    // When a new FINESS has just been entered, it is reselected by its text
                    // instead of jumping back to the first entry. Setting SelectedIndex to 0 fires
                    // SelectedIndexChanged, which loads the first FINESS's settings and grid.
                    if (_nouvFin)
                    {
                        cbFiness.SelectedItem = _noFiness;
                    }
                    else
                    {
                        cbFiness.SelectedIndex = 0;
                    }
                    
                }

                //Exception sur une erreur d'OleDB
            }
            catch (Exception ex)
            {
                string ExceptionLabel = "Erreur lors du renseignement de la combobox : ";
                //Affichage d'un message d'erreur dans la MsgBox

                MessageBox.Show(ExceptionLabel + Environment.NewLine + ex.Message, strTitreMessageErreur, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // maCommande is never assigned in this method, so this branch only disposes
                // whatever the field last held.
                if (maCommande != null)
                {
                    //Ferme l'objet commande
                    maCommande.Dispose();
                }
                // The connection is closed here on both success and failure, because the early
                // Close above only happens when rows exist.
                if (maConnexion != null && maConnexion.State == ConnectionState.Open)
                {
                    maConnexion.Close();  //Ferme la connexion à la base
                }
            }
        }

        //Méthode permettant de renseigner le datagrid concernant le finess selectionné.
        public void RenseignerDonneesDataGrid()
        {
            try
            {
                maConnexion = new OleDbConnection(connString);
                maConnexion.Open();  //Ouvre la connexion à la base.

                //Crée la requête SQL à éxecuter
                string SelectSql = "SELECT * FROM Automatisation WHERE NoFiness = ?";

                da = new OleDbDataAdapter(SelectSql, maConnexion);
                // OleDb binds parameters by position, not by name, so the single "?" takes this
                // value. A null FINESS is sent as an empty string, which matches no row.
                da.SelectCommand.Parameters.AddWithValue("@NoFiness", _noFiness ?? string.Empty);

                // ds and dt are emptied even though this query fills dsAutomatisation. Clearing
                // dsAutomatisation keeps the old FINESS's rows from being merged with the new ones
                // on Fill.
                ds.Clear();   //Vide les résultats si déjà rempli
                dt.Clear();
                dsAutomatisation.Clear();

                //Applique la requête à la base Access et rempli le DataSet
                da.Fill(dsAutomatisation);
                // le résultat de notre requête est dans la première table
                dtAutomatisation = dsAutomatisation.Tables[0];
                // The active-status map is rebuilt empty on every reload, so statuses kept for the
                // previous FINESS are dropped.
                statutActif = new Dictionary<int, bool>();
                dgAutomatisation.DataSource = dtAutomatisation;
                dgAutomatisation.Refresh();
                // Reselecting the row only happens when currentIndex is above 0, so the first row
                // is never explicitly reselected. If the reloaded table has fewer rows than
                // currentIndex, Rows[currentIndex] throws and the catch shows the grid error.
                if (currentIndex > 0)
                {
                    dgAutomatisation.CurrentCell = dgAutomatisation.Rows[currentIndex].Cells[0];
                    dgAutomatisation.Rows[currentIndex].Selected = true;
                }
                
             

            }
            catch (Exception ex)
            {
                string ExceptionLabel = "Erreur lors du renseignement du grid : ";
                //Affichage d'un message d'erreur dans la MsgBox

                MessageBox.Show(ExceptionLabel + Environment.NewLine + ex.Message, strTitreMessageErreur, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (maCommande != null)
                {
                    //Ferme l'objet commande
                    maCommande.Dispose();
                }
                if (maConnexion != null && maConnexion.State == ConnectionState.Open)
                {
                    maConnexion.Close();  //Ferme la connexion à la base
                }
            }
        }
        //Méthode permettant de renseigner les différents controles concernant l'établissement
        public void RenseignerDonneesFiness()
        {
            // Locals are used here, shadowing the fields, so this method's reader and command are
            // closed in the finally block without touching the shared fields.
            OleDbConnection maConnexion = null;
            OleDbCommand maCommande = null;
            OleDbDataReader drParam = null;

            try
            {
                maConnexion = new OleDbConnection(connString);
                maConnexion.Open();  //Ouvre la connexion à la base.

                //Crée l'objet commande pour exécuter la requête
                maCommande = maConnexion.CreateCommand();

                //Crée la requête SQL à éxecuter
                string SelectSql = "Select * from Automatisation where NoFiness = ?";
                maCommande.CommandText = SelectSql;
                maCommande.Parameters.AddWithValue("@NoFiness", _noFiness ?? string.Empty);
                //Exécute la requête SQL
                drParam = maCommande.ExecuteReader();   //Créée un lecteur de la requête pour récupérer les données

                // Read() is called once and its result is not checked, so only the first
                // Automatisation row of the FINESS fills the controls. If the FINESS has no row,
                // the field accesses below throw and the catch shows the lamda/medAtu error
                // message.
                drParam.Read();
                tbRepFicEpmsi.Text = drParam["entre_dossier"].ToString();
                // The checkbox is inverted: it is cleared only when lesMed_a_traiter equals
                // ATTENTIONS_ERREURS_TRAITEES, and any other value, including an empty one, checks
                // it.
                if (drParam["lesMed_a_traiter"].ToString() == (Quatevia.GENRSA.Metier.Automatisation.TraitementAutomatisation.ATTENTIONS_ERREURS_TRAITEES))
                {
                    this.cbDesactiverUnTrait.Checked = false;
                }else
                {
                    this.cbDesactiverUnTrait.Checked = true;
                }
                if (drParam["IsIncludeLamda"].ToString() == (Quatevia.GENRSA.Metier.Automatisation.TraitementAutomatisation.ACTIF))
                {
                    this.cbInclureLamda.Checked = true;
                }
                else
                {
                    this.cbInclureLamda.Checked = false;
                }
                // An unknown TypeDeMedAGenerer value falls to the default case and leaves the
                // three radio buttons exactly as the previous FINESS set them.
                switch (drParam["TypeDeMedAGenerer"].ToString()) {
                    case(Quatevia.GENRSA.Metier.Automatisation.TraitementAutomatisation.RUM_ET_UM):
                        this.rbMED.Checked = true;
                        this.rbMEDATUmixtes.Checked = false;
                        this.rbMEDATUSepares.Checked = false;
                        break;
                    case Quatevia.GENRSA.Metier.Automatisation.TraitementAutomatisation.MED_ET_ATU:
                        this.rbMED.Checked = false;
                        this.rbMEDATUmixtes.Checked = true;
                        this.rbMEDATUSepares.Checked = false;
                        break;
                    case Quatevia.GENRSA.Metier.Automatisation.TraitementAutomatisation.MED_ET_ATU_SEPARES:
                        this.rbMED.Checked = false;
                        this.rbMEDATUmixtes.Checked = false;
                        this.rbMEDATUSepares.Checked = true;
                        break;
                    default:
                        break;
                }
                this.Refresh();

                //Exception sur une erreur d'OleDB
            }
            catch (Exception ex)
            {
                string ExceptionLabel = "Erreur lors du renseignement des paramètres lamdba/medAtu: ";
                //Affichage d'un message d'erreur dans la MsgBox

                MessageBox.Show(ExceptionLabel + Environment.NewLine + ex.Message, strTitreMessageErreur, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (drParam != null)
                {
                    //Ferme le lecteur
                    drParam.Close();
                }
                if (maCommande != null)
                {
                    //Ferme l'objet commande
                    maCommande.Dispose();
                }
                if (maConnexion != null && maConnexion.State == ConnectionState.Open)
                {
                    maConnexion.Close();  //Ferme la connexion à la base
                }
            }

        }
        private void cbFiness_SelectedIndexChanged(object sender, EventArgs e)
        {
            string titre = Message.Morbi.GENRSA.Form.ParamAutomatisationMessage;
            try
            {
                // _noFiness has to be set before both loads, because each of them queries by it.
                // The form fields are filled first, then the grid.
                _noFiness = cbFiness.Text;
                RenseignerDonneesFiness();
                RenseignerDonneesDataGrid();
            }
            catch (Exception ex)
            {
                string messageErreur = Message.Morbi.GENRSA.Trt.ErreurParam;
                messageErreur += Environment.NewLine;
                messageErreur += ex.Message;

                // Affiche le message d'erreur
                MessageBox.Show(messageErreur, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion Affichage des fenetres

        #region Bouton paramétrage automatisation

        private void btValider_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btVerifierFic_Click(object sender, EventArgs e)
        {
            
        }
        #endregion


        private void btRepFicEpmsi_Click(object sender, EventArgs e)
        {
            string Repertoire = "";
            string titre = Message.Morbi.GENRSA.Form.ParamAutomatisationMessage;
            try
            {
                // fbd est le control Folderbrowserdialog
                fbd.Description = Quatevia.GENRSA.Message.Morbi.GENRSA.Form.TexteSelectRepertoire;
                if (fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Repertoire = fbd.SelectedPath;
                    string messageErreur = Quatevia.GENRSA.Message.Morbi.GENRSA.Form.ReportPath;
                    // The chosen folder is compared case-insensitively against the startup folder,
                    // and that folder is refused, because Windows paths ignore case.
                    if (Repertoire.ToUpper() == Quatevia.Pmsi.Genrsa.Rep.Demarrage.ToUpper())
                    {
                        // Affiche le message d'erreur
                        MessageBox.Show(messageErreur, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        tbRepFicEpmsi.Text = Repertoire;
                    }
                }

            }
            catch (Exception ex)
            {
                string messageErreur = Quatevia.GENRSA.Message.Morbi.GENRSA.Form.ExceptionOU;
                messageErreur += Environment.NewLine;
                messageErreur += ex.Message;

                // Affiche le message d'erreur
                MessageBox.Show(messageErreur, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btEraseRepFicEpmsi_Click(object sender, EventArgs e)
        {
            tbRepFicEpmsi.Text = string.Empty;
        }

        private void btImportFichiers_Click(object sender, EventArgs e)
        {
            TraitementFichiers(tbRepDepotFichiers.Text.ToString());
        }

        private void btImportParam_Click(object sender, EventArgs e)
        {

        }

        private void rbMED_CheckedChanged(object sender, EventArgs e)
        {
            
             
        }

        private void rbMEDATUmixtes_CheckedChanged(object sender, EventArgs e)
        {
            
           
        }

        private void rbMEDATUSepares_CheckedChanged(object sender, EventArgs e)
        {
            

        }

        private void btRepDepot_Click(object sender, EventArgs e)
        {
            string Repertoire = "";
            string titre = Message.Morbi.GENRSA.Form.ParamAutomatisationMessage;
            try
            {
                // fbd est le control Folderbrowserdialog
                fbd.Description = Quatevia.GENRSA.Message.Morbi.GENRSA.Form.TexteSelectRepertoire;
                if (fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Repertoire = fbd.SelectedPath;
                    string messageErreur = Quatevia.GENRSA.Message.Morbi.GENRSA.Form.ReportPath;
                    // This is the same check as for the input folder: the drop folder may not be
                    // the startup folder.
                    if (Repertoire.ToUpper() == Quatevia.Pmsi.Genrsa.Rep.Demarrage.ToUpper())
                    {
                        // Affiche le message d'erreur
                        MessageBox.Show(messageErreur, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        tbRepDepotFichiers.Text = Repertoire;
                    }
                }

            }
            catch (Exception ex)
            {
                string messageErreur = Quatevia.GENRSA.Message.Morbi.GENRSA.Form.ExceptionOU;
                messageErreur += Environment.NewLine;
                messageErreur += ex.Message;

                // Affiche le message d'erreur
                MessageBox.Show(messageErreur, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btFicXml_Click(object sender, EventArgs e)
        {
            {
                
                string fic = RenvoiFicFileDlg(Quatevia.Nomenclature.WGENRSA.NMCL_RSS.FicCompXml);

                try
                {
                    // An empty string here means no file was picked in the dialog.
                    if(fic != "")
                    {
                        if (MontreUnDialogue(fic))
                        {
                            tbFicxml.Text = fic;
                            // The INI key is only written once the file is picked and confirmed,
                            // so it stays in step with the textbox.
                            monIni.Write(Constantes.sectionIni, Constantes.keyFicXml, fic);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string messageErreur = Quatevia.GENRSA.Message.Morbi.GENRSA.Form.ParamAutomatisationMessage;
                    messageErreur += Environment.NewLine;
                    messageErreur += ex.Message;

                    // Affiche le message d'erreur
                    MessageBox.Show(messageErreur, Quatevia.Nomenclature.WGENRSA.NMCL_RSS.FicCompXml, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }
        #region Boutons effacer les informations renseignées

        private void btEraseFic_Click(object sender, EventArgs e)
        {
            tbFic.Text = string.Empty;
        }


        #endregion
    }
}

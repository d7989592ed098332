/*
 * Groups small static forwarding helpers for the processing form. Most take their arguments as
 * object, cast them to the concrete type they expect, and make exactly one call, property read or
 * property write, returning the result as object or as a value type. The helpers hold no state of
 * their own: all state lives in the objects passed in, such as the processing step, configuration,
 * controls, dialogs, database readers and processes. A mismatched runtime type raises
 * InvalidCastException at the cast, and for many helpers a null argument fails once its member is
 * reached. Some helpers only make sense in a set order, such as the connection, command and reader
 * calls, or the process setup, start, wait and close calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Quatevia.GENRSA
{
	public partial class frTraitement : Form
	{
		#region THREAD

		/// <summary>
		/// Its void(object) signature matches ParameterizedThreadStart, so it can serve as a thread
		/// entry point. The argument must be a TraitUM, or the cast throws on that thread rather
		/// than on the caller's.
		/// </summary>
		internal static void CreerFichiersExport(object traitement)
		{
			((ETAPESTT.TraitUM)traitement).CreaFicExpUm();
		}

		/// <summary>
		/// Same thread-entry shape as CreerFichiersExport, forwarding to the signature step of the
		/// same TraitUM.
		/// </summary>
		internal static void CreerSignatureFichiers(object traitement)
		{
			((ETAPESTT.TraitUM)traitement).CreaSignFicUm();
		}

		#endregion

		#region METHODES

		/// <summary>
		/// Returns null when the exception wraps no inner exception, so callers walking a chain
		/// stop on null.
		/// </summary>
		internal static object GetInnerException(object exception)
		{
			return ((Exception)exception).InnerException;
		}

		internal static bool IsModeDefis(object gestion)
		{
			return ((Configuration.GestionInterface)gestion).modeDEFIS;
		}

		internal static bool IsModeSkipInterfaceUM(object gestion)
		{
			return ((Configuration.GestionInterface)gestion).modeSkipInterfaceUM;
		}

		internal static object GetDirWks(object config)
		{
			return ((Configuration.Config)config).DirWks;
		}

		/// <summary>
		/// Returns full paths of files directly in the folder, without subfolders and in no
		/// guaranteed order. It throws DirectoryNotFoundException if the folder is missing.
		/// </summary>
		internal static object GetFichiers(object dossier)
		{
			return Directory.GetFiles((string)dossier);
		}

		internal static void CheckDefisArchive(object extraction)
		{
			((ExtractionDEFIS)extraction).CheckDefisArchive();
		}

		internal static object GetMoisTransmis(object extraction)
		{
			return ((ExtractionDEFIS)extraction)._moistransm;
		}

		/// <summary>
		/// Parses with the current culture, so "2017" gives 2017. Non-numeric text throws
		/// FormatException, values outside the Int32 range throw OverflowException, and null throws
		/// ArgumentNullException.
		/// </summary>
		internal static int ParseEntier(object texte)
		{
			return int.Parse((string)texte);
		}

		internal static object GetItems(object combo)
		{
			return ((ComboBox)combo).Items;
		}

		/// <summary>
		/// Expects the collection returned by GetItems, not the ComboBox itself.
		/// </summary>
		internal static int GetItemsCount(object items)
		{
			return ((ComboBox.ObjectCollection)items).Count;
		}

		/// <summary>
		/// On a ComboBox, -1 clears the selection, and any index below -1 or at or beyond the item
		/// count throws ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetSelectedIndex(object liste, int index)
		{
			((ListControl)liste).SelectedIndex = index;
		}

		internal static void CreerGrilleEnregistrements(object traitement, object fichier)
		{
			((ETAPESTT.TraitUM)traitement).CreaDtGridEnrgt((string)fichier);
		}

		internal static bool IsUmExhaustif(object traitement)
		{
			return ((ETAPESTT.TraitUM)traitement).UmExhaustif();
		}

		internal static void MajDefTab(object traitement)
		{
			((ETAPESTT.TraitUM)traitement).MajDefTab();
		}

		internal static bool VerifierSignature(object traitement)
		{
			return ((ETAPESTT.TraitUM)traitement).VerifSignFicUm();
		}

		internal static void SupprimerDossiers(object config)
		{
			((Configuration.Config)config).DeleteDossiers();
		}

		/// <summary>
		/// Both casts run before the assignment, so a wrong type leaves the step's current
		/// treatment unchanged.
		/// </summary>
		internal static void SetTraitementCourant(object etape, object traitement)
		{
			((ETAPESTT.EtapTrait)etape).OTraitCur = (ETAPESTT.TraitUM)traitement;
		}

		internal static void SetFicRssEntree(object etape, object fichier)
		{
			((ETAPESTT.EtapTrait)etape).sFicRssEnt = (string)fichier;
		}

		internal static object GetFicSejRetraite(object traitement)
		{
			return ((ETAPESTT.TraitUM)traitement).FicSejRetraite;
		}

		internal static void SetFicRssRetraite(object etape, object fichier)
		{
			((ETAPESTT.EtapTrait)etape).sFicRssRetraite = (string)fichier;
		}

		internal static void SetModeDefis(object etape, bool value)
		{
			((ETAPESTT.EtapTrait)etape).modeDEFIS = value;
		}

		/// <summary>
		/// The fifteen object arguments are cast to string one by one and passed in the same order.
		/// Arguments are evaluated left to right, so a non-string at any position throws before
		/// TraitementSejours starts. modeATU and radiations pass through unchanged.
		/// </summary>
		internal static void TraiterSejours(object etape, object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, int modeATU, bool radiations)
		{
			((ETAPESTT.EtapTrait)etape).TraitementSejours((string)arg1, (string)arg2, (string)arg3, (string)arg4, (string)arg5, (string)arg6, (string)arg7, (string)arg8, (string)arg9, (string)arg10, (string)arg11, (string)arg12, (string)arg13, (string)arg14, (string)arg15, modeATU, radiations);
		}

		internal static bool IsRadioChecked(object radio)
		{
			return ((RadioButton)radio).Checked;
		}

		internal static void Afficher(object message)
		{
			Utilite.Util.Affiche((string)message);
		}

		internal static bool IsCheckBoxChecked(object caseACocher)
		{
			return ((CheckBox)caseACocher).Checked;
		}

		internal static object GetArchiveLaPlusRecente(object archive)
		{
			return ((Quatevia.Pmsi.Genrsa.ArchiveLamdaSrv)archive).archive_laplusrecente;
		}

		internal static void CreerSauvegardeEtExport(object etape, bool _traiLamda)
		{
			((ETAPESTT.EtapTrait)etape).CreerSauvegardeEtExport(_traiLamda);
		}

		internal static object GetFicExport(object etape)
		{
			return ((ETAPESTT.EtapTrait)etape).sFicExp;
		}

		internal static void SetDescriptionDossier(object dialogue, object description)
		{
			((FolderBrowserDialog)dialogue).Description = (string)description;
		}

		/// <summary>
		/// Blocks until the dialog closes and shows it modal to the given owner window.
		/// </summary>
		internal static DialogResult AfficherDialogueAvecProprietaire(object dialogue, object proprietaire)
		{
			return ((CommonDialog)dialogue).ShowDialog((IWin32Window)proprietaire);
		}

		internal static object GetCheminSelectionne(object dialogue)
		{
			return ((FolderBrowserDialog)dialogue).SelectedPath;
		}

		internal static object GetDirApp(object config)
		{
			return ((Configuration.Config)config).DirApp;
		}

		/// <summary>
		/// StartsWith(string) compares using the current culture, and an empty prefix always yields
		/// true.
		/// </summary>
		internal static bool CommencePar(object texte, object debut)
		{
			return ((string)texte).StartsWith((string)debut);
		}

		internal static void AjouterFichierPanier(object panier, object fichier)
		{
			((Quatevia.ePOP3.Basket)panier).AddFile((string)fichier);
		}

		internal static void ExporterPanier(object panier, object fichier)
		{
			((Quatevia.ePOP3.Basket)panier).Export((string)fichier);
		}

		/// <summary>
		/// string.Concat treats null parts as empty, so "a", null, "b", "c" gives "abc".
		/// </summary>
		internal static object Concatener4(object texte1, object texte2, object texte3, object texte4)
		{
			return string.Concat((string)texte1, (string)texte2, (string)texte3, (string)texte4);
		}

		internal static void SetUtilisateurEpmsi(object configuration, object utilisateur)
		{
			((Quatevia.ePOP3.EPOPClientConfiguration)configuration).EpmsiUser = (string)utilisateur;
		}

		internal static void SetMotDePasseEpmsi(object configuration, object motDePasse)
		{
			((Quatevia.ePOP3.EPOPClientConfiguration)configuration).EpmsiPassword = (string)motDePasse;
		}

		/// <summary>
		/// Passes on the bool from ClientTransmitter.TransmitBasket unchanged, so the basket and
		/// credentials must be set up before this call.
		/// </summary>
		internal static bool TransmettrePanier(object panier, object configuration)
		{
			return Quatevia.ePOP3.Interface.Client.ClientTransmitter.TransmitBasket((Quatevia.ePOP3.Basket)panier, (Quatevia.ePOP3.EPOPClientConfiguration)configuration);
		}

		internal static void SetEnabled(object controle, bool actif)
		{
			((Control)controle).Enabled = actif;
		}

		internal static bool DonnerFocus(object controle)
		{
			return ((Control)controle).Focus();
		}

		internal static void AmenerAuPremierPlan(object controle)
		{
			((Control)controle).BringToFront();
		}

		internal static void EcrireVariableIni(object gestion, object cle, object valeur)
		{
			((Configuration.GestionInterface)gestion).EcritVariableIni((string)cle, (string)valeur);
		}

		internal static object GetNomLogiciel(object config)
		{
			return ((Configuration.Config)config).RenvoiNomLogiciel();
		}

		internal static object GetVersionLogiciel(object config)
		{
			return ((Configuration.Config)config).RenvoiVersionLogiciel();
		}

		/// <summary>
		/// Requires an actual string[]; an object[] fails the cast, while null elements are treated
		/// as empty.
		/// </summary>
		internal static object ConcatenerChaines(object chaines)
		{
			return string.Concat((string[])chaines);
		}

		internal static object GetFicIni(object config)
		{
			return ((Configuration.Config)config).FicIni;
		}

		internal static object LireValeurIni(object ini, object section, object cle)
		{
			return ((Ini.IniFile)ini).IniReadValue((string)section, (string)cle);
		}

		internal static void AfficherLog(object etape, object message)
		{
			((ETAPESTT.EtapTrait)etape).AfficheLog((string)message);
		}

		/// <summary>
		/// Counts UTF-16 code units, so a character outside the Basic Multilingual Plane counts as
		/// two.
		/// </summary>
		internal static int GetLongueur(object texte)
		{
			return ((string)texte).Length;
		}

		internal static object CreerMessageCumule(object exception)
		{
			return commun.OException.CreerMessageCumule((Exception)exception);
		}

		#endregion

		#region FORM EVENT HANDLER

		internal static void SetTitreFichier(object dialogue, object titre)
		{
			((FileDialog)dialogue).Title = (string)titre;
		}

		/// <summary>
		/// Filter text must use description|pattern pairs separated by '|'; a malformed filter
		/// throws ArgumentException at assignment.
		/// </summary>
		internal static void SetFiltreFichier(object dialogue, object filtre)
		{
			((FileDialog)dialogue).Filter = (string)filtre;
		}

		/// <summary>
		/// Title and filter must be set before this call to appear. FileName is meaningful only
		/// when the result is OK.
		/// </summary>
		internal static DialogResult AfficherDialogue(object dialogue)
		{
			return ((CommonDialog)dialogue).ShowDialog();
		}

		internal static object GetNomFichier(object dialogue)
		{
			return ((FileDialog)dialogue).FileName;
		}

		/// <summary>
		/// Reads the current system colour, so it follows the user's theme rather than a fixed
		/// value.
		/// </summary>
		internal static Color GetCouleurLegendeInactive()
		{
			return SystemColors.GradientInactiveCaption;
		}

		internal static void CreerAnnees(object gestion, object combo)
		{
			((Configuration.GestionInterface)gestion).CreaAnnee((ComboBox)combo);
		}

		internal static void CreerPeriodes(object gestion, object comboAnnee, object comboPeriode)
		{
			((Configuration.GestionInterface)gestion).CreaPeriode((ComboBox)comboAnnee, (ComboBox)comboPeriode);
		}

		internal static object GetParent(object controle)
		{
			return ((Control)controle).Parent;
		}

		internal static Color GetCouleurFond(object controle)
		{
			return ((Control)controle).BackColor;
		}

		internal static void SetConfigApropos(object apropos, object config)
		{
			((configuration.Apropos)apropos).OConf = (configuration.OConfig)config;
		}

		internal static void InitialiserApropos(object apropos)
		{
			((configuration.Apropos)apropos).Initialise();
		}

		internal static DialogResult AfficherFormulaire(object formulaire, object proprietaire)
		{
			return ((Form)formulaire).ShowDialog((IWin32Window)proprietaire);
		}

		internal static void FermerFormulaire(object formulaire)
		{
			((Form)formulaire).Close();
		}

		internal static object GetFicDoc(object config)
		{
			return ((Configuration.Config)config).FicDoc;
		}

		/// <summary>
		/// Opens the file with its associated application and returns null when no new process is
		/// started.
		/// </summary>
		internal static object DemarrerProcessus(object fichier)
		{
			return Process.Start((string)fichier);
		}

		internal static object GetFicRadiationsPartielles(object config)
		{
			return ((Configuration.Config)config).FicRadiationsPartielles;
		}

		internal static bool IsMenuChecked(object menu)
		{
			return ((MenuItem)menu).Checked;
		}

		internal static void LibererInterface(object gestion)
		{
			((Configuration.GestionInterface)gestion).Dispose();
		}

		internal static void LibererConfig(object config)
		{
			((Configuration.Config)config).Dispose();
		}

		/// <summary>
		/// Accepts any IDisposable, unlike LibererInterface and LibererConfig, which require
		/// specific types.
		/// </summary>
		internal static void Liberer(object objet)
		{
			((IDisposable)objet).Dispose();
		}

		/// <summary>
		/// The protected Dispose(bool) can be called here because this static method belongs to
		/// frTraitement itself.
		/// </summary>
		internal static void LibererFormulaire(object formulaire, bool disposing)
		{
			((frTraitement)formulaire).Dispose(disposing);
		}

		/// <summary>
		/// Sets a static flag on Moteur, so the change is shared by all code in the process that
		/// reads it.
		/// </summary>
		internal static void SetChgtRepExecution(bool value)
		{
			Quatevia.Pmsi.Genrsa.Moteur.ChgtRepExecution = value;
		}

		internal static void AfficherFichierAvecIE(object fichier, object titre)
		{
			Utilite.Util.AfficherFichierAvecIE((string)fichier, (string)titre);
		}

		internal static void AfficherControle(object controle)
		{
			((Control)controle).Show();
		}

		#endregion

		#region PUBLIC METHODS

		internal static object GetPeriode(object gestion, object combo)
		{
			return ((Configuration.GestionInterface)gestion).RenvoiPer((ComboBox)combo);
		}

		internal static object GetAnnee(object gestion, object combo)
		{
			return ((Configuration.GestionInterface)gestion).RenvoiAnnee((ComboBox)combo);
		}

		internal static object GetLibellePeriode(object gestion, object combo)
		{
			return ((Configuration.GestionInterface)gestion).RenvoiPerLib((ComboBox)combo);
		}

		internal static object Remplacer(object texte, object ancien, object nouveau)
		{
			// An empty ancien throws ArgumentException. A null nouveau deletes every occurrence.
			return ((string)texte).Replace((string)ancien, (string)nouveau);
		}

		internal static void RafraichirDossiers(object config)
		{
			((Configuration.Config)config).RefreshDossiers();
		}

		internal static object GetNomFichierSeul(object chemin)
		{
			// Returns the part after the last directory separator, so "C:\dir\f.txt" gives
			// "f.txt". A null path yields null.
			return Path.GetFileName((string)chemin);
		}

		internal static void EcrireValeurIni(object ini, object section, object cle, object valeur)
		{
			((Ini.IniFile)ini).IniWriteValue((string)section, (string)cle, (string)valeur);
		}

		/// <summary>
		/// Process setup order: set arguments on the start info, attach it with SetStartInfo, then
		/// start the process.
		/// </summary>
		internal static void SetArguments(object startInfo, object arguments)
		{
			((ProcessStartInfo)startInfo).Arguments = (string)arguments;
		}

		internal static void SetStartInfo(object processus, object startInfo)
		{
			((Process)processus).StartInfo = (ProcessStartInfo)startInfo;
		}

		/// <summary>
		/// Returns true only when a new process resource was started.
		/// </summary>
		internal static bool DemarrerProcessusConfigure(object processus)
		{
			return ((Process)processus).Start();
		}

		/// <summary>
		/// Blocks the calling thread with no timeout, so calling it on the UI thread freezes the
		/// form until the process exits.
		/// </summary>
		internal static void AttendreFinProcessus(object processus)
		{
			((Process)processus).WaitForExit();
		}

		/// <summary>
		/// Releases the Process object's resources without terminating the external process.
		/// </summary>
		internal static void FermerProcessus(object processus)
		{
			((Process)processus).Close();
		}

		internal static void SetProprietaire(object formulaire, object proprietaire)
		{
			((Form)formulaire).Owner = (Form)proprietaire;
		}

		internal static void OuvrirConnexion(object connexion)
		{
			((DbConnection)connexion).Open();
		}

		/// <summary>
		/// Requires an OleDbConnection, although OuvrirConnexion accepts any DbConnection. The
		/// command belongs to that connection, which must be open before the reader runs.
		/// </summary>
		internal static object CreerCommande(object connexion)
		{
			return ((OleDbConnection)connexion).CreateCommand();
		}

		internal static void SetTexteCommande(object commande, object texte)
		{
			((DbCommand)commande).CommandText = (string)texte;
		}

		internal static object ExecuterLecteur(object commande)
		{
			return ((OleDbCommand)commande).ExecuteReader();
		}

		/// <summary>
		/// On .NET Framework this is the system ANSI code page; on .NET Core and later it is UTF-8.
		/// </summary>
		internal static object GetEncodageParDefaut()
		{
			return Encoding.Default;
		}

		/// <summary>
		/// Local time, not UTC.
		/// </summary>
		internal static DateTime GetMaintenant()
		{
			return DateTime.Now;
		}

		internal static void EcrireLigne(object ecrivain, object ligne)
		{
			((TextWriter)ecrivain).WriteLine((string)ligne);
		}

		/// <summary>
		/// Valid only after LireLigne has returned true. An unknown column name throws
		/// IndexOutOfRangeException, and a null field returns DBNull.Value rather than null.
		/// </summary>
		internal static object GetValeurColonne(object lecteur, object colonne)
		{
			return ((DbDataReader)lecteur)[(string)colonne];
		}

		/// <summary>
		/// Uppercases with the current culture, so results can differ between culture settings.
		/// </summary>
		internal static object EnMajuscules(object texte)
		{
			return ((string)texte).ToUpper();
		}

		internal static void SetCheckBoxChecked(object caseACocher, bool coche)
		{
			((CheckBox)caseACocher).Checked = coche;
		}

		/// <summary>
		/// Moves to the next row and returns false once rows run out, so it must be called before
		/// the first column read.
		/// </summary>
		internal static bool LireLigne(object lecteur)
		{
			return ((DbDataReader)lecteur).Read();
		}

		internal static void FermerLecteur(object lecteur)
		{
			((DbDataReader)lecteur).Close();
		}

		/// <summary>
		/// Processes pending window messages, so event handlers, including ones on this form, may
		/// run before it returns.
		/// </summary>
		internal static void TraiterEvenements()
		{
			Application.DoEvents();
		}

		/// <summary>
		/// Converts each element with ToString and treats null elements as empty, so {"a", 1, null}
		/// gives "a1".
		/// </summary>
		internal static object ConcatenerObjets(object objets)
		{
			return string.Concat((object[])objets);
		}

		internal static object Formater(object format, object arg0, object arg1)
		{
			// Fills {0} and {1}: "{0}-{1}" with 2017 and 11 gives "2017-11". A placeholder index
			// of 2 or more throws FormatException.
			return string.Format((string)format, arg0, arg1);
		}

		internal static void LibererComposant(object composant)
		{
			((Component)composant).Dispose();
		}

		internal static ConnectionState GetEtatConnexion(object connexion)
		{
			// Lets callers check the state before FermerConnexion. Closing an already closed
			// connection does nothing.
			return ((DbConnection)connexion).State;
		}

		internal static void FermerConnexion(object connexion)
		{
			((DbConnection)connexion).Close();
		}

		/// <summary>
		/// Flushes buffered text before releasing the writer, so lines written without this call
		/// may never reach the file.
		/// </summary>
		internal static void FermerEcrivain(object ecrivain)
		{
			((TextWriter)ecrivain).Close();
		}

		/// <summary>
		/// Takes effect only if set before the form is first shown.
		/// </summary>
		internal static void SetPositionDemarrage(object formulaire, FormStartPosition position)
		{
			((Form)formulaire).StartPosition = position;
		}

		#endregion
	}
}

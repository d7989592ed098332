/*
 * Gathers small static forwarding members of the partial EtapTrait class. Each one takes most of
 * its inputs typed as object, casts them to the concrete types its target expects, and does
 * exactly one call, property or field access, or numeric conversion, returning any result
 * unchanged. Every member is marked NoInlining, so the JIT keeps each as a separate call instead
 * of copying its body into callers. Nothing is stored here: the only state touched is the static
 * Finess on two engine types and fields on objects the caller passes in and owns. The OleDb
 * members must run in order: SetConnection and SetCommandText, then OpenConnection, then
 * ExecuteReader, then ReadRow before each GetReaderValue, then CloseDataReader.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using Ini;
using Configuration;
using exportation;
using sauvegarde;

using Quatevia.Pmsi.Genrsa;
using Quatevia.Pmsi.Genrsa.Metier;

using Quatevia.GENRSA;

#region gestion des anomalies officielles
using QUATEVIA.API.PP.Commun.Utils;
using QUATEVIA.API.PP.GENRSA;
#endregion //gestion des anomalies officielles

using QUATEVIA.API.PP.UTILS.BD;
using UtilPOP;
using MoteurLibttficpat = Quatevia.Pmsi.Genrsa.Moteur;
    
namespace ETAPESTT
{
   public partial class EtapTrait
   {
      /// <summary>
      /// Casts all four arguments to string and passes them to FichierTra.Analyse in the same
      /// order. An argument of another runtime type throws InvalidCastException at the cast, before
      /// Analyse is reached, while a null simply passes through as null.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void AnalyseFichierTra(object arg1, object arg2, object arg3, object arg4)
      {
         Quatevia.Pmsi.Genrsa.Metier.FichierTra.Analyse((string)arg1, (string)arg2, (string)arg3, (string)arg4);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool ChainesEgales(object left, object right)
      {
         // The casts make == use string value equality; comparing the two objects directly would
         // compare references. So two separate instances holding "ABC" give true, two nulls give
         // true, and null against "" gives false.
         return (string)left == (string)right;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object LireValeurIni(object ini, object section, object key)
      {
         // Returns whatever IniReadValue yields, typed as object, so callers must cast it back to
         // string before using it as text.
         return ((Ini.IniFile)ini).IniReadValue((string)section, (string)key);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetDirFmt(object config)
      {
         // This is one of five Config accessors here (DirFmt, DirSauvOut, DirLog, DirTab, DirRef),
         // each reading one instance property of the Config passed in. A null config throws
         // NullReferenceException after the cast succeeds.
         return ((Configuration.Config)config).DirFmt;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void LancerTraitFicComp(object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, int modeATU)
      {
           // The twelve object arguments keep their positions as strings. modeATU is already an
           // int and goes through untouched as the thirteenth argument.
           Quatevia.GENRSA.TraitFicComp.Lancer((string)arg1, (string)arg2, (string)arg3, (string)arg4, (string)arg5, (string)arg6, (string)arg7, (string)arg8, (string)arg9, (string)arg10, (string)arg11, (string)arg12, modeATU);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void GestionAvastin(object arg1, object arg2, object arg3, object arg4)
      {
         QUATEVIA.API.PP.GENRSA.RadiationsPartielles.GestionAvastin((string)arg1, (string)arg2, (string)arg3, (string)arg4);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetMessage(object exception)
      {
         // Message alone drops the wrapped exception and the call stack; GetInnerException and
         // GetStackTrace read those separately from the same exception object.
         return ((System.Exception)exception).Message;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static System.Windows.Forms.DialogResult AfficherMessage(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
      {
         // MessageBox.Show blocks the calling thread until the user closes the box, then returns
         // the button pressed. For example, with MessageBoxButtons.YesNo and the user clicking
         // Yes, the caller gets DialogResult.Yes.
         return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons, icon);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetInnerException(object exception)
      {
         // Yields null when the exception wraps nothing, so a caller that walks the chain by
         // calling this repeatedly stops at the first null.
         return ((System.Exception)exception).InnerException;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetCtrlFiness(object traitUM)
      {
         // Reads CtrlFiness from the TraitUM instance passed in; GetFiness below reads Finess from
         // the same kind of object. Any other runtime type throws InvalidCastException.
         return ((TraitUM)traitUM).CtrlFiness;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetFiness(object traitUM)
      {
         return ((TraitUM)traitUM).Finess;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetFinessMoteurLibttficpat(object finess)
      {
         // This sets Finess on QUATEVIA.API.PP.GENRSA.MoteurLibttficpat. The MoteurLibttficpat
         // alias at the top of the file points to Quatevia.Pmsi.Genrsa.Moteur instead, which is
         // set by SetFinessMoteur. Setting one leaves the other unchanged.
         QUATEVIA.API.PP.GENRSA.MoteurLibttficpat.Finess = (string)finess;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool MoveNext(object enumerator)
      {
         // Returns false once the enumerator has moved past the last element. IEnumerator.Current
         // is only meaningful after a call here has returned true.
         return ((System.Collections.IEnumerator)enumerator).MoveNext();
      }

      /// <summary>
      /// The object must implement IDisposable; anything else throws InvalidCastException rather
      /// than being skipped.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void DisposeObject(object disposable)
      {
         ((System.IDisposable)disposable).Dispose();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void DeleteFile(object path)
      {
         // File.Delete does not throw when the file does not exist, so deleting the same path
         // twice is harmless; a null path throws ArgumentNullException.
         System.IO.File.Delete((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetDirSauvOut(object config)
      {
         return ((Configuration.Config)config).DirSauvOut;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static int DecoupeAny2Csv(object arg1, object arg2, object arg3, object arg4)
      {
         // Returns the int from Decoupe_Any2Csv unchanged; the meaning of that value is decided by
         // that method alone.
         return Quatevia.Pmsi.Genrsa.AppelDllExternes.Decoupe_Any2Csv((string)arg1, (string)arg2, (string)arg3, (string)arg4);
      }

      /// <summary>
      /// Sends the request text to doREQ_ACT on the BDLib instance passed in. Nothing is returned,
      /// so any result of the request is not visible through this wrapper.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ExecuterRequete(object bd, object requete)
      {
         ((QUATEVIA.API.PP.UTILS.BD.BDLib)bd).doREQ_ACT((string)requete);
      }

      /// <summary>
      /// The two object arguments are cast to string; option is an int and passes straight through
      /// as the third argument of BDLib.ImporterFichier.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ImporterFichier(object bd, object arg1, object arg2, int option)
      {
         ((QUATEVIA.API.PP.UTILS.BD.BDLib)bd).ImporterFichier((string)arg1, (string)arg2, option);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool TableExists(object bd, object table)
      {
         return ((QUATEVIA.API.PP.UTILS.BD.BDLib)bd).TableExists((string)table);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool CopieFic(object source, object destination)
      {
         return Utilite.Util.CopieFic((string)source, (string)destination);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetEncodingDefault()
      {
         // Returns the Encoding typed as object. Encoding.Default is the system ANSI code page on
         // .NET Framework but UTF-8 on .NET Core and later, so text read or written with it can
         // differ between runtimes.
         return System.Text.Encoding.Default;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool StringContains(object text, object value)
      {
         // String.Contains(string) is ordinal and case-sensitive: "ABC" contains "B" but not "b".
         // An empty value always matches, and a null value throws ArgumentNullException.
         return ((string)text).Contains((string)value);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object SplitString(object text, object separators, int count)
      {
         // count caps the number of pieces, and the last piece keeps the remainder whole. For
         // example, "A;B;C" split on ';' with count 2 gives "A" and "B;C". A count of 0 gives an
         // empty array, and a negative count throws.
         return ((string)text).Split((char[])separators, count);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object ReadLine(object reader)
      {
         // ReadLine returns the next line without its terminator, and null at end of input, which
         // is the usual loop exit for callers.
         return ((System.IO.TextReader)reader).ReadLine();
      }

      /// <summary>
      /// SetFicano, SetFictra and ListeSejourNonValorises all act on the CtrlValSejour instance the
      /// caller passes. Fields set on one instance are not seen by a call made on another.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetFicano(object ctrl, object value)
      {
         ((Quatevia.GENRSA.CtrlValSejour)ctrl).ficano = (string)value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetFictra(object ctrl, object value)
      {
         ((Quatevia.GENRSA.CtrlValSejour)ctrl).fictra = (string)value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ListeSejourNonValorises(object ctrl)
      {
         ((Quatevia.GENRSA.CtrlValSejour)ctrl).ListeSejourNonValorises();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetStackTrace(object exception)
      {
         // StackTrace is null for an exception object that was created but never thrown.
         return ((System.Exception)exception).StackTrace;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetDirLog(object config)
      {
         return ((Configuration.Config)config).DirLog;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool CtrlFichierFormatRSS(object arg1, object arg2, object arg3)
      {
         // Passes three strings to CtrlRSS.CtrlFichierFormatRSS and returns its bool as is.
         return CtrlFormatRSS.CtrlRSS.CtrlFichierFormatRSS((string)arg1, (string)arg2, (string)arg3);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool RenameFile(object source, object destination)
      {
         return Utilite.Util.Rename((string)source, (string)destination);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static System.Windows.Forms.DialogResult AfficherMessageSimple(object text)
      {
         // The one-argument overload shows only an OK button and no caption, so the result is
         // DialogResult.OK once the box is closed.
         return System.Windows.Forms.MessageBox.Show((string)text);
      }

      /// <summary>
      /// After Close, further ReadLine calls on the same reader throw ObjectDisposedException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CloseReader(object reader)
      {
         ((System.IO.TextReader)reader).Close();
      }

      /// <summary>
      /// Writes the text followed by the writer's NewLine; a null line writes only the line
      /// terminator.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void WriteLine(object writer, object line)
      {
         ((System.IO.TextWriter)writer).WriteLine((string)line);
      }

      /// <summary>
      /// The writer is cast to StreamWriter, not TextWriter. A StringWriter or other TextWriter
      /// that WriteLine and CloseWriter accept therefore throws InvalidCastException here.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ConcatFic(object path, object writer)
      {
         Utilite.Util.ConcatFic((string)path, (System.IO.StreamWriter)writer);
      }

      /// <summary>
      /// For a StreamWriter, Close flushes buffered text before releasing the file, so lines
      /// written through WriteLine may not be on disk until this runs.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CloseWriter(object writer)
      {
         ((System.IO.TextWriter)writer).Close();
      }

      /// <summary>
      /// Unlike the directory getters, which read properties, this calls a method on the Config and
      /// returns its result typed as object.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object RenvoiVersionLogiciel(object config)
      {
         return ((Configuration.Config)config).RenvoiVersionLogiciel();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetDirTab(object config)
      {
         return ((Configuration.Config)config).DirTab;
      }

      /// <summary>
      /// The fifteen parameters map one to one onto goGenrsa. Thirteen objects are cast to string,
      /// and the ints chainage and statut stay at positions five and ten.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool GoGenrsa(object arg1, object arg2, object arg3, object arg4, int chainage, object arg5, object arg6, object arg7, object arg8, int statut, object arg9, object arg10, object arg11, object arg12, object arg13)
      {
         return Quatevia.Pmsi.Genrsa.AppelDllExternes.goGenrsa((string)arg1, (string)arg2, (string)arg3, (string)arg4, chainage, (string)arg5, (string)arg6, (string)arg7, (string)arg8, statut, (string)arg9, (string)arg10, (string)arg11, (string)arg12, (string)arg13);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void Suppr(object path)
      {
         Utilite.Util.Suppr((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void EnTeteAno(object arg1, object arg2, object arg3)
      {
         // Passes three strings in order to Util.EnTeteAno.
         Utilite.Util.EnTeteAno((string)arg1, (string)arg2, (string)arg3);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object AppendText(object builder, object text)
      {
         // StringBuilder.Append(string) appends in place and returns the same builder, so the
         // returned object can be ignored or used for chaining. A null text appends nothing.
         return ((System.Text.StringBuilder)builder).Append((string)text);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object SubstringLength(object text, int start, int length)
      {
         // Substring(start, length) throws ArgumentOutOfRangeException when start plus length
         // passes the end of the text. For example, "ABCDE" with start 1 and length 3 gives "BCD",
         // while start 3 and length 3 throws.
         return ((string)text).Substring(start, length);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static int GetLength(object text)
      {
         // Length counts UTF-16 code units; a null text throws NullReferenceException after the
         // cast.
         return ((string)text).Length;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object RemoveText(object builder, int start, int length)
      {
         // Remove edits the builder in place and returns it. For example, "ABCDE" with start 1 and
         // length 2 leaves "ADE"; a range past the end throws ArgumentOutOfRangeException.
         return ((System.Text.StringBuilder)builder).Remove(start, length);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void TriAnoHosp(object path)
      {
         // The one-path Util wrappers from here down (TriAnoHosp, EcriDoubParf, ResPasErreur,
         // EcriDoubCleHosp and the later Tri*, Control* and Fusion* ones) each pass a single
         // string through. The order in which they run is set by their callers.
         Utilite.Util.TriAnoHosp((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void EcriDoubParf(object path)
      {
         Utilite.Util.EcriDoubParf((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ResPasErreur(object path)
      {
         Utilite.Util.ResPasErreur((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void EcriDoubCleHosp(object path)
      {
         Utilite.Util.EcriDoubCleHosp((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static decimal UlongToDecimal(ulong value)
      {
         // The implicit ulong to decimal conversion is exact for every value, including
         // ulong.MaxValue 18446744073709551615, because decimal holds 28 or more significant
         // digits. It neither overflows nor rounds.
         return value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void NbEnrTtAnoHosp(object path, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
      {
         // The four decimals are passed in the order received. UlongToDecimal and IntToDecimal
         // produce values of this parameter type from integer counts.
         Utilite.Util.NbEnrTtAnoHosp((string)path, dPro1, dFil1, dPro2, dFil2);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ControlAnoHosp(object path)
      {
         Utilite.Util.ControlAnoHosp((string)path);
      }

      /// <summary>
      /// VerifAnoHosp is an instance, so the caller must supply one already built. The bool option
      /// goes through as the fourth argument, after the three strings.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ControleAnoHosp(object verif, object arg1, object arg2, object arg3, bool option)
      {
         ((QUATEVIA.API.PP.Commun.Utils.VerifAnoHosp)verif).ControleAnoHosp((string)arg1, (string)arg2, (string)arg3, option);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static decimal IntToDecimal(int value)
      {
         // Every int converts to decimal exactly; for example, -2147483648 becomes -2147483648m.
         return value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void NbEnrTtAnoHospSupprimes(object path, decimal pnbSupprCle, decimal pnbSupprLongueur)
      {
         Utilite.Util.NbEnrTtAnoHospSupprimes((string)path, pnbSupprCle, pnbSupprLongueur);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool ContainsKey(object table, object key)
      {
         // Hashtable.ContainsKey matches keys through Equals and GetHashCode, so string keys match
         // by value; a null key throws ArgumentNullException.
         return ((System.Collections.Hashtable)table).ContainsKey(key);
      }

      /// <summary>
      /// Hashtable.Add throws ArgumentException when the key is already present, so callers that
      /// can meet repeated keys test ContainsKey first. A null key throws ArgumentNullException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void AddToTable(object table, object key, object value)
      {
         ((System.Collections.Hashtable)table).Add(key, value);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ControlHospPmsi(object path)
      {
         Utilite.Util.ControlHospPmsi((string)path);
      }

      /// <summary>
      /// args must be an actual object[] and serves as the composite-format argument list. For
      /// example, format "{0};{1}" with { "A", 2 } writes "A;2"; a placeholder index beyond the
      /// array throws FormatException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void WriteLineFormat(object writer, object format, object args)
      {
         ((System.IO.TextWriter)writer).WriteLine((string)format, (object[])args);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object ToUpper(object text)
      {
         // ToUpper() uses the current culture, so output can differ by machine settings; under a
         // Turkish culture, for example, "i" becomes "İ" rather than "I".
         return ((string)text).ToUpper();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object PadRight(object text, int totalWidth, char paddingChar)
      {
         // Pads on the right up to totalWidth: "AB" with width 5 and '0' gives "AB000". Text
         // already at or beyond that width comes back unchanged, never truncated, and a negative
         // width throws.
         return ((string)text).PadRight(totalWidth, paddingChar);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void NbEnrTtHospPmsiSupprimes(object path, decimal pnbSupprLongueur)
      {
         Utilite.Util.NbEnrTtHospPmsiSupprimes((string)path, pnbSupprLongueur);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void TriHospPmsi(object path)
      {
         Utilite.Util.TriHospPmsi((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void NbEnrTtHospPmsiRsaMod(object path, decimal dPro, decimal dFil)
      {
         // The wrapper name drops the underscore, but it forwards to NbEnrTtHospPmsi_RsaMod with
         // the path and the two decimals in order.
         Utilite.Util.NbEnrTtHospPmsi_RsaMod((string)path, dPro, dFil);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void FusionAnohHospp(object path)
      {
         Utilite.Util.FusionAnohHospp((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void TriAnoPmsi(object path)
      {
         Utilite.Util.TriAnoPmsi((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void EcriDoubCleRss(object path)
      {
         Utilite.Util.EcriDoubCleRss((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void NbEnrTtAnoPmsi(object path, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
      {
         Utilite.Util.NbEnrTtAnoPmsi((string)path, dPro1, dFil1, dPro2, dFil2);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void TriRsaMod(object path)
      {
         Utilite.Util.TriRsaMod((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void LigVid(object path)
      {
         Utilite.Util.LigVid((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object SubstringFrom(object text, int start)
      {
         // Substring(start) keeps everything from start to the end: "ABCDE" from 2 gives "CDE". A
         // start equal to Length gives "", and a start beyond it throws.
         return ((string)text).Substring(start);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object ConcatValues(object values)
      {
         // string.Concat(object[]) converts each element with ToString and treats null elements as
         // empty. For example, { "A", null, 3 } gives "A3".
         return string.Concat((object[])values);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CloseStream(object stream)
      {
         ((System.IO.Stream)stream).Close();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetKeys(object table)
      {
         // Keys is a live view of the Hashtable, not a copy. Calling AddToTable on the same table
         // while enumerating the keys makes the next MoveNext throw InvalidOperationException.
         return ((System.Collections.Hashtable)table).Keys;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static int GetCount(object collection)
      {
         // Accepts any ICollection, so the same wrapper counts the Keys view from GetKeys, an
         // array, or the Hashtable itself.
         return ((System.Collections.ICollection)collection).Count;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetDirectory(object fileInfo)
      {
         return ((System.IO.FileInfo)fileInfo).Directory;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object ConcatTwo(object first, object second)
      {
         // string.Concat(object, object) calls ToString on each value and treats null as empty.
         // For example, "REP" and 12 give "REP12", and "REP" and null give "REP".
         return string.Concat(first, second);
      }

      /// <summary>
      /// For a StreamWriter, Dispose has the same effect as Close, and calling it after CloseWriter
      /// does not throw.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void DisposeWriter(object writer)
      {
         ((System.IO.TextWriter)writer).Dispose();
      }

      /// <summary>
      /// DbConnection.Open throws InvalidOperationException if the connection is already open. The
      /// connection must be open before ExecuteReader runs on a command bound to it.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void OpenConnection(object connection)
      {
         ((System.Data.Common.DbConnection)connection).Open();
      }

      /// <summary>
      /// Both casts are OleDb-specific. A command or connection from another provider throws here,
      /// even though OpenConnection and SetCommandText accept any DbConnection and DbCommand.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetConnection(object command, object connection)
      {
         ((System.Data.OleDb.OleDbCommand)command).Connection = (System.Data.OleDb.OleDbConnection)connection;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetCommandText(object command, object text)
      {
         ((System.Data.Common.DbCommand)command).CommandText = (string)text;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object ExecuteReader(object command)
      {
         // OleDbCommand.ExecuteReader needs Connection set and open, and CommandText set. The
         // reader it returns is positioned before the first row.
         return ((System.Data.OleDb.OleDbCommand)command).ExecuteReader();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetReaderValue(object reader, object column)
      {
         // Looks a column up by name; an unknown name throws IndexOutOfRangeException. A database
         // NULL comes back as DBNull.Value, not null, so casting it straight to string throws.
         return ((System.Data.Common.DbDataReader)reader)[(string)column];
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool ReadRow(object reader)
      {
         // Read must return true once before the first GetReaderValue. It returns false when no
         // rows remain, including on the very first call for an empty result.
         return ((System.Data.Common.DbDataReader)reader).Read();
      }

      /// <summary>
      /// ExecuteReader was called without CommandBehavior.CloseConnection, so closing the reader
      /// leaves the connection open until it is disposed or closed separately.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CloseDataReader(object reader)
      {
         ((System.Data.Common.DbDataReader)reader).Close();
      }

      /// <summary>
      /// OleDbCommand and OleDbConnection both derive from Component, so either can be released
      /// through this; disposing the connection also closes it.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void DisposeComponent(object component)
      {
         ((System.ComponentModel.Component)component).Dispose();
      }

      /// <summary>
      /// Uses the three-argument WriteLine overload; a null argument formats as empty. For example,
      /// "{0} {1} {2}" with "A", 1 and null writes "A 1 ".
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void WriteLineFormat3(object writer, object format, object arg0, object arg1, object arg2)
      {
         ((System.IO.TextWriter)writer).WriteLine((string)format, arg0, arg1, arg2);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object CalculHashFile(object path)
      {
         // Returns the hash result typed as object; CalculHashFile alone decides its form.
         return UtilPOP.ControlIntegrite.CalculHashFile((string)path);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool VerifieIntegrite(object arg1, object arg2)
      {
         return UtilPOP.ControlIntegrite.VerifieIntegrite((string)arg1, (string)arg2);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetDirRef(object config)
      {
         return ((Configuration.Config)config).DirRef;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object CalculVersion(object files)
      {
         // files must be a real string[]. An object[] holding only strings still throws
         // InvalidCastException, because array casts check the array's own runtime type.
         return UtilPOP.ControlIntegrite.CalculVersion((string[])files);
      }

      /// <summary>
      /// Exportation and Sauvegarde each get their own MajParam wrapper, since the cast fixes which
      /// type receives the parameter string.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void MajParamExportation(object export, object param)
      {
         ((exportation.Exportation)export).MajParam((string)param);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void MajParamSauvegarde(object backup, object param)
      {
         ((sauvegarde.Sauvegarde)backup).MajParam((string)param);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void Affiche(object text)
      {
         Utilite.Util.Affiche((string)text);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool CreationFichierAnoPmsi(object arg1, object arg2, object arg3)
      {
         // Passes three strings to CreationFichierAnoPmsi and returns its bool unchanged.
         return Quatevia.Pmsi.Genrsa.AppelDllExternes.CreationFichierAnoPmsi((string)arg1, (string)arg2, (string)arg3);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool LanceEtape2(object arg1, object arg2, object arg3, object arg4, object table1, object table2)
      {
         // The last two arguments must be Hashtable instances; they are passed by reference, so
         // the caller sees any changes lance_etape2 makes to them.
         return Quatevia.Pmsi.Genrsa.AppelDllExternes.lance_etape2((string)arg1, (string)arg2, (string)arg3, (string)arg4, (System.Collections.Hashtable)table1, (System.Collections.Hashtable)table2);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetFinessMoteur(object finess)
      {
         // Finess is assigned on the type, so the value is process-wide: every later read of
         // Moteur.Finess sees it until it is set again.
         Quatevia.Pmsi.Genrsa.Moteur.Finess = (string)finess;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetNbNumerosAnonymes(object backup, int value)
      {
         ((sauvegarde.Sauvegarde)backup).nbNumerosAnonymes = value;
      }

      /// <summary>
      /// AjoutSauvegarde, CreaSauvegarde, CreerLamdaInfoVide and the field setters nearby all act
      /// on the single Sauvegarde instance the caller passes.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void AjoutSauvegarde(object backup, object arg1, object arg2)
      {
         ((sauvegarde.Sauvegarde)backup).AjoutSauvegarde((string)arg1, (string)arg2);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetFilesPattern(object directory, object pattern)
      {
         // Directory.GetFiles with a pattern returns full paths of matching files in that
         // directory only, without subdirectories, in no guaranteed order.
         return System.IO.Directory.GetFiles((string)directory, (string)pattern);
      }

      /// <summary>
      /// CopyTo writes all of source into destination starting at index. For example, 3 elements
      /// fit into a 5-slot array at index 2, but at index 3 it throws ArgumentException.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CopyArray(object source, object destination, int index)
      {
         ((System.Array)source).CopyTo((System.Array)destination, index);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetFiles(object directory)
      {
         // Returns the full paths of every file directly in the directory as a string[], which
         // fits the string[] parameters of CalculVersion and the Sauvegarde wrappers below.
         return System.IO.Directory.GetFiles((string)directory);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object CalculeSignatureRepInetOut(object backup, object files1, object files2)
      {
         // Both file lists are cast to string[], matching what GetFiles and GetFilesPattern
         // return.
         return ((sauvegarde.Sauvegarde)backup).CalculeSignatureRepInetOut((string[])files1, (string[])files2);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CreerLamdaInfoVide(object backup)
      {
         ((sauvegarde.Sauvegarde)backup).CreerLamdaInfoVide();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetRepSauvegardeLamda(object backup, object path)
      {
         ((sauvegarde.Sauvegarde)backup).repSauvegardeLamda = (string)path;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CreaSauvegarde(object backup, object arg1, object arg2)
      {
         ((sauvegarde.Sauvegarde)backup).CreaSauvegarde((string)arg1, (string)arg2);
      }

      /// <summary>
      /// Passes the two file arrays and the TraitUM to CreaFicSignDatim on the given Sauvegarde.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CreaFicSignDatim(object backup, object files1, object files2, object traitUM)
      {
         ((sauvegarde.Sauvegarde)backup).CreaFicSignDatim((string[])files1, (string[])files2, (TraitUM)traitUM);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetSignDatim(object backup)
      {
         // Reads the signDatim field from the Sauvegarde instance passed in and returns it typed
         // as object.
         return ((sauvegarde.Sauvegarde)backup).signDatim;
      }
   }
}

/*
 * Writes two fixed text descriptions to files and one export file built from an OLE DB query, and
 * checks numeric fields of the pending record. WriteSchemaIni and WriteSequenceSchemaIni each
 * overwrite one file in the folder returned by ERtVfDkgE(Config) with a fixed list of lines; the
 * first writes more lines than the second. ParseRowLength and ParseColumnCount read the shared
 * pendingItem array and pendingCount, returning -1 when the record is too short, 1 on a bad value
 * and 0 otherwise. ExportTableSchema reads grouped rows through connectionString and writes one
 * formatted line per row, adding PrimaryCode and Port.
 */
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data;
using System.Text;



namespace ConfigLoading
{
	internal partial class ConfigLoader
	{
		
		/// <summary>
		/// Recreates its target file instead of appending (the StreamWriter's second argument is
		/// false), so after each call the file holds exactly the lines below; the path is
		/// ERtVfDkgE(Config) combined by gwOHkuo7h with a fixed name, and Ev99MSOlO supplies the
		/// encoding.
		/// </summary>
		private void WriteSchemaIni()
		{
			// Declared outside the try so the finally block can still reach the writer if a write
			// throws.
			StreamWriter objStreamWriter = null;
			
			try
			{
				objStreamWriter = new StreamWriter((string) gwOHkuo7h(ERtVfDkgE(Config), EncodedText.j("")), false, (Encoding) Ev99MSOlO());
				
				// The order of these calls is the order of lines in the file, so inserting or
				// moving one shifts every later line.
				Lrcjow0ks(objStreamWriter, EncodedText.j(""));
				Lrcjow0ks(objStreamWriter, EncodedText.j(""));
				Lrcjow0ks(objStreamWriter, EncodedText.j("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA9AEYASQBOAEUAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADkA"));
				Lrcjow0ks(objStreamWriter, EncodedText.j(""));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMwA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwANAA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwANQA9AEQAQQBUAEUARQBOAFQAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwANgA9AEQAQQBUAEUAUwBPAFIAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j(""));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAOAA9AEMASABHAFQATwBUAFMATwBJAE4AVABFAEMASAAgAEkAbgB0AGUAZwBlAHIA"));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAOQA9AEMASABHAFQATwBUAFMATwBJAE4ARQBEAFIARQBMACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQAwAD0ASQBOAEMAQQBQAFMATwBJAE4AUwBIAFkARwAgAEkAbgB0AGUAZwBlAHIA"));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQAxAD0AQQBUAFQASQBOAFQARQBHAFAARQBBAFUAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQAyAD0AQQBMAFQARQBMAEkATQBVAFIARgBFAEMAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQAzAD0AQQBMAFQATQBPAEIAUABIAFkAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA0AD0ASQBOAEMAQQBQAFAAQQBSAFQATwBUAEEATABJAE0AIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA1AD0ASQBTAE8ATABFAE0AUwBPAEMASQBBAEwAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA2AD0AIABBAEwAVABPAFAARQBSAFAARQBOAFMARQBFACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA3AD0AIABQAEUAUgBUAEUAUwBQAE8ASQBSACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA4AD0AIABBAE4AWABJAEUAVABFAFAARQBVAFIAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA5AD0AIABNAEEATgBRAFUARQBDAE8ATgBOAEEASQBTAFMAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgAwAD0AIABDAE8ATQBQAEwASQBDAFAATwBTAFQATwBQACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgAxAD0AIABEAE8AVQBMAEUAVQBSACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgAyAD0AIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkAbgB0AGUAZwBlAHIA"));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgAzAD0AIABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwAgAEkAbgB0AGUAZwBlAHIA"));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgA0AD0AIABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgA1AD0AIABOAEIASgBPAFUAUgBTAF8AVQBTACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgA2AD0AIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgA3AD0AIABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwAgAEkAbgB0AGUAZwBlAHIA"));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgA4AD0AIABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgA5AD0AIABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4AIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMwAwAD0AIABOAFUATQBMAEkARwBOAEUAIABJAG4AdABlAGcAZQByAA=="));

				ijCZaNjsN(objStreamWriter);
			}
			finally
			{
				if (objStreamWriter != null)
					ijCZaNjsN(objStreamWriter);
			}
		}
		
		/// <summary>
		/// Follows the same open, write and close pattern as WriteSchemaIni, with a shorter fixed
		/// line list; it also overwrites its target file, built from the same folder and a fixed
		/// name.
		/// </summary>
		private void WriteSequenceSchemaIni()
		{
			StreamWriter objStreamWriter = null;
			
			try
			{
				objStreamWriter = new StreamWriter((string) gwOHkuo7h(ERtVfDkgE(Config), EncodedText.j("")), false, (Encoding) Ev99MSOlO());
				
				Lrcjow0ks(objStreamWriter, EncodedText.j(""));
				Lrcjow0ks(objStreamWriter, EncodedText.j(""));
				Lrcjow0ks(objStreamWriter, EncodedText.j("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMQA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMgA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwAMwA9AE4AVQBNAFMARQBRAEUATgBRACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwANAA9ACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAIABJAG4AdABlAGcAZQByAA=="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwANQA9ACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTACAASQBuAHQAZQBnAGUAcgA="));
				Lrcjow0ks(objStreamWriter, EncodedText.j("YwBvAGwANgA9ACAATgBVAE0ATABJAEcATgBFACAASQBuAHQAZQBnAGUAcgA="));

				ijCZaNjsN(objStreamWriter);
			}
			finally
			{
				if (objStreamWriter != null)
					ijCZaNjsN(objStreamWriter);
			}
		}

		/// <summary>
		/// Requires positions 7, 8 and 9 of pendingItem to hold non-negative integers; returns -1
		/// if the record ends first, 1 on the first bad value, 0 when all three pass.
		/// </summary>
		private int ParseRowLength()
		{
			int intValeur;

			// Positions are 1-based and the array index is intRang - 1, so elements 6, 7 and 8 are
			// checked.
			for (int intRang = 7; intRang <= 9; intRang++)
			{
				// The length test runs before each read, so earlier positions are judged first:
				// with pendingCount 8 and valid elements 6 and 7 the result is -1 at position 9,
				// but an invalid element 6 gives 1 before the length matters.
				if (pendingCount < intRang)
					return -1;

				// A non-string element makes the cast throw; text, a null element or a value
				// outside the Int32 range makes TryParse fail and yields 1.
				if (! int.TryParse((string) ((object[]) pendingItem)[intRang - 1], out intValeur))
					return 1;

				// Zero is accepted; only negative numbers are rejected.
				if (intValeur < 0)
					return 1;
			}

			return 0;
		}

		/// <summary>
		/// Checks positions 10 through MaxColumnCount with the same -1, 1 and 0 results as
		/// ParseRowLength, but each checked value must be 0, 1, 2 or 3.
		/// </summary>
		private int ParseColumnCount()
		{
			int intValeur;

			// If MaxColumnCount is below 10 the loop body never runs and the result is 0.
			for (int intRang = 10; intRang <= MaxColumnCount; intRang++)
			{
				if (pendingCount < intRang)
					return -1;

				// Elements for which vZTKiGvqU(element, "") is false are skipped without parsing,
				// so they can never produce 1.
				if (! vZTKiGvqU(((object[]) pendingItem)[intRang - 1], ""))
					continue;

				if (! int.TryParse((string) ((object[]) pendingItem)[intRang - 1], out intValeur))
					return 1;

				// For example "2" passes, while "4" or "-1" returns 1.
				if (intValeur != 0 && intValeur != 1 && intValeur != 2 && intValeur != 3)
					return 1;
			}

			return 0;
		}
		
		/// <summary>
		/// Runs a fixed aggregate query and writes one line per returned row to a file in the
		/// Config folder, encoding five per-row counts as repeated codes 20 to 24.
		/// </summary>
		private void ExportTableSchema()
		{
			StreamWriter objStreamWriterErszrFile = null;
			OleDbConnection objConnectionACCESS = null;
			OleDbCommand objCommande = null;
			OleDbDataReader objReader = null;
			string fsrIndiceSanitaire = default;
			bool blnEnListe = false;
			string strCumulValeursSasCodes = default;
			string strSQL;
			int IntNbKTimes, IntNbKMTimes, IntNbLTimes, IntNbMTimes, IntNbNTimes, IntNbCodes;

			// Read once and used both to open the output file and for the later MhM4i8amtc call,
			// so both refer to the same path.
			fsrIndiceSanitaire = (string) ERtVfDkgE(Config);
			// Starts true and is cleared by the first row read, so it stays true only when the
			// query returns no rows.
			blnEnListe = true;

			try
			{
				objStreamWriterErszrFile = new StreamWriter((string) gwOHkuo7h(fsrIndiceSanitaire, EncodedText.j("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA")), false, (Encoding) Ev99MSOlO());
				strSQL = EncodedText.j("UwBFAEwARQBDAFQAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACwAUwBVAE0AKABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwApACAAQQBTACAARQBSAFIAVQBTACwAUwBVAE0AKABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBJAE4ARAAsAFMAVQBNACgARQBSAFIAXwBWAEEAUgBDAE8ATQBQAEwAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBWAEEAUgBDAE8ATQBQACwAUwBVAE0AKABFAFIAUgBfAFMARQBRAFUARQBOAEMARQBNAEUATgBUACkAIABBAFMAIABFAFIAUgBTAEUAUQAsAFMAVQBNACgARQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkAKQAgAEEAUwAgAEUAUgBSAE4AQgBKAFAATQBTAEkAIABGAFIATwBNACAAUwBJAEkAUABTAF8ARQBYAFAAIABXAEgARQBSAEUAIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARgBPAFIATQBBAFQARABBAFQARQBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBGAEkATgBFAFMAUwBFAFIAUgBPAE4ATgBFACAASQBTACAATgBVAEwATAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkAIABJAFMAIABOAFUATABMACAAQQBOAEQAIABFAFIAUgBfAEQAQQBUAEUAUwBPAFIAUwBUAFIASQBDAFQAUwBVAFAAUABNAFMASQAgAEkAUwAgAE4AVQBMAEwAIABHAFIATwBVAFAAIABCAFkAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACAATwBSAEQARQBSACAAQgBZACAATgBVAE0AUgBTAEEA");
				try
				{
					// A new connection is built from connectionString on each call and opened by
					// anrTVotB9 before the command runs.
					objConnectionACCESS = new OleDbConnection((string) connectionString);
					objCommande = new OleDbCommand(strSQL, objConnectionACCESS);
					anrTVotB9(objConnectionACCESS);
					objReader = (OleDbDataReader) ix(objCommande);

					while (B09FC68xp(objReader))
					{
						blnEnListe = false;
						// Reset for each row so codes from one row never carry into the next.
						strCumulValeursSasCodes = string.Empty;

						// Ordinals 2 to 6 are tested with jb before the matching named column is
						// read; when jb is true the count is 0 and nothing is appended. Each of
						// the five columns has its own code, 20 to 24, appended count times after
						// the same separator.
						IntNbKTimes = jb(objReader, 2) ? 0 : IPm4SBnP2N(riIP8hM6C(objReader, EncodedText.j("RQBSAFIAVQBTAA==")));
						for (int x1 = 0; x1 < IntNbKTimes; x1++)
							strCumulValeursSasCodes = (string) it(strCumulValeursSasCodes, EncodedText.j("OwA="), 20.ToString());

						IntNbKMTimes = jb(objReader, 3) ? 0 : IPm4SBnP2N(riIP8hM6C(objReader, EncodedText.j("RQBSAFIASQBOAEQA")));
						for (int x1 = 0; x1 < IntNbKMTimes; x1++)
							strCumulValeursSasCodes = (string) it(strCumulValeursSasCodes, EncodedText.j("OwA="), 21.ToString());

						IntNbLTimes = jb(objReader, 4) ? 0 : IPm4SBnP2N(riIP8hM6C(objReader, EncodedText.j("RQBSAFIAVgBBAFIAQwBPAE0AUAA=")));
						for (int x1 = 0; x1 < IntNbLTimes; x1++)
							strCumulValeursSasCodes = (string) it(strCumulValeursSasCodes, EncodedText.j("OwA="), 22.ToString());

						IntNbMTimes = jb(objReader, 5) ? 0 : IPm4SBnP2N(riIP8hM6C(objReader, EncodedText.j("RQBSAFIAUwBFAFEA")));
						for (int x1 = 0; x1 < IntNbMTimes; x1++)
							strCumulValeursSasCodes = (string) it(strCumulValeursSasCodes, EncodedText.j("OwA="), 23.ToString());

						IntNbNTimes = jb(objReader, 6) ? 0 : IPm4SBnP2N(riIP8hM6C(objReader, EncodedText.j("RQBSAFIATgBCAEoAUABNAFMASQA=")));
						for (int x1 = 0; x1 < IntNbNTimes; x1++)
							strCumulValeursSasCodes = (string) it(strCumulValeursSasCodes, EncodedText.j("OwA="), 24.ToString());

						// With counts 2, 0, 1, 0 and 0 the total is 3, the codes are 20, 20, 22 in
						// that order, and the text "3" is placed in front of them.
						IntNbCodes = IntNbKTimes + IntNbKMTimes + IntNbLTimes + IntNbMTimes + IntNbNTimes;
						strCumulValeursSasCodes = (string) gwOHkuo7h(IntNbCodes.ToString(), strCumulValeursSasCodes);

						// The fixed format has five placeholders, filled by a named column of the
						// row, PrimaryCode with 2 and '0', Port with 4 and '0', a second named
						// column with 10 and '0', and the accumulated code string.
						fWB4NFo2xR(objStreamWriterErszrFile, EncodedText.j("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA="), new object[] {
							riIP8hM6C(objReader, EncodedText.j("RgBJAE4ARQBTAFMA")),
							cHe4MKyo9T(PrimaryCode, 2, '0'),
							cHe4MKyo9T(Port, 4, '0'),
							cHe4MKyo9T(riIP8hM6C(objReader, EncodedText.j("TgBVAE0AUgBTAEEA")).ToString(), 10, '0'),
							strCumulValeursSasCodes });
					}
				}
				finally
				{
					// Cleanup runs in reverse order of creation; the connection is closed only
					// when its State is Open, so if opening it failed there is nothing to close.
					if (objReader != null)
						iy(objReader);
					if (objCommande != null)
						iz(objCommande);
					if (! (objConnectionACCESS == null) && FbZ8sjPAK(objConnectionACCESS) == ConnectionState.Open)
						Jn54UrwlT5(objConnectionACCESS);
				}

				// The writer is closed and set to null before the empty check, so the file is no
				// longer held open when its path reaches MhM4i8amtc and the outer finally does not
				// act again.
				ijCZaNjsN(objStreamWriterErszrFile);
				objStreamWriterErszrFile = null;

				// Only when no row was read is the path passed to MhM4i8amtc.
				if (blnEnListe)
					MhM4i8amtc(gwOHkuo7h(fsrIndiceSanitaire, EncodedText.j("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA")));
			}
			finally
			{
				// Reached with a non-null writer only when an exception was thrown before the
				// normal close above.
				if (objStreamWriterErszrFile != null)
					ijCZaNjsN(objStreamWriterErszrFile);
			}
		}
    }
}

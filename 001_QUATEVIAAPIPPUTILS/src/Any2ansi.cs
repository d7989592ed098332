/*
 * Copies a text file line by line, reading and writing it with Encoding.Default, and returns 0 on
 * success or a small error code. The longer overload also filters lines by length, writes rejected
 * lines to a log file and reports counts through out parameters.
 */
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.UTILS
{
	public class Any2ansi
	{
		public Any2ansi()
		{
		}

		/// <summary>
		/// Returns 1 if the input cannot be opened, 2 if the output cannot, and 3 if the log cannot
		/// be opened or any read or write fails inside the loop; the finally blocks still close the
		/// output and the input.
		/// </summary>
		public int any2ansi(string sFicEnt, string sFicSor, string sFicLog, bool bIgnoreVide, int iLgMin, int iLgMax, out long lNbLu, out long lNbIgnore, out long lNbErr)
		{
			lNbLu = (lNbIgnore = (lNbErr = 0L));
			try
			{
				StreamReader streamReader = new StreamReader(sFicEnt, Encoding.Default);
				try
				{
					try
					{
						StreamWriter streamWriter = new StreamWriter(sFicSor, false, Encoding.Default);
						try
						{
							try
							{
								StreamWriter streamWriter2 = new StreamWriter(sFicLog, false, Encoding.Default);
								string text;
								while ((text = streamReader.ReadLine()) != null)
								{
									lNbLu += 1L;
									// Bounds are inclusive, and an empty line is copied when
									// iLgMin is 0, so bIgnoreVide only matters when iLgMin is at
									// least 1. Example: with iLgMin 1 and iLgMax 80, a
									// 90-character line is logged and counted in lNbErr.
									if (iLgMin <= text.Length && text.Length <= iLgMax)
									{
										streamWriter.WriteLine(text);
									}
									else if (bIgnoreVide && text.Length == 0)
									{
										lNbIgnore += 1L;
									}
									else
									{
										lNbErr += 1L;
										streamWriter2.WriteLine(text);
									}
								}
								streamWriter2.Close();
							}
							catch
							{
								return 3;
							}
						}
						finally
						{
							streamWriter.Close();
						}
					}
					catch
					{
						return 2;
					}
				}
				finally
				{
					streamReader.Close();
				}
			}
			catch
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Copies every line without filtering; returns 1 if the input cannot be opened and 2 on
		/// any output failure.
		/// </summary>
		public int any2ansi(string sFicEnt, string sFicSor)
		{
			try
			{
				StreamReader streamReader = new StreamReader(sFicEnt, Encoding.Default);
				try
				{
					try
					{
						StreamWriter streamWriter = new StreamWriter(sFicSor, false, Encoding.Default);
						string text;
						while ((text = streamReader.ReadLine()) != null)
						{
							streamWriter.WriteLine(text);
						}
						streamWriter.Close();
					}
					catch
					{
						return 2;
					}
				}
				finally
				{
					streamReader.Close();
				}
			}
			catch
			{
				return 1;
			}
			return 0;
		}
	}
}

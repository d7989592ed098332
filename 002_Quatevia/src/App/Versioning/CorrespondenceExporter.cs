/*
 * Splits a dotted version string into Major, Minor and Build, then optionally runs an import for a
 * directory and an export for a file, recording each path first. ParseVersion sets the version
 * parts before either step runs, and the directory step always comes before the file step.
 * Configuration and source path are held in object fields.
 */
using System.Windows.Forms;
using configuration;
using System.IO;
using System.Xml.Serialization;

namespace App.Versioning
{
	internal partial class CorrespondenceExporter
	{
		private const int MinOffset = 0;

		private const int MaxOffset = 150;

		private const int MinimumIndex = 0;

		private const int MaximumIndex = 150;

		public const int MaxEntryCount = 21;

		public const int VersionPartCount = 3;

		private object config;

		private object connectionString;

		private object cachedValue;

		private int argCount;

		private object currentSource;

		private int lastIndex;

		private int selectedIndex;

		private object loadedFile;

		private object errorState;

		private int dispatchCode;

		private int stepCounter;

		private object pendingResult;

		public object Major;

		public object Minor;

		public object Build;

		public object Suffix;

		public object Label;

		private static System.Comparison<FileInfo> FileOrder;

		public void SetConfiguration(configuration.OConfig value)
		{
			config = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public configuration.OConfig GetConfiguration()
		{
			return (configuration.OConfig)config;
		}

		public void SetSourcePath(string value)
		{
			connectionString = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ParseVersion(string version, string directory, string file)
		{
			// The indexing below needs at least three elements, or it throws
			// IndexOutOfRangeException.
			string[] strTabNomFic = (string[])SplitText(version, new char[1] { '.' });
			this.Major = strTabNomFic[0];
			this.Minor = strTabNomFic[1];
			this.Build = strTabNomFic[2];

			// An empty directory skips the import; Suffix is set before ImportRecordFiles runs.
			if (StringNotEquals(directory, string.Empty) && DirectoryExists(directory))
			{
				this.Suffix = directory;
				ImportRecordFiles();
			}

			// An empty file path skips the export; Label is set before ExportCorrespondence runs,
			// after any import above.
			if (StringNotEquals(file, string.Empty) && FileExists(file))
			{
				this.Label = file;
				ExportCorrespondence(file);
			}
		}
	}
}

/*
 * Splits a dot-separated endpoint into host, port and primary code fields, then runs a report
 * export for each non-empty name or target it receives. The configuration and source name are
 * stored in untyped fields and exposed through properties.
 */
namespace ConfigLoading {

	internal partial class ConfigLoader
    {
        #region Variables
        public const int MaxColumnCount = 21;
        public const int DefaultPhase = 3;
        private const int StartOffset = 0;
        private const int MaxOffset = 150;
        private const int BaseOffset = 0;
        private const int EndOffset = 150;
        #endregion

        #region Colonnes
        private object config;
        private object connectionString;
        private object pendingItem;
        private int pendingCount;
        private object lastEntry;
        private int retryCount;
        private int errorCount;
        private object sourceList;
        private object targetList;
        private int stateCode;
        private int phase;
        private object buffer;
        public object Host;
        public object Port;
        public object PrimaryCode;
        public object Name;
        public object Target;
        private static System.Comparison<System.IO.FileInfo> fileComparer;
        #endregion

        #region Accesseurs
        /// <summary>
        /// Stored as object and cast back on each read, so a null config reads as null.
        /// </summary>
        public configuration.OConfig Config
		{
			get
			{
				return (configuration.OConfig)config;
			}
			set
			{
				config = value;
			}
		}

		/// <summary>
		/// Write-only, and the value lands in the connectionString field.
		/// </summary>
		public string SourceName
		{
			set
			{
				connectionString = value;
			}
		}
		#endregion

		#region Méthodes générées
		public void ParseEndpoint(string endpoint, string name, string target)
		{
			// The endpoint must hold at least three dot-separated parts or indexing parts[2]
			// throws; extra parts are ignored, so "a.b.c.d" gives Host "a", Port "b", PrimaryCode
			// "c".
			string[] parts = endpoint.Split(new char[]
			{
				'.'
			});
			Host = parts[0];
			Port = parts[1];
			PrimaryCode = parts[2];
			// A null or empty name skips the export and leaves Name unchanged; otherwise Name is
			// assigned before the export call.
			if (name != null && name != string.Empty)
			{
				Name = name;
				ExportSiisReport();
			}
			// Target is stored and also passed straight to the export.
			if (target != null && target != string.Empty)
			{
				Target = target;
				ExportConformityReport(target);
			}
		}
		#endregion

	}
}

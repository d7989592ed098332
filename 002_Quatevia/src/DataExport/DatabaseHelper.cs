/*
 * Splits a dotted version string into three public fields, then checks the given directory and
 * file paths, storing them in Prefix and Suffix and starting an import or a reconciliation export.
 * Config and SourceName only store values in private fields.
 */
using System;
using System.IO;

namespace DataExport {
   partial class DatabaseHelper {
      const int MinIndex = 0;
      const int MaxLength = 150;
      const int DefaultIndex = 0;
      const int DefaultMaxLength = 150;
      public const int MaxFieldCount = 21;
      public const int PartCount = 3;
      private object settings;
      private object sourceName;
      object cache;
      int cacheCount;
      object lastValue;
      int startIndex;
      int endIndex;
      object pendingValue;
      object pendingName;
      int retryCount;
      int maxRetries;
      object fallbackValue;
      public object FirstPart;
      public object MinorVersion;
      public object MajorVersion;
      public object Prefix;
      public object Suffix;
      private static Comparison<FileInfo> fileComparer;

      public configuration.OConfig Config {
         get { return (configuration.OConfig) settings; }
         set { settings = value; }
      }

      public string SourceName { set { sourceName = value; } }

      public void SplitParts(string version, string prefixDir, string suffixFile) {
         string[] parts;
         // The cast and the indexing need SplitText to return a string array with at least three
         // elements; with fewer, IndexOutOfRangeException is thrown.
         if (AlwaysTrue()) { parts = (string[]) SplitText(version, new char[] { '.' }); FirstPart = parts[0]; MinorVersion = parts[1]; MajorVersion = parts[2];
            if (UBQ8Unomf(prefixDir, string.Empty)) { if (DirectoryExists(prefixDir)) { Prefix = prefixDir; ImportSiipsFiles(); } }
            // The prefix import has already run by this point, so this early return keeps it.
            if (!UBQ8Unomf(suffixFile, string.Empty)) { return; }
         }
         // Suffix is set, and the export run, only for an existing file.
         if (FileExists(suffixFile)) { Suffix = suffixFile; ExportReconciliation(suffixFile); }
      }
   }
}

/*
 * Holds a configuration object, a label and the pieces of a dot-separated name. SplitName drives
 * the work: it stores the first three pieces of the name in public fields, then, if their checks
 * pass, records a category directory and calls RefreshCategory, and records a file path and calls
 * ExportReconciliation.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace DataAccessHelpers
{
    internal partial class ReconciliationExporter
    {
        private const int MinSegmentLength = 0;
        private const int MaxSegmentLength = 150;

        private const int MinNameLength = 0;

        private const int MaxNameLength = 150;

        public const int MaxFieldCount = 21;

        public const int PartCount = 3;

        private object activeConfig;

        private object connectionString;

        private object arguments;

        private int argumentCount;

        private object pendingMark;

        private int startIndex;

        private int endIndex;

        private object scratchValue;

        private object fallbackValue;

        private int retryCount;

        private int sequenceNumber;

        private object tagValue;

        public object FirstPart;

        public object Year;

        public object Month;

        public object Category;

        public object Suffix;

        private static Comparison<FileInfo> FileOrder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetConfig(configuration.OConfig config)
        {
            // Stored as object. GetConfig casts it back to OConfig, so a null set here comes back
            // as null.
            activeConfig = config;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public configuration.OConfig GetConfig()
        {
            return (configuration.OConfig)activeConfig;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetLabel(string label)
        {
            connectionString = label;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SplitName(string name, string categoryDirectory, string filePath)
        {
            // The split result needs at least three elements, or the indexing below throws
            // IndexOutOfRangeException. For example, "a.b.c.d" gives FirstPart "a", Year "b" and
            // Month "c", and "d" is ignored.
            string[] parts = (string[])SplitString(name, new char[] { '.' });
            FirstPart = parts[0];
            Year = parts[1];
            Month = parts[2];

            // Category changes and RefreshCategory runs only when both checks pass. Otherwise
            // Category keeps its earlier value.
            if (StringsDiffer(categoryDirectory, string.Empty) && DirectoryExists(categoryDirectory))
            {
                Category = categoryDirectory;
                RefreshCategory();
            }

            // Runs after the category step. Suffix is updated and ExportReconciliation receives
            // filePath only when both checks pass.
            if (StringsDiffer(filePath, string.Empty) && FileExists(filePath))
            {
                Suffix = filePath;
                ExportReconciliation(filePath);
            }
        }
    }
}

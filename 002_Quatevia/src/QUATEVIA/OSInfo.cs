/*
 * Reports the operating system from Environment.OSVersion and, for the product type, from the
 * Win32 GetVersionEx call in kernel32. GetOSName maps the major and minor version numbers to a
 * Windows name, GetOSProductType fills a native version structure and reads its product byte, and
 * GetOSServicePack returns the service pack text. The methods share no state and can be called in
 * any order.
 */
using System;
using System.Runtime.InteropServices;

namespace QUATEVIA
{
    /// <summary>
    /// Informations sur le système d'exploitation : nom, type de produit (poste de travail ou
    /// serveur, sous Windows), service pack et numéros de version.
    /// </summary>
    public static class OSInfo
    {
        public static int OSMajorVersion { get { return Environment.OSVersion.Version.Major; } }
        public static int OSMinorVersion { get { return Environment.OSVersion.Version.Minor; } }
        public static int OSRevisionVersion { get { return Environment.OSVersion.Version.Revision; } }

        /// <summary>Nom du système (ex. "Windows 7") ; hors Windows, le nom de la plate-forme.</summary>
        public static string GetOSName()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return Environment.OSVersion.Platform.ToString();
            // Major and minor form one key, so version 6.1 gives 61 (Windows 7) and version 10.0
            // gives 100 (Windows 10).
            switch (OSMajorVersion * 10 + OSMinorVersion)
            {
                case 50: return "Windows 2000";
                case 51: return "Windows XP";
                case 52: return "Windows Server 2003";
                case 60: return "Windows Vista";
                case 61: return "Windows 7";
                case 62: return "Windows 8";
                case 63: return "Windows 8.1";
                case 100: return "Windows 10";
                default: return "Windows NT " + OSMajorVersion + "." + OSMinorVersion;
            }
        }

        /// <summary>Type de produit Windows (poste de travail, contrôleur de domaine, serveur) ; vide hors Windows.</summary>
        public static string GetOSProductType()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return string.Empty;
            OSVERSIONINFOEX v = new OSVERSIONINFOEX();
            // The structure size must be set before the call so that GetVersionEx knows which
            // structure it receives.
            v.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            // A failed call gives an empty string, as on a non-Windows platform.
            if (!GetVersionEx(ref v))
                return string.Empty;
            // Product types other than 1, 2 and 3 also give an empty string.
            switch (v.wProductType)
            {
                case 1: return "Workstation";
                case 2: return "Domain Controller";
                case 3: return "Server";
                default: return string.Empty;
            }
        }

        public static string GetOSServicePack()
        {
            return Environment.OSVersion.ServicePack;
        }

        /// <summary>
        /// The sequential Unicode layout makes the fields match the native wide structure, with the
        /// 128-character service pack buffer held inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string szCSDVersion;
            public short wServicePackMajor, wServicePackMinor, wSuiteMask;
            public byte wProductType, wReserved;
        }

        /// <summary>
        /// With CharSet.Unicode the call binds to the wide-character GetVersionExW entry point.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);
    }
}

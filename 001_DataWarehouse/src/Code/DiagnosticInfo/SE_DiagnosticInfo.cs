/*
 * Data-only shapes for a diagnostic report about one league match: environment, application name
 * and version, the statisticians with their roles, tests and device information, plus a separate
 * set of machine details held as text. No type here has behaviour, and every member is an
 * auto-property with no initializer.
 */
using DataObjects;
using System;
using System.Collections.Generic;

namespace Code.DiagnosticInfo
{
    public class Statistician
    {
        public string statisticanId { get; set; }
        public Role role { get; set; }
    }

    public class SE_DiagnosticInfo
    {
        public int leagueId { get; set; }
        public int matchId { get; set; }
        public string environment { get; set; }
        /// <summary>
        /// With no initializer, the list stays null until assigned, so iterate it only after a null
        /// check.
        /// </summary>
        public List<Statistician> statisticians { get; set; }
        public string applicationName { get; set; }
        public string applicationVersion { get; set; }
        public List<Test> tests { get; set; }
        public List<DeviceInformation> deviceinformation { get; set; }
    }

    /// <summary>
    /// Memory and disk sizes are strings like every other member here, so comparing them needs
    /// parsing first.
    /// </summary>
    public class LS_SystemInfo
    {
        public string OperatingSystem { get; set; }
        public string OperatingSystemLanguage { get; set; }
        public string Processor { get; set; }
        public string ScreenSize { get; set; }
        public string LocalIPAddress { get; set; }
        public string DeviceName { get; set; }
        public string Region { get; set; }
        public string ShortDateFormat { get; set; }
        public string ShortTimeFormat { get; set; }
        public string LongDateFormat { get; set; }
        public string LongTimeFormat { get; set; }
        public string TotalMemory { get; set; }
        public string FreeMemory { get; set; }
        public string TotalDiskSize { get; set; }
        public string FreeDiskSize { get; set; }
    }
}

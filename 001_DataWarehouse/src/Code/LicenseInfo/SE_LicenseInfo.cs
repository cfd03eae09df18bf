/*
 * Nested shapes for a license lookup reply: SE_LicenseInfo wraps a Response, whose Data carries
 * the license payload and its signature as two plain strings. LicenseDataRAW describes a license's
 * code, product, expiry, options and matches, but nothing in these types links it to Data, and the
 * licenseData string stays unparsed. Members are auto-properties without initializers, so absent
 * lists and objects stay null.
 */
using System.Collections.Generic;

namespace Code.LicenseInfo
{
    public class LicenseOption
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class Image
    {
        public string url { get; set; }
        public string type { get; set; }
    }

    /// <summary>
    /// Local time and UTC time are kept as separate strings, and no conversion between them happens
    /// here.
    /// </summary>
    public class Match
    {
        public int competitionId { get; set; }
        public int matchId { get; set; }
        public int matchNumber { get; set; }
        public string matchName { get; set; }
        public string competitionName { get; set; }
        public string competitionNameInternational { get; set; }
        public string matchTime { get; set; }
        public string matchTimeUTC { get; set; }
        public string externalId { get; set; }
        public string streamKey { get; set; }
        public string homeTeamName { get; set; }
        public string homeTeamNameInternational { get; set; }
        public string homeTeamCode { get; set; }
        public string awayTeamName { get; set; }
        public string awayTeamNameInternational { get; set; }
        public string awayTeamCode { get; set; }
        public string venueName { get; set; }
        public List<Image> images { get; set; }
    }

    public class LicenseDataRAW
    {
        public string licenseCode { get; set; }
        public string name { get; set; }
        /// <summary>
        /// This is an int rather than a bool, so any value, not just 0 or 1, is stored as given.
        /// </summary>
        public int isBackup { get; set; }
        public string product { get; set; }
        public string sport { get; set; }
        public string expiryDate { get; set; }
        public string generationData { get; set; }
        public string adminPassword { get; set; }
        public List<LicenseOption> licenseOptions { get; set; }
        public List<Match> matches { get; set; }
    }

    public class Data
    {
        public int mc { get; set; }
        public string licenseData { get; set; }
        public string licenseSignature { get; set; }
    }

    /// <summary>
    /// status, error and errormessage sit beside data, and data is null unless set.
    /// </summary>
    public class Response
    {
        public string status { get; set; }
        public Data data { get; set; }
        public string error { get; set; }
        public string errormessage { get; set; }
    }

    public class SE_LicenseInfo
    {
        public Response response { get; set; }
    }
}

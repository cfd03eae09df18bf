/*
 * Shapes for a pre-match reply: SE_PrematchInfo wraps a Response holding Meta and Data, and Data
 * gathers match information, setup rules, officials, standings and a list of matches.
 * MatchInformation in turn nests the venue and Teams, and each Team in Teams carries details,
 * competition and conference win-loss counts, players and staff. Only
 * Setup.customEfficiencyFormula has an initializer. Other reference members stay null until set,
 * and numeric members read 0.
 */
using System.Collections.Generic;
using System.IO;
using DataObjects;

namespace Code.PrematchInfo
{
    #region Venue
    public class Venue
    {
        public string venueName { get; set; }

        public string venueCode { get; set; }

        public string locationName { get; set; }

        public int venueId { get; set; }

        public string externalId { get; set; }

        public string countryCode { get; set; }

        public string countryCodeIOC { get; set; }

        public string country { get; set; }

        /// <summary>
        /// These are value types, so a venue with no coordinates reads as 0, 0 and cannot be told
        /// apart from a real point at that position.
        /// </summary>
        public double latitude { get; set; }

        public double longitude { get; set; }

        public string surfaceName { get; set; }

        public string venueNickname { get; set; }

        /// <summary>
        /// This likewise defaults to 0 when no capacity is set.
        /// </summary>
        public int seatingCapacity { get; set; }

        public string venueNameInternational { get; set; }

        public string venueCodeInternational { get; set; }

        public string venueNicknameInternational { get; set; }

        public string suburb { get; set; }

        public string timezone { get; set; }
    }

    #endregion

    #region Team

    /// <summary>
    /// Team identity and naming fields. gsId is typed object, so it holds whatever value is
    /// assigned, and readers must check its runtime type.
    /// </summary>
    public class Details
    {
        public string teamName { get; set; }
        public int teamId { get; set; }
        public string externalId { get; set; }
        public string internationalReference { get; set; }
        public string teamNickname { get; set; }
        public string teamCode { get; set; }
        public string countryCode { get; set; }
        public string countryCodeIOC { get; set; }
        public string country { get; set; }
        public string website { get; set; }
        public string teamNameInternational { get; set; }
        public string teamNicknameInternational { get; set; }
        public string teamCodeInternational { get; set; }
        public int isExhibition { get; set; }
        public object gsId { get; set; }
    }

    /// <summary>
    /// sWins and sLosses are public fields, not properties, so code that reflects over properties
    /// alone will not see them.
    /// </summary>
    public class CompetitionStatistics
    {
        public int sWins;
        public int sLosses;
    }

    /// <summary>
    /// It has the same two public fields as CompetitionStatistics but is a separate type, so a
    /// value of one cannot be assigned to the other.
    /// </summary>
    public class ConferenceStatistics
    {
        public int sWins;
        public int sLosses;
    }

    #endregion

    #region Player

    public class Player
    {
        public int pno { get; set; }
        public string firstName { get; set; }
        public string familyName { get; set; }
        public string TVName { get; set; }
        public string scoreboardName { get; set; }
        public string internationalFirstName { get; set; }
        public string internationalFamilyName { get; set; }
        public string namePronunciation { get; set; }
        public string nickName { get; set; }
        public int personId { get; set; }
        public string externalId { get; set; }
        public string internationalReference { get; set; }
        public string nationalityCode { get; set; }
        public string nationalityCodeIOC { get; set; }
        public string nationality { get; set; }
        public string sportCountry { get; set; }
        public string sportCountryCode { get; set; }
        public string website { get; set; }
        /// <summary>
        /// Nullable, so an unknown starter state (null) stays distinct from a confirmed non-starter
        /// (false).
        /// </summary>
        public bool? isStarter { get; set; }
        /// <summary>
        /// Shirt numbers are strings, so values such as "0" and "00" remain distinct and leading
        /// zeros survive.
        /// </summary>
        public string shirtNumber { get; set; }
        public string homeShirtNumber { get; set; }
        public string awayShirtNumber { get; set; }
        public string playingPosition { get; set; }
        public string dob { get; set; }
        public string gender { get; set; }
        /// <summary>
        /// A double, so an unset player reads as having a height of 0.
        /// </summary>
        public double height { get; set; }
        public object gsId { get; set; }
    }

    #endregion

    #region Staff

    /// <summary>
    /// Person and role fields for team staff. Here isCoach is object and isOfficial is string,
    /// whereas Official declares them as string and int.
    /// </summary>
    public class Staff
    {
        public string staffType { get; set; }
        public string subStaffType { get; set; }
        public int staffOrder { get; set; }
        public object isCoach { get; set; }
        public string isOfficial { get; set; }
        public string shirtNumber { get; set; }
        public string firstName { get; set; }
        public string familyName { get; set; }
        public string TVName { get; set; }
        public string scoreboardName { get; set; }
        public string internationalFirstName { get; set; }
        public string internationalFamilyName { get; set; }
        public string nationalityCode { get; set; }
        public string nationalityCodeIOC { get; set; }
        public string nationality { get; set; }
        public string sportCountry { get; set; }
        public string sportCountryCode { get; set; }
        public string namePronunciation { get; set; }
        public string nickName { get; set; }
        public int personId { get; set; }
        public string externalId { get; set; }
        public string dob { get; set; }
        public object gsId { get; set; }
    }

    #endregion

    #region Teams

    /// <summary>
    /// details, both statistics objects and both lists are null until assigned, and teamNumber
    /// defaults to 0.
    /// </summary>
    public class Team
    {
        public Details details { get; set; }
        public CompetitionStatistics competitionStatistics { get; set; }
        public ConferenceStatistics conferenceStatistics { get; set; }
        public IList<Player> players { get; set; }
        public IList<Staff> staff { get; set; }
        public int teamNumber { get; set; }
    }

    /// <summary>
    /// Wrapper that holds the list of Team objects under a member also named teams.
    /// </summary>
    public class Teams
    {
        public IList<Team> teams { get; set; }
    }

    #endregion

    #region MatchInformation

    public class MatchInformation
    {
        /// <summary>
        /// Match, League and Competition are the DataObjects types; the Match in Code.LicenseInfo
        /// is a different type.
        /// </summary>
        public Match match { get; set; }
        public League league { get; set; }
        public Competition competition { get; set; }
        public Venue venue { get; set; }
        public Teams teams { get; set; }
    }

    #endregion

    #region Setup

    /// <summary>
    /// All six settings are ints and read 0 when unset.
    /// </summary>
    public class Periods
    {
        public int numberOfPeriods { get; set; }
        public int periodLength { get; set; }
        public int extraTime { get; set; }
        public int extraTimeLength { get; set; }
        public int numberOfTimeoutsAllowed { get; set; }
        public int numberOfSubstitutionsAllowed { get; set; }
    }

    public class Setup
    {
        public Periods periods { get; set; }
        public int pointsForWin { get; set; }
        public int pointsForWinTieBreak { get; set; }
        /// <summary>
        /// Initialized to empty, so a setup without a formula reads as "" rather than null unless
        /// null is assigned later.
        /// </summary>
        public string customEfficiencyFormula { get; set; } = string.Empty;
    }

    #endregion

    #region Officials

    /// <summary>
    /// It has the same person fields as Staff, but isCoach is a string and isOfficial an int, so
    /// copying between Official and Staff needs conversion for those two members.
    /// </summary>
    public class Official
    {
        public string staffType { get; set; }
        public string subStaffType { get; set; }
        public int staffOrder { get; set; }
        public string isCoach { get; set; }
        public int isOfficial { get; set; }
        public string shirtNumber { get; set; }
        public string firstName { get; set; }
        public string familyName { get; set; }
        public string TVName { get; set; }
        public string scoreboardName { get; set; }
        public string internationalFirstName { get; set; }
        public string internationalFamilyName { get; set; }
        public string nationalityCode { get; set; }
        public string nationalityCodeIOC { get; set; }
        public string nationality { get; set; }
        public string sportCountry { get; set; }
        public string sportCountryCode { get; set; }
        public string namePronunciation { get; set; }
        public string nickName { get; set; }
        public int personId { get; set; }
        public string externalId { get; set; }
        public string dob { get; set; }
        public object gsId { get; set; }
    }

    #endregion

    #region Standing

    /// <summary>
    /// The naming data and matchType are properties. From poolNumber on, the members are public
    /// fields, which property-only reflection skips.
    /// </summary>
    public class Standing
    {
        public string teamName { get; set; }
        public string teamNickname { get; set; }
        public string teamCode { get; set; }
        public string teamNameInternational { get; set; }
        public string teamNicknameInternational { get; set; }
        public string teamCodeInternational { get; set; }
        public int competitorId { get; set; }
        public string roundNumber { get; set; }
        public DataObjects.MatchType matchType { get; set; }
        public int poolNumber;
        public string phaseName;
        public int position;
        public int played;
        public int won;
        public int lost;
        public int drawn;
        /// <summary>
        /// A double, so fractional points such as 1.5 are stored exactly as given.
        /// </summary>
        public double standingPoints;
    }

    #endregion

    #region Data

    /// <summary>
    /// Shares its simple name with Code.LicenseInfo.Data, as Response does with
    /// Code.LicenseInfo.Response. A file importing both namespaces must qualify these names.
    /// </summary>
    public class Data
    {
        public MatchInformation matchInformation { get; set; }
        public Setup setup { get; set; }
        public IList<Official> officials { get; set; }
        public IList<Standing> standings { get; set; }
        /// <summary>
        /// Uses the same Match type as MatchInformation.match.
        /// </summary>
        public IList<Match> matches { get; set; }
    }

    /// <summary>
    /// Envelope data of the pre-match response; none of it is read.
    /// </summary>
    public class Meta
    {
    }

    public class Response
    {
        public Meta meta { get; set; }
        public Data data { get; set; }
    }

    public class SE_PrematchInfo
    {
        /// <summary>
        /// Root of the reply, and callers reach the content through response.data.
        /// </summary>
        public Response response { get; set; }
    }
    #endregion
}

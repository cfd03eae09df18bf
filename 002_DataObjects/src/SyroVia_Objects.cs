/*
 * Defines the JSON message shapes and the data nested inside them. Each message class derives from
 * BaseMessage and sets its type in its constructor. Plain classes such as Team, Player and Venue
 * form the payload trees. Most nested objects and lists are created up front, so a fresh message
 * serializes with empty structures instead of nulls. The box-score classes add read-only ratio
 * properties that are computed from their counters on each read and return 0 when the divisor is
 * 0, which avoids a decimal divide-by-zero exception. The enums at the end supply coded values
 * used by these classes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Objects.Messages;

namespace DataObjects
{
    /// <summary>
    /// One play-by-play event sent as a standalone message. Most fields use
    /// DefaultValueHandling.Include, so they are written even at default values such as 0, null or
    /// false, overriding a serializer setting that would drop defaults. The three audit timestamps
    /// and origMessageId use Ignore instead and are left out while at their defaults.
    /// </summary>
    public class Action : BaseMessage
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int messageId;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int actionNumber;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int teamNumber;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int pno;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public DateTime timeActual;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int gameSet;
        /// <summary>
        /// Starts as REGULAR. The field has no converter attribute, so its JSON form follows the
        /// serializer's own enum settings.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public GameSetType gameSetType = GameSetType.REGULAR;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string actionType;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public Success success;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string subType;
        /// <summary>
        /// Created empty so qualifiers can be added directly; it serializes as an empty array
        /// rather than null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public List<string> qualifiers = new List<string>();
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string value;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int previousAction;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int officialId;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public double startingZone;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public double endingZone;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public Side side;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string score1;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string score2;
        /// <summary>
        /// DateTime.MinValue equals default(DateTime), so with Ignore these three timestamps stay
        /// out of the JSON until each is set to any other time.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime edited = DateTime.MinValue;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime inserted = DateTime.MinValue;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime deleted = DateTime.MinValue;
        /// <summary>
        /// Omitted from the JSON while it is 0; any nonzero value is written.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int origMessageId;
        /// <summary>
        /// Defaults to true. Include makes a value set to false, the bool default, still appear in
        /// the output.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool forwardToClients = true;

        public Action()
        {
            this.type = MessageType.action;
        }
    }


    /// <summary>
    /// Every sub-object is created in the field initializers, so callers can set nested values such
    /// as match.matchId without allocating first. Unset parts serialize as empty objects, not null.
    /// </summary>
    public class MatchInformation : BaseMessage
    {
        public Competition competition = new Competition();
        public Venue venue = new Venue();
        public League league = new League();
        public Match match = new Match();
        public Pool pool = new Pool();
        public List<string> match_notes = new List<string>();

        public MatchInformation()
        {
            this.type = MessageType.matchInformation;
        }
    }

    public class Boxscore : BaseMessage
    {
        /// <summary>
        /// One entry per team; each BoxScore_Team holds match totals plus a list of per-set box
        /// scores.
        /// </summary>
        public List<BoxScore_Team> teams = new List<BoxScore_Team>();

        public Boxscore()
        {
            this.type = MessageType.boxscore;
        }
    }

    public class Standings : BaseMessage
    {
        /// <summary>
        /// Left null, unlike the other list fields in these messages. It must be assigned before
        /// items are added, and a fresh message serializes it as null.
        /// </summary>
        public List<Standing> standings;

        public Standings()
        {
            this.type = MessageType.standings;
        }

    }

    public class Setup : BaseMessage
    {
        public int messageId;
        /// <summary>
        /// Created up front, so set count, points to win and the allowance counts read 0 until
        /// filled.
        /// </summary>
        public Settings settings = new Settings();
        public Setup()
        {
            this.type = MessageType.setup;
        }
    }

    /// <summary>
    /// All members are scalars, so a new summary holds 0 and DateTime.MinValue until filled.
    /// </summary>
    public class Summary : BaseMessage
    {
        public int messageId;
        public DateTime timeActual;
        public DateTime timeEndActual;
        public int duration;
        public int durationActual;
        public int temperature;
        public int attendance;
        public Summary()
        {
            this.type = MessageType.summary;
        }
    }

    /// <summary>
    /// Live match state. status starts at ROSTERDEFINED, gameSetStatus at PENDING, and gameSet as a
    /// REGULAR set with current 0.
    /// </summary>
    public class Status : BaseMessage
    {
        public string clock;
        public int countdownRunning;
        public int possession;
        public int teamOnLeft;
        public MatchStatus status = MatchStatus.ROSTERDEFINED;

        public GameSet gameSet = new GameSet();

        public GameSetStatus gameSetStatus = GameSetStatus.PENDING;

        /// <summary>
        /// Starts empty. Nothing in this class fills it or checks its entries against teamNumber
        /// values.
        /// </summary>
        public List<Score> scores = new List<Score>();

        public Status()
        {
            this.type = MessageType.status;
        }
    }

    public class Ping : BaseMessage
    {
        /// <summary>
        /// Private backing field, so the value serializes only under the property name
        /// timestampdate.
        /// </summary>
        private DateTime _timestampdate;
        public DateTime timestampdate
        {
            get { return _timestampdate; }
            set { _timestampdate = value; }
        }
        public Ping()
        {
            this.type = MessageType.ping;
        }
    }

    /// <summary>
    /// Connection parameters sent as a message. Each value has a public field and a public property
    /// that read and write the same storage, so setting either one changes both.
    /// </summary>
    public class Parameters : BaseMessage
    {
        public string _types;
        public PlayByPlayOnConnect _playByPlayOnConnect;
        /// <summary>
        /// Starts at -1, so an unset value can be told apart from a 0 that was set.
        /// </summary>
        public int _fromMessageId = -1;

        public Parameters()
        {
            this.type = MessageType.parameters;
        }

        public string types
        {
            get { return this._types; }
            set { this._types = value; }
        }

        public PlayByPlayOnConnect playByPlayOnConnect
        {
            get { return this._playByPlayOnConnect; }
            set { this._playByPlayOnConnect = value; }
        }

        public int fromMessageId
        {
            get { return this._fromMessageId; }
            set { this._fromMessageId = value; }
        }
    }

    public class Officials : BaseMessage
    {
        public int messageId;
        /// <summary>
        /// Referees and operators are kept in separate lists, both created empty.
        /// </summary>
        public List<Referee> officials = new List<Referee>();
        public List<Operator> operators = new List<Operator>();

        public Officials()
        {
            this.type = MessageType.officials;
        }
    }

    public class Playbyplay : BaseMessage
    {
        /// <summary>
        /// Playbyplay_Action entries repeat Action's event fields but are not messages. They lack
        /// Action's JSON attributes, messageId, audit fields and forwarding flag.
        /// </summary>
        public List<Playbyplay_Action> actions = new List<Playbyplay_Action>();

        public Playbyplay()
        {
            this.type = MessageType.playbyplay;
        }
    }

    public class Teams : BaseMessage
    {
        public int messageId;
        public int gameSet;
        /// <summary>
        /// A list of any length; SyroViaMatch instead holds exactly two Team fields.
        /// </summary>
        public List<Team> teams = new List<Team>();

        public Teams()
        {
            this.type = MessageType.teams;
        }
    }

    /// <summary>
    /// Aggregate of the match parts, each paired with a bool flag that defaults to false. Nothing
    /// in this class sets the flags or ties them to the parts, so they change only when callers set
    /// them. Its type is IAmatchInformation, not matchInformation.
    /// </summary>
    public class SyroViaMatch : BaseMessage
    {

        public bool MatchInfoToUpdate;
        public bool SummaryToUpdate;
        public bool StatusToUpdate;
        public bool OfficialsToUpdate;
        public bool SetupToUpdate;
        /// <summary>
        /// A single flag for the two team fields below.
        /// </summary>
        public bool TeamsToUpdate;

        public MatchInformation matchInfo = new MatchInformation();
        public Summary matchsummary = new Summary();
        public Status matchstatus = new Status();
        public Officials officials = new Officials();
        public Setup matchsetup = new Setup();
        /// <summary>
        /// Two fixed team slots, both starting as empty Team objects with created sub-objects and
        /// lists.
        /// </summary>
        public Team team1 = new Team();
        public Team team2 = new Team();

        public SyroViaMatch()
        {
            this.type = MessageType.IAmatchInformation;
        }
    }

    public class Operator
    {
        public int personId;
        public string familyName;
        public string firstName;
        public string TVName;
        public string nickName;
        public string externalId;
        public string nationalityCode;
        public string nationalityCodeIOC;
        public string nationality;
        /// <summary>
        /// Writes the operator role by enum name. Staff.type has no such attribute.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public OperatorType type;
    }

    public class OverallStatistics
    {
        /// <summary>
        /// Win and loss counters. Team holds one for competition and one for conference statistics.
        /// </summary>
        public int sWins;
        public int sLosses;
    }

    public class Staff
    {
        public int personId;
        public string familyName;
        public string firstName;
        public string internationalFamilyName;
        public string internationalFirstName;
        public string scoreboardName;
        public string TVName;
        public string nickName;
        public string externalId;
        public string nationalityCode;
        public string nationalityCodeIOC;
        public string nationality;
        /// <summary>
        /// Defaults to COACH and carries no converter attribute, unlike Operator.type and
        /// Referee.type.
        /// </summary>
        public StaffType type = StaffType.COACH;
    }

    public class Playbyplay_Action
    {
        public int actionNumber;
        public int teamNumber;
        public int pno;
        public DateTime timeActual;
        /// <summary>
        /// Spelled gameset in lower case here, while Action uses gameSet; each spelling becomes the
        /// JSON key as written.
        /// </summary>
        public int gameset;
        public GameSetType gameSetType = GameSetType.REGULAR;
        public string actionType;
        public Success success;
        public string subType;
        /// <summary>
        /// Not initialized, so it stays null until assigned, unlike Action.qualifiers.
        /// </summary>
        public List<string> qualifiers;
        public string value;
        public int previousAction;
        public int officialId;
        public double startingZone;
        public double endingZone;
        public Side side;
        public string score1;
        public string score2;
    }

    /// <summary>
    /// Team-level counters for one set or for the whole match, plus read-only ratios computed from
    /// them on each read. The ratios are fractions, not values out of 100: 25 attacks with 5 net
    /// points give 0.2. They hold no cached state, so they always match the current counters. As
    /// public get-only properties they are serialized alongside the counters by default.
    /// </summary>
    public class BoxScore_TeamTotal
    {
        public int sAttackBlocked;
        public int sAttackBlockedCovered;
        public int sAttackError;
        public int sPointsFromAttack;
        public int sAttackNegative;
        public int sAttackPositive;
        public int sAttacks;
        public int sBallHandlingError;
        public int sBlockAssist;
        public int sBlockSolo;
        public int sBlockNegative;
        public int sBlockError;
        public int sBlockInvasion;
        /// <summary>
        /// sPointsFromBlock, sBlocks and sPoints are decimal while the other counters are int, so
        /// these three can hold fractional values.
        /// </summary>
        public decimal sPointsFromBlock;
        public int sBlockPoor;
        public int sBlockPositive;
        public decimal sBlocks;
        public int sDigError;
        public int sDigNegative;
        public int sDigVeryPoor;
        public int sDigPositive;
        public int sDigGood;
        public int sDigPerfect;
        public int sDigs;
        public int sFreeBallError;
        public int sFreeBallGood;
        public int sFreeBallNegative;
        public int sFreeBallVeryPoor;
        public int sFreeBallPositive;
        public int sFreeBalls;
        public int sFreeBallVeryPositive;
        public int sFreeBallPerfect;
        public decimal sPoints;
        public int sReceiveGood;
        public int sReceiveError;
        public int sReceiveNegative;
        public int sReceiveVeryPoor;
        public int sReceivePositive;
        public int sReceives;
        public int sReceivePerfect;
        public int sServeError;
        public int sServeNegative;
        public int sPointsFromServe;
        public int sServePositive;
        public int sServes;
        public int sServeVeryPositive;
        public int sServePoor;
        public int sSetError;
        public int sSetNegative;
        public int sSetVeryPoor;
        public int sSetGood;
        public int sSetPositive;
        public int sSets;
        public int sSetPerfect;
        /// <summary>
        /// Only the team total has this counter; BoxScore_Player has no field of this name.
        /// </summary>
        public int sReceptionErrorforTeam;
        public int sAssists;
        public int sSetAssist;

        /// <summary>
        /// Computes (points from attack − blocked − errors) / attacks. Example: 12 points, 2
        /// blocked and 4 errors over 30 attacks give 6 / 30 = 0.2. The result is negative when
        /// blocks and errors outnumber points. Casting to decimal before dividing keeps the
        /// fraction that int division would drop.
        /// </summary>
        public decimal sAttackEfficiency
        {
            get
            {
                if (sAttacks == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromAttack - sAttackBlocked - sAttackError) / (decimal)sAttacks;
                }
            }
        }

        /// <summary>
        /// Same formula and zero guard as sAttackEfficiency, so both return the same value.
        /// </summary>
        public decimal sAttackPercentage
        {
            get
            {
                if (sAttacks == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromAttack - sAttackBlocked - sAttackError) / (decimal)sAttacks;
                }
            }
        }

        /// <summary>
        /// The int sum is widened to decimal. There is no division, so no zero guard is needed.
        /// Example: 4 errors + 2 blocked = 6.
        /// </summary>
        public decimal sAttackErrorTotal
        {
            get
            {
                return (sAttackError + sAttackBlocked);
            }
        }

        /// <summary>
        /// Points only, with no deductions: 12 points over 30 attacks give 0.4.
        /// </summary>
        public decimal sAttackPositivity
        {
            get
            {
                if (sAttacks == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromAttack) / (decimal)sAttacks;
                }
            }
        }

        /// <summary>
        /// Works in decimal because sBlocks and sPointsFromBlock are decimal; the int counters are
        /// widened. Example: 8 points, 2 positive, 1 invasion and 1 error over 10 blocks give (8 −
        /// 2 − 2) / 10 = 0.4.
        /// </summary>
        public decimal sBlockEfficiency
        {
            get
            {
                if (sBlocks == 0)
                {
                    return 0;
                }
                else
                {
                    return (sPointsFromBlock - sBlockPositive - (sBlockInvasion + sBlockError)) / sBlocks;
                }
            }
        }

        /// <summary>
        /// Returns early on zero digs; otherwise it computes (positive − errors) / digs, e.g. (15 −
        /// 5) / 40 = 0.25. The other dig grades are not used.
        /// </summary>
        public decimal sDigEfficiency
        {
            get
            {
                if (sDigs == 0)
                {
                    return 0;
                }
                return (decimal)(sDigPositive - sDigError) / (decimal)sDigs;
            }
        }

        /// <summary>
        /// The only rounded ratio, rounded to 3 places with Math.Round's default midpoint-to-even
        /// rule. Example: 3 perfect + 2 positive − (1 very poor + 1 error) = 3 over 7 free balls
        /// gives 0.428571… → 0.429.
        /// </summary>
        public decimal sFreeBallEfficiency
        {
            get
            {
                if (sFreeBalls == 0)
                {
                    return Math.Round((decimal)0, 3);
                }
                else
                {
                    return Math.Round((decimal)(sFreeBallPerfect + sFreeBallPositive - (sFreeBallVeryPoor + sFreeBallError)) / (decimal)sFreeBalls, 3);
                }
            }
        }

        /// <summary>
        /// Receptions minus errors, with no guard and no rounding. Example: 50 − 4 = 46; the result
        /// is negative if errors exceed receptions.
        /// </summary>
        public int sReceive0
        {
            get
            {
                return sReceives - sReceiveError;
            }
        }

        /// <summary>
        /// Returns 0 when sFreeBalls is 0, whatever the reception counts are. Otherwise it computes
        /// (perfect + positive receptions) / sFreeBalls, e.g. (10 + 8) / 36 = 0.5.
        /// </summary>
        public decimal sReceiveEfficiency
        {
            get
            {
                if (sFreeBalls == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceivePerfect + sReceivePositive) / (decimal)sFreeBalls;
                }
            }
        }

        /// <summary>
        /// Perfect receptions over all receptions: 9 of 36 gives 0.25.
        /// </summary>
        public decimal sReceiveExcellentPercentage
        {
            get
            {
                if (sReceives == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceivePerfect) / (decimal)sReceives;
                }
            }
        }

        /// <summary>
        /// Perfect plus positive receptions over all receptions: (9 + 9) / 36 = 0.5.
        /// </summary>
        public decimal sReceivePositivePercentage
        {
            get
            {
                if (sReceives == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceivePerfect + sReceivePositive) / (decimal)sReceives;
                }
            }
        }
        /// <summary>
        /// Ratio form of sReceive0, unrounded: (36 − 3) / 36 ≈ 0.9167.
        /// </summary>
        public decimal sReceivePercentage
        {
            get
            {
                if (sReceives == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceives - sReceiveError) / (decimal)sReceives;
                }
            }
        }
        /// <summary>
        /// Serve points plus positive and very positive serves over all serves: (3 + 4 + 1) / 20 =
        /// 0.4. Negative and poor serves are not subtracted.
        /// </summary>
        public decimal sServeEfficiency
        {
            get
            {
                if (sServes == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromServe + sServePositive + sServeVeryPositive) / (decimal)sServes;
                }
            }
        }
        /// <summary>
        /// Serves without error over all serves: (20 − 2) / 20 = 0.9.
        /// </summary>
        public decimal sServePercentage
        {
            get
            {
                if (sServes == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sServes - sServeError) / (decimal)sServes;
                }
            }
        }

        /// <summary>
        /// Serve points only: 3 over 20 serves gives 0.15.
        /// </summary>
        public decimal sServePositivity
        {
            get
            {
                if (sServes == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromServe) / (decimal)sServes;
                }
            }
        }

        /// <summary>
        /// Uses sSetAssist, not sAssists: 12 over 48 sets gives 0.25.
        /// </summary>
        public decimal sSetPercentage
        {
            get
            {
                if (sSets == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sSetAssist) / (decimal)sSets;
                }
            }
        }
        /// <summary>
        /// Computes (perfect + positive − (errors + very poor)) / sets: (10 + 14 − (2 + 4)) / 48 =
        /// 0.375.
        /// </summary>
        public decimal sSetEfficiency
        {
            get
            {
                if (sSets == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sSetPerfect + sSetPositive - (sSetError + sSetVeryPoor)) / (decimal)sSets;
                }
            }
        }

    }

    /// <summary>
    /// Per-player counters keyed by pno. It has the same ratio properties as BoxScore_TeamTotal,
    /// with the same formulas, zero guards and rounding. A change to one class's formula does not
    /// carry over to the other.
    /// </summary>
    public class BoxScore_Player
    {
        public int pno;
        public int sAttackBlocked;
        public int sAttackBlockedCovered;
        public int sAttackError;
        public int sPointsFromAttack;
        public int sAttackNegative;
        public int sAttackPositive;
        public int sAttacks;
        public int sBallHandlingError;
        public int sBlockAssist;
        public int sBlockSolo;
        public int sBlockNegative;
        public int sBlockError;
        public int sBlockInvasion;
        public decimal sPointsFromBlock;
        public int sBlockPoor;
        public int sBlockPositive;
        public decimal sBlocks;
        public int sDigError;
        public int sDigNegative;
        public int sDigVeryPoor;
        public int sDigPositive;
        public int sDigGood;
        public int sDigPerfect;
        public int sDigs;
        public int sFreeBallError;
        public int sFreeBallGood;
        public int sFreeBallNegative;
        public int sFreeBallVeryPoor;
        public int sFreeBallPositive;
        public int sFreeBallPerfect;
        public int sFreeBalls;
        public int sFreeBallVeryPositive;
        public decimal sPoints;
        public int sReceiveGood;
        public int sReceiveError;
        public int sReceiveNegative;
        public int sReceiveVeryPoor;
        public int sReceivePositive;
        public int sReceives;
        public int sReceivePerfect;
        public int sServeError;
        public int sServeNegative;
        public int sPointsFromServe;
        public int sServePositive;
        public int sServes;
        public int sServeVeryPositive;
        public int sServePoor;
        public int sSetError;
        public int sSetNegative;
        public int sSetVeryPoor;
        public int sSetGood;
        public int sSetPositive;
        public int sSets;
        public int sSetPerfect;

        public int sAssists;
        public int sSetAssist;

        /// <summary>
        /// Example: 5 points, 1 blocked and 1 error over 12 attacks give 3 / 12 = 0.25. Zero
        /// attacks give 0 instead of an exception.
        /// </summary>
        public decimal sAttackEfficiency
        {
            get
            {
                if (sAttacks == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromAttack - sAttackBlocked - sAttackError) / (decimal)sAttacks;
                }
            }
        }

        /// <summary>
        /// Returns the same value as sAttackEfficiency.
        /// </summary>
        public decimal sAttackPercentage
        {
            get
            {
                if (sAttacks == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromAttack - sAttackBlocked - sAttackError) / (decimal)sAttacks;
                }
            }
        }

        public decimal sAttackErrorTotal
        {
            get
            {
                return (sAttackError + sAttackBlocked);
            }
        }

        /// <summary>
        /// 5 points over 12 attacks ≈ 0.4167, unrounded.
        /// </summary>
        public decimal sAttackPositivity
        {
            get
            {
                if (sAttacks == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromAttack) / (decimal)sAttacks;
                }
            }
        }

        /// <summary>
        /// Decimal throughout: 3 points, 1 positive and no invasions or errors over 4 blocks give
        /// 0.5.
        /// </summary>
        public decimal sBlockEfficiency
        {
            get
            {
                if (sBlocks == 0)
                {
                    return 0;
                }
                else
                {
                    return (sPointsFromBlock - sBlockPositive - (sBlockInvasion + sBlockError)) / sBlocks;
                }
            }
        }

        /// <summary>
        /// (6 positive − 2 errors) / 16 digs = 0.25.
        /// </summary>
        public decimal sDigEfficiency
        {
            get
            {
                if (sDigs == 0)
                {
                    return 0;
                }
                return (decimal)(sDigPositive - sDigError) / (decimal)sDigs;
            }
        }

        /// <summary>
        /// Rounded to 3 places: (1 + 1 − 0) / 3 = 0.666… → 0.667.
        /// </summary>
        public decimal sFreeBallEfficiency
        {
            get
            {
                if (sFreeBalls == 0)
                {
                    return Math.Round((decimal)0, 3);
                }
                else
                {
                    return Math.Round((decimal)(sFreeBallPerfect + sFreeBallPositive - (sFreeBallVeryPoor + sFreeBallError)) / (decimal)sFreeBalls, 3);
                }
            }
        }

        /// <summary>
        /// Unguarded difference, e.g. 20 − 2 = 18; negative if errors exceed receptions.
        /// </summary>
        public int sReceive0
        {
            get
            {
                return sReceives - sReceiveError;
            }
        }

        /// <summary>
        /// Divides by the player's own sFreeBalls, so a player with receptions but no free balls
        /// gets 0.
        /// </summary>
        public decimal sReceiveEfficiency
        {
            get
            {
                if (sFreeBalls == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceivePerfect + sReceivePositive) / (decimal)sFreeBalls;
                }
            }
        }

        public decimal sReceiveExcellentPercentage
        {
            get
            {
                if (sReceives == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceivePerfect) / (decimal)sReceives;
                }
            }
        }

        public decimal sReceivePositivePercentage
        {
            get
            {
                if (sReceives == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceivePerfect + sReceivePositive) / (decimal)sReceives;
                }
            }
        }
        /// <summary>
        /// (20 receptions − 2 errors) / 20 = 0.9.
        /// </summary>
        public decimal sReceivePercentage
        {
            get
            {
                if (sReceives == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sReceives - sReceiveError) / (decimal)sReceives;
                }
            }
        }
        /// <summary>
        /// (1 + 2 + 1) / 8 serves = 0.5.
        /// </summary>
        public decimal sServeEfficiency
        {
            get
            {
                if (sServes == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromServe + sServePositive + sServeVeryPositive) / (decimal)sServes;
                }
            }
        }
        /// <summary>
        /// (8 − 1) / 8 = 0.875.
        /// </summary>
        public decimal sServePercentage
        {
            get
            {
                if (sServes == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sServes - sServeError) / (decimal)sServes;
                }
            }
        }

        /// <summary>
        /// 1 serve point over 8 serves = 0.125.
        /// </summary>
        public decimal sServePositivity
        {
            get
            {
                if (sServes == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sPointsFromServe) / (decimal)sServes;
                }
            }
        }

        /// <summary>
        /// 5 set assists over 20 sets = 0.25.
        /// </summary>
        public decimal sSetPercentage
        {
            get
            {
                if (sSets == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sSetAssist) / (decimal)sSets;
                }
            }
        }
        /// <summary>
        /// (4 + 6 − (1 + 1)) / 20 = 0.4.
        /// </summary>
        public decimal sSetEfficiency
        {
            get
            {
                if (sSets == 0)
                {
                    return 0;
                }
                else
                {
                    return (decimal)(sSetPerfect + sSetPositive - (sSetError + sSetVeryPoor)) / (decimal)sSets;
                }
            }
        }

    }

    /// <summary>
    /// Box score for one set. gameSetType starts at REGULAR, and the players list and team total
    /// are created empty, so a new set serializes with zeroed counters.
    /// </summary>
    public class BoxScore_Set
    {
        public int gameSet;
        public GameSetType gameSetType = GameSetType.REGULAR;
        public List<BoxScore_Player> players = new List<BoxScore_Player>();

        public BoxScore_TeamTotal team = new BoxScore_TeamTotal();
    }

    /// <summary>
    /// Same shape as BoxScore_Set without the set fields. No code here derives it from the per-set
    /// entries.
    /// </summary>
    public class BoxScore_Totals
    {
        public List<BoxScore_Player> players = new List<BoxScore_Player>();

        public BoxScore_TeamTotal team = new BoxScore_TeamTotal();
    }

    /// <summary>
    /// Per-set player flags held as enums. An unset flag takes its enum's zero value, e.g. NO for
    /// Captain and Active.
    /// </summary>
    public class SetInformation
    {
        public Starter starter;
        public int positionOnCourt;
        public Captain captain;
        public Libero libero;
        public Active active;
        public HasPlayed hasPlayed;
    }

    public class Settings
    {
        public InConference inConference;
        public IsNeutralVenue isNeutralVenue;
        public int numberOfGameSet;
        /// <summary>
        /// Serialized under the key gameSetLenght, spelled exactly as the field.
        /// </summary>
        public int gameSetLenght;
        public int timeouts;
        public int substitutions;
        public int challenges;
        public int pointsForWin;
        public int pointsForWinTieBreak;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string customEfficiencyFormula = string.Empty;

    }

    public class DeviceInformation
    {
        /// <summary>
        /// A free string, not typed as DeviceInformationType.
        /// </summary>
        public string item;
        public string value;
    }

    public class Test
    {
        public string testType;
        public string testValue;
        public string testResult;
    }

    public class Statistician
    {
        public string firstName;
        public string familyName;
        public int statisticianId;
        public StatisticianType statisticianType;
    }

    /// <summary>
    /// intertnationalfamilyName and intertnationalfirstName become JSON keys exactly as spelled,
    /// unlike Staff's and Player's internationalFamilyName. type is written by enum name.
    /// </summary>
    public class Referee
    {
        public int personId;
        public string familyName;
        public string firstName;
        public string intertnationalfamilyName;
        public string intertnationalfirstName;
        public string TVName;
        public string nickName;
        public string externalId;
        public string nationalityCode;
        public string nationalityCodeIOC;
        public string nationality;
        [JsonConverter(typeof(StringEnumConverter))]
        public RefereeType type;
    }

    public class Commissioner
    {
        public int personId;
        public string familyName;
        public string firstName;
        public string TVName;
        public string nickName;
        public string externalId;
        public string nationalityCode;
        public string nationalityCodeIOC;
        public string nationality;
    }
    /// <summary>
    /// Team identity data. logo is left null until assigned.
    /// </summary>
    public class Detail
    {
        public string teamName;
        public string teamNameInternational;
        public int teamId;
        public string externalId;
        public string internationalReference;
        public string teamNickname;
        public string teamCode;
        public string teamCodeLong;
        public string teamCodeInternational;
        public string teamCodeLongInternational;
        public string teamColor;
        public string teamNicknameInternational;
        public string countryCode;
        public string countryCodeIOC;
        public string country;
        public string website;
        /// <summary>
        /// Typed as EnumTrueFalse, not bool, so an unset value is that enum's zero value.
        /// </summary>
        public EnumTrueFalse isExhibitiongame;
        public EnumTrueFalse isHomeCompetitor;
        public Dictionary<Size, Logo> logo;


    }
    /// <summary>
    /// setInformation starts empty, photo is null until assigned, and dob defaults to
    /// DateTime.MinValue.
    /// </summary>
    public class Player
    {
        public int pno;
        public int personId;
        public string familyName;
        public string firstName;
        public string internationalFamilyName;
        public string internationalFirstName;
        public string scoreboardName;
        public string TVName;
        public string nickName;
        public string website;
        public DateTime dob;
        public double height;
        public string externalId;
        public string internationalReference;
        /// <summary>
        /// A string, so the shirt number is kept exactly as given, including any leading zeros.
        /// </summary>
        public string shirtNumber;
        public string nationalityCode;
        public string nationalityCodeIOC;
        public string nationality;
        public Dictionary<Size, Logo> photo;
        public PlayerRole role;
        public List<SetInformation> setInformation = new List<SetInformation>();
    }

    public class Pool
    {
        public string poolName;
        public int poolNumber;
        public string externalId;
    }
    public class Match
    {
        public DateTime matchTime;
        public string matchName;
        public int matchNumber;
        public string phaseName;
        public int poolNumber;
        public string roundDescription;
        /// <summary>
        /// A string here and in Standing, while matchNumber and poolNumber are ints.
        /// </summary>
        public string roundNumber;
        public MatchType matchType;
        public string twitterHashtag;
        public int matchId;
        public string externalId;
        public InConference inConference;

    }
    public class League
    {
        public string leagueName;
        public string leagueAbbrev;
        public string leagueNameInternational;
        public string leagueAbbrevInternational;
        public int leagueId;
        public string externalId;
        public string countryCode;
        public string countryCodeIOC;
        public string country;
        public GeographicRegion geographicRegion;
        public Dictionary<Size, Logo> logo;

    }

    public class BoxScore_Team
    {
        public int teamNumber;
        /// <summary>
        /// total holds the match-wide figures; sets holds one BoxScore_Set per set, starting empty.
        /// </summary>
        public BoxScore_Totals total = new BoxScore_Totals();
        public List<BoxScore_Set> sets = new List<BoxScore_Set>();

    }

    /// <summary>
    /// detail, both statistics records and both lists are created up front, so a new Team
    /// serializes with empty structures.
    /// </summary>
    public class Team
    {
        public int teamNumber;
        public Detail detail = new Detail();
        public OverallStatistics competitionStatistics = new OverallStatistics();
        public OverallStatistics conferenceStatistics = new OverallStatistics();
        public List<Player> players = new List<Player>();
        public List<Staff> staff = new List<Staff>();

    }

    public class Standing
    {
        public string teamName;
        public string teamNickname;
        public string teamCode;
        public string teamNameInternational;
        public string teamNicknameInternational;
        public string teamCodeInternational;
        public int competitorId;
        public string roundNumber;
        public MatchType matchType;
        public int poolNumber;
        public string phaseName;
        public int position;
        public int played;
        public int won;
        public int lost;
        public int drawn;
        /// <summary>
        /// A double, so fractional points can be stored; the other counters are ints.
        /// </summary>
        public double standingPoints;

    }
    public class Venue
    {
        public string venueName;
        public string venueCode;
        public string venueNickname;
        public int venueId;
        public IsNeutralVenue isNeutralVenue;
        public string venueNameInternational;
        public string venueCodeInternational;
        public string venueNicknameInternational;
        public string externalId;
        public string countryCode;
        public string countryCodeIOC;
        public string country;
        public string suburb;
        public decimal latitude;
        public decimal longitude;
        public string surfaceName;
        public int seatingCapacity;
        public string timezone;

    }

    public class Logo
    {
        public Size size;
        public int bytes;
        public int width;
        public int height;
        public string url;
    }
    /// <summary>
    /// Running score and remaining allowances for one team; Status.scores holds these in a list.
    /// </summary>
    public class Score
    {
        public int teamNumber;
        public int setWon;
        public int matchPoints;
        public int setPoints;
        public int timeoutsRemaining;
        public int challengeRemaining;
        public int substitutionsRemaining;
    }

    public class Competition
    {
        public string competitionName;
        public string competitionAbbrev;
        public string competitionNameInternational;
        public string competitionAbbrevInternational;
        public Standard standard;
        public int competitionId;
        public string externalId;
        public string twitter;
        public Gender gender;
        public int year;
        public AgeGroup ageGroup;
        public Dictionary<Size, Logo> logo;
    }
    /// <summary>
    /// Used by Status. current stays 0 until a set number is assigned.
    /// </summary>
    public class GameSet
    {
        public int current;
        public GameSetType gameSetType = GameSetType.REGULAR;
    }

    //Enums
    public enum Active
    {
        /// <summary>
        /// NO is 0, the default for any unset Active field. Enum members number from 0 in
        /// declaration order, so reordering or inserting members changes the numeric values of any
        /// enum serialized as a number.
        /// </summary>
        NO,
        YES
    }

    /// <summary>
    /// Members take the values 0 to 7 in the order listed.
    /// </summary>
    public enum AdministrativeActionQualifiers
    {
        PREVGAME,
        TEAMLATE,
        EARLY,
        EQUIPMENT,
        VENUE,
        WEATHER,
        SPECTATOR,
        MEDICAL
    }

    /// <summary>
    /// The trailing comma after ADJUSTMENT is allowed, and the members are numbered 0 to 20.
    /// Action.actionType and subType are strings, so these values are not enforced there.
    /// </summary>
    public enum AdministrativeActionSubType
    {
        DELAYED,
        LOADED,
        READY,
        INPROGRESS,
        GAMESETBREAK,
        INTERRUPTED,
        CANCELLED,
        ABANDONED,
        RESCHEDULED,
        FINISHED,
        PROTESTED,
        COMPLETE,
        PENDING,
        STARTED,
        ENDED,
        CONFIRMED,
        UNRELIABLE,
        RELIABLE,
        START,
        STOP,
        ADJUSTMENT,


    }

    public enum AdministrativeActionType
    {
        STATUS,
        GAMESETSTATUS,
        CAPTURESTATUS,
        CLOCK
    }

    /// <summary>
    /// JUNIOR is 0, so it becomes Competition.ageGroup whenever that field is left unset.
    /// </summary>
    public enum AgeGroup
    {
        JUNIOR,
        SENIOR,
        MASTERS
    }

    public enum Captain
    {
        NO,
        YES
    }

    /// <summary>
    /// 19 members numbered 0 to 18, none of them referenced by the classes above.
    /// </summary>
    public enum DeviceInformationType
    {
        OS,
        DEVICE_NAME,
        PROCESSOR,
        LANGUAGE,
        SCREEN_SIZE,
        MEMORY,
        FREE_MEMORY,
        DISK_SIZE,
        FREE_DISK_SPACE,
        IP_ADDRESS,
        APP_LANGUAGE,
        INTERNET,
        REGION_NAME,
        SHORT_DATE,
        SHORT_TIME,
        LONG_TIME,
        SE_UTC_TIME,
        USER_PC_UTC_TIME,
        USER_PC_TIMEZONE
    }
}

/*
 * Names four message states.
 */
using Code.DiagnosticInfo;
using Code.LicenseInfo;
using Code.PrematchInfo;
using DataObjects;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;

namespace Code
{
    public enum MessageStatus
    {
        /// <summary>
        /// Starting at 1 gives SENDING 2, SENT 3 and WAITING 4, and the default value 0 matches no
        /// member.
        /// </summary>
        READY = 1,
        SENDING,
        SENT,
        WAITING,
    }
}

using GeniusSports.LiveStats.DataWarehouse.LiveStream.DataContracts;

namespace DataWarehouse.LiveStream.StreamingProtocol.ExtendedJson
{
    // The scoresheet's messages by their "type"; each carries its JSON members as they came, so
    // the server gets the message whole.

    public class TeamsMessage : IdMessageBase
    {
    }

    public class SetupMessage : IdMessageBase
    {
    }

    public class OfficialsMessage : IdMessageBase
    {
    }

    public class SummaryMessage : IdMessageBase
    {
    }

    public class ActionMessage : IdMessageBase
    {
    }
}

/*
 * Base for the message classes. It holds the message type, which is written to JSON as the enum
 * member's name rather than its number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DataObjects;

namespace Objects.Messages
{
    public class BaseMessage
    {

        private MessageType _type;
        [JsonConverter(typeof(StringEnumConverter))]
        public MessageType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

    }
}

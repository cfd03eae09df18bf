namespace Code
{
    /// <summary>
    /// The one message slot that the scoresheet's SendMessage fills and the publisher thread
    /// sends; both lock on the instance.
    /// </summary>
    public class ESPlugin_Message
    {
        public MessageStatus status = MessageStatus.WAITING;
        public string json = "";
        public string uniqueId = "";
    }
}

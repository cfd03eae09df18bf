/*
 * Message that carries a list of per-client connection records. Its constructor tags it with the
 * clientsinfo message type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DataObjects
{
    public class ClientsInfo : Objects.Messages.BaseMessage
    {
        public List<SyroViaClientInfo> syroViaClientsinfo = new List<SyroViaClientInfo>();
        public ClientsInfo()
        {
            this.type = MessageType.clientsinfo;
        }
    }
}

/*
 * Per-client connection record, declared outside any namespace, with public fields.
 */
using System;
using Newtonsoft.Json;

public class SyroViaClientInfo
{

    public string ClientIP;
    public string ClientPort;
    public DateTime ClientConnectionTime;
    public string[] SubscribedMessageTypes;

}

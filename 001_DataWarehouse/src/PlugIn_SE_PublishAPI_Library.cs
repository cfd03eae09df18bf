/*
 * Publishes plug-in JSON messages to a live stream server over a socket, and reports the server's
 * events back through SydaLio.DorviRia. LiveStreamClient_Open resets the flags, builds a client
 * for a game key and subscribes to its events before connecting. sendGeneric checks a message's
 * "$type" names, turns it into a typed message chosen by its "type" field, stamps its messageId
 * and sends it, setting waitingAck until the acknowledge, resend or disconnect handler clears it.
 * The endpoint, client, logger and last error are static and shared by every instance, while the
 * flags and uniqueId belong to each instance.
 */
using DataObjects;
using Code;
using DataWarehouse.LiveStream.DataContracts;
using DataWarehouse.LiveStream.StreamingProtocol.ExtendedJson;
using GeniusSports.Logging;
using GeniusSports.Logging.Log4Net;
using log4net;
using Objects;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Diagnostics;
using GeniusSports.LiveStats.Utils.Extensions;
using GeniusSports.LiveStats.DataWarehouse.LiveStream.Client;

class PlugIn_SE_PublishAPI_Library
{
    static string Streaming_BaseURL = "";
    static int Streaming_Port = 8000;
    static string SportType = "volleyball";
    static string ApplicationName = "SyroVia_VB_PLUGIN";
    static int SE_ExpectedMessageId=0;
    static string ErrorMessage = "";

    /// <summary>
    /// Short assembly names that a "$type" value may name, taken from the assemblies of
    /// TeamsMessage and IdMessageBase; HasOnlyMessageTypeNames rejects any other assembly.
    /// </summary>
    static readonly string[] MessageAssemblyNames =
    {
        typeof(TeamsMessage).Assembly.GetName().Name,
        typeof(GeniusSports.LiveStats.DataWarehouse.LiveStream.DataContracts.IdMessageBase).Assembly.GetName().Name
    };

    // Livestream
    static LiveStreamClient liveStreamClient;

    //Logging
    private static ILog _Logger;

    public SimpleTCP.SimpleTcpServer PLGServer;

    public string currentGameKey = string.Empty;

    public bool resendRequested = false;
    /// <summary>
    /// Set by a server resend request; isCompletlyConnected needs it in addition to authentication,
    /// and LiveStreamClient_Open clears it.
    /// </summary>
    public bool resendRequestedReceived = false;
    /// <summary>
    /// True from a send until the message is acknowledged, a resend is requested or the connection
    /// drops.
    /// </summary>
    public bool waitingAck = false;
    public bool messageAdded = false;

    /// <summary>
    /// Stores the settings in static fields, so creating another instance replaces the endpoint,
    /// port, application name and logger for all instances.
    /// </summary>
    public PlugIn_SE_PublishAPI_Library(ILog Server_Logger, string EndPointUrl, int StreamingPort, string WebCast_AppName)
    {
        _Logger = Server_Logger;
        _Logger.Info("Init PlugIn_SE_PublishAPI_Library Istance");
        
        Streaming_BaseURL = EndPointUrl;
        Streaming_Port = StreamingPort;
        ApplicationName = WebCast_AppName;


        SetupSE_Logging();
    }

    static void SetupSE_Logging()
    {
        // GetData returns null when no config path is set, so ToString would throw from the
        // constructor.
        var appConfigFile = AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE");
        LoggerManager.AddLogger(new Log4NetLoggerImplementation(appConfigFile.ToString(), true, true, "Log4Net"));
        LoggerManager.Start();
    }

    /// <summary>
    /// uniqueId of the message last passed to sendGeneric; the acknowledge handler forwards this
    /// value, not the acknowledged id.
    /// </summary>
    string uniqueId = "";

    /// <summary>
    /// The port is only read when LiveStreamClient_Open creates a connection, so the old client is
    /// closed first; the new port is stored even when closing throws, and false is then returned.
    /// </summary>
    public bool ChangeWebCastPort(int WebcastPort)
    {
        bool result = true;

        try 
        {
            LiveStreamClient_Close(true);
        }
        catch (Exception ex)
        {
            _Logger.Error("ChangeWebCastPort - Error while closing previous connections: " + ex.Message);
            result = false;
        }
        Streaming_Port = WebcastPort;
        return result;
    }

    /// <summary>
    /// Applies only to the next LiveStreamClient_Open; a connection that is already open is left as
    /// is.
    /// </summary>
    public bool ChangeWebCastUrl(string url)
    {
        Streaming_BaseURL = url;
        return true;
    }


    /// <summary>
    /// Disconnects and disposes the client but keeps the reference; forceCleanup is what sets it to
    /// null.
    /// </summary>
    public bool LiveStreamClient_Close(bool sendStatus)
    {
        if (liveStreamClient != null)
        {
            liveStreamClient.Disconnect();
            liveStreamClient.Dispose();
        }
        return true;
    }

    public bool LiveStreamClient_Open(string gameKey)
    {
        try
        {
            // Per-connection state is reset before the new client can raise events.
            currentGameKey = gameKey;
            waitingAck = false;
            messageAdded = false;
            resendRequestedReceived = false;

            _Logger.Info("SE_Thread: Init connection to SE"); 

            liveStreamClient = new LiveStreamClient(CreateLiveStreamConnection(), 60.Seconds(), gameKey, "publish", ApplicationName);
            liveStreamClient.Connected += LiveStreamClient_Connected;
            liveStreamClient.MessageAcknowledged += LiveStreamClient_MessageAcknowledged;
            liveStreamClient.Disconnected += LiveStreamClient_Disconnected;
            liveStreamClient.OutgoingMessagesQueued += LiveStreamClient_OutgoingMessagesQueued;
            // Handlers are attached before Connect so the events of this connection attempt are
            // not missed.
            liveStreamClient.MessageResendingRequested += LiveStreamClient_MessageResendingRequested;

            liveStreamClient.Connect();

            _Logger.Info("SE_Thread: Init Connection to SE - OK");
            return true;
        }
        catch (Exception ex)
        {
            // Connection failures return false and are logged at Info level.
            _Logger.Info("SE_Thread: Init Connection to SE - Error = " + ex.Message);
            return false;
        }

    }

    private void LiveStreamClient_MessageResendingRequested(object sender, FixtureMessageEventArgs e)
    {
        _Logger.Debug("LiveStreamClient_MessageResendingRequested from SE server");

        try
        {
            _Logger.Info("SE RESEND REQUESTED: " + e.MessageId.ToString() + " FOR: " + e.FixtureId);
            // Clearing waitingAck stops the caller waiting for an ack on the message being resent,
            // and resendRequestedReceived lets isCompletlyConnected report true.
            waitingAck = false;
            resendRequestedReceived = true;


            // The requested message id is passed on as text so the sender can supply that message
            // again.
            SydaLio.DorviRia.Send_RequestMessage(e.MessageId.ToString() ?? "");
        }
        catch (Exception exc)
        {
            _Logger.Fatal("Fatal Error: " + exc.ToString());
        }

    }

    private void LiveStreamClient_OutgoingMessagesQueued(object sender, FixtureMessageEventArgs e)
    {

        _Logger.Info("OUTGOING: " + e.MessageId.ToString() + " FOR: " + e.FixtureId);
    }

    private void LiveStreamClient_Connected(object sender, EventArgs e)
    {
        _Logger.Debug("LiveStreamClient_Connected to SE server " + e.ToString());

        // nel caso il ripristino della Connessione o la prima connessione avvenga prima dello scatto del timeout del WebCast invio il Reconnected e azzero l'error Message
        // che fa Scattare il Red di connessione syrovia 
        if (liveStreamClient.Authenticated)
        {
            _Logger.Info("Connected and AUTH to SE server");
            ErrorMessage = "";
            SydaLio.DorviRia.updateWebCastStatus(ESWebcastStatus.Connected);
        }
    }
    public bool isWaitingAck()
    {
        return waitingAck;
    }
    public bool isMessageAddedToQueue()
    {
        return messageAdded;
    }

    public bool isConnected()
    {
        if (liveStreamClient != null && liveStreamClient.Authenticated)
            return true;
        else 
            return false;
    }
    /// <summary>
    /// Needs, besides authentication, at least one resend request since the last
    /// LiveStreamClient_Open.
    /// </summary>
    public bool isCompletlyConnected()
    {
        if (liveStreamClient != null && liveStreamClient.Authenticated &&  resendRequestedReceived)
            return true;
        else
            return false;
    }
    public string getLastError()
    {
        return ErrorMessage;
    }

    private void LiveStreamClient_Disconnected(object sender, DisconnectEventArgs e)
    {
        _Logger.Info("LiveStreamClient_Disconnected - ErroKind: " + e.Message);

        SydaLio.DorviRia.updateWebCastStatus(ESWebcastStatus.Disconnected);
        // Kept for getLastError until the next authenticated connect clears it.
        ErrorMessage = e.Message;

        waitingAck = false;

        // nel caso ci sia un messaggio di Error Message lo Inoltro ad Arena
        if (ErrorMessage != null && !ErrorMessage.Equals(""))
        {
            SydaLio.DorviRia.Send_Webcast_Error("WEBCAST_ERROR", ErrorMessage);
        }
    }

    private void LiveStreamClient_MessageAcknowledged(object sender, FixtureMessageEventArgs e)
    {
        var client = (ILiveStreamClient)sender;

        waitingAck = false;

        // e.MessageId is only logged; the ack sent on uses the uniqueId of the latest sendGeneric.
        _Logger.Info("LAST SENT: " + client.LastSentMessageId + " LAST RECEIVED: " + e.MessageId);

        SydaLio.DorviRia.Send_AckMessage(uniqueId);

    }

    SocketConnection CreateLiveStreamConnection()
    {
        _Logger.Info("CreateLiveStreamConnection to SE server: " + Streaming_BaseURL + ":" + Streaming_Port);
        return new SocketConnection(Streaming_BaseURL, Streaming_Port);
    }

    public bool sendGeneric(ESPlugin_Message messageToProcess)
    {
        // Stored before parsing, so even a message that fails here replaces the uniqueId that a
        // later ack reports.
        uniqueId = messageToProcess.uniqueId;

        try
        {
            // The JSON is parsed once dynamically to read "type" and "messageId" and to check
            // "$type" names, then again into the concrete class; a missing messageId cannot
            // convert to int and ends in the catch.
            dynamic parsedJson = JsonConvert.DeserializeObject(messageToProcess.json);
            string sendingMessageType = parsedJson.type;
            int incomingMessageId = parsedJson.messageId;

            GeniusSports.LiveStats.DataWarehouse.LiveStream.DataContracts.IdMessageBase MsgToSend = null;

            // TypeNameHandling.Auto lets "$type" properties pick the types of nested objects,
            // which is why the names are checked beforehand.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };

            if (!HasOnlyMessageTypeNames(parsedJson as JToken))
            {
                _Logger.Info("MESSAGE TYPE NAME NOT ACCEPTED FOR: " + sendingMessageType);
                SydaLio.DorviRia.Send_Webcast_Error("MSG_ERROR", "Unable to cast the last message");
                return false;
            }

            // For example {"type":"action","messageId":42} becomes an ActionMessage whose
            // MessageId is set to 42 below.
            switch (sendingMessageType)
            {
                case "teams":
                    MsgToSend = JsonConvert.DeserializeObject<TeamsMessage>(messageToProcess.json, settings);
                    break;
                case "setup":
                    MsgToSend = JsonConvert.DeserializeObject<SetupMessage>(messageToProcess.json, settings);
                    break;
                case "officials":
                    MsgToSend = JsonConvert.DeserializeObject<OfficialsMessage>(messageToProcess.json, settings);
                    break;
                case "summary":
                    MsgToSend = JsonConvert.DeserializeObject<SummaryMessage>(messageToProcess.json, settings);
                    break;
                case "action":
                    MsgToSend = JsonConvert.DeserializeObject<ActionMessage>(messageToProcess.json, settings);
                    break;
                // An unknown type leaves MsgToSend null, which sends the MSG_ERROR below.
                default:
                    _Logger.Info("MESSAGE TYPE UNKNOWN: " + sendingMessageType);
                    break;
            }

            if (MsgToSend != null)
            {
                MsgToSend.MessageId = incomingMessageId;
                // Set before sending; if SendMessages throws, or no client was ever opened, the
                // catch returns false and waitingAck stays true.
                waitingAck = true;
                liveStreamClient.SendMessages(MsgToSend);
                return true;
            }
            else 
            {
                SydaLio.DorviRia.Send_Webcast_Error("MSG_ERROR", "Unable to cast the last message");
                return false;
            }
        }
        catch (Exception exc)
        {
            // Parse and send exceptions are only logged with the raw JSON; no Send_Webcast_Error
            // is sent from here.
            _Logger.Error("METHOD \"sendGeneric\" Error: " + exc.ToString());
            _Logger.Error("MESSAGE PARSED: " + messageToProcess.json);
            return false;
        }
    }

    /// <summary>
    /// Drops the client reference without Disconnect or Dispose, after which isConnected returns
    /// false.
    /// </summary>
    internal void forceCleanup()
    {
        try
        {
            if (liveStreamClient != null)
            {
                liveStreamClient = null;
            }
        }
        catch (Exception ex)
        {
            _Logger.Fatal("SE_Thread: forceCleanup failed: " + ex.ToString());
        }
    }

    internal void setWaitingAck(bool v)
    {
        waitingAck = v;
    }

    /// <summary>
    /// Walks every property in the tree; each "$type" must be a string holding a comma and no '[',
    /// and its assembly must be listed. For "Ns.Type, Asm, Culture=neutral" the text after the
    /// first comma splits to "Asm". A top-level primitive has no container and passes.
    /// </summary>
    private static bool HasOnlyMessageTypeNames(JToken token)
    {
        var container = token as JContainer;
        if (container == null)
            return true;

        foreach (JProperty property in container.Descendants().OfType<JProperty>())
        {
            if (property.Name != "$type")
                continue;

            if (property.Value.Type != JTokenType.String)
                return false;

            string typeName = (string)property.Value;
            int comma = typeName.IndexOf(',');
            if (comma < 0 || typeName.IndexOf('[') >= 0)
                return false;

            string assemblyName = typeName.Substring(comma + 1).Split(',')[0].Trim();
            if (Array.IndexOf(MessageAssemblyNames, assemblyName) < 0)
                return false;
        }
        return true;
    }
}

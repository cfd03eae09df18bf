/*
 * Runs a console or service process that accepts line-delimited JSON commands from clients on the
 * local machine over TCP and relays game messages to a remote streaming endpoint through
 * PlugIn_SE_PublishAPI_Library. Main reads the working directory from the first argument, loads
 * INI settings and points log4net at the configured file. It then builds the publish library,
 * opens the TCP server and starts two 10-second timers: one broadcasts pings, the other ends the
 * process when a watched process is gone. Incoming commands start or stop a background publish
 * task, echo values, or drop a game message into the shared messageToProcess slot, which the task
 * sends once the remote side has acknowledged the previous one. Webcast status changes are
 * broadcast to every connected client, and the last one is replayed when a client connects.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using log4net;
using System.Threading;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;
using SimpleTCP;
using System.Net;
using Code;
using Newtonsoft.Json;
using DataObjects;
using System.Timers;
using System.Diagnostics;
using System.Security.Principal;

[assembly: log4net.Config.XmlConfigurator]

namespace SydaLio
{
    partial class DorviRia
    {
        /// <summary>
        /// Set only from the first command-line argument; the settings file path and the default
        /// log folder are built from it.
        /// </summary>
        static private string WDirectory;
        static private string Settings_FName;
        static private string Server_LogFolder;
        /// <summary>
        /// The defaults below apply until Server_LoadSettings overrides them from PlugInParams.ini;
        /// a key that is empty in an existing file gets its default written back.
        /// </summary>
        static private int Server_Port = 50400;
        static private string Server_Password = "<SERVER_PASSWORD>";
        static private string Server_LogThreshold = "ALL";
        static private string Server_LogFName = "ServerPlugin.log";
        /// <summary>
        /// Selects one of the two URLs below in getPublishSEUrl; it is set from the INI at startup
        /// and again by each Webcast_Start command.
        /// </summary>
        static private bool Server_Test_Environment = true;
        static private string Server_SE_Test_Url = "stream.ci.volleyball.example";
        static private string Server_SE_Production_Url = "stream.volleyball.example";

        /// <summary>
        /// Shared by every method here and handed to the publish library in Server_SetMode.
        /// </summary>
        static private readonly ILog Server_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Can be changed only through APP_NAME in the INI; unlike the other keys, it is never
        /// written back as a default.
        /// </summary>
        static private string WebCast_AppName = "SyroVia_VB_ESS_PLUGIN";
        /// <summary>
        /// Replaced by the port parameter of each Webcast_Start command before the publish library
        /// is told to change port.
        /// </summary>
        static private int SE_WebCast_Port = 8000;
        
        static SimpleTcpServer ServerPlugin;
        static System.Timers.Timer PingerTimer;
        static System.Timers.Timer Find_ES_Process_Timer;
        /// <summary>
        /// Single-slot mailbox between the TCP receive handler, which fills it, and the publish
        /// task, which sends it; it is also the lock object for all access to its fields. Status
        /// moves from WAITING while being written, to READY when complete, to SENDING once the task
        /// picks it up, and to SENT when Send_RequestMessage clears it.
        /// </summary>
        static ESPlugin_Message messageToProcess = new ESPlugin_Message();
        /// <summary>
        /// Remembered so that a newly connected client can be told the current webcast state.
        /// </summary>
        static ESWebcastStatus lastWebcastStatus = ESWebcastStatus.Unkown;
        
        static PlugIn_SE_PublishAPI_Library SE_PublishAPI_library = null;

        /// <summary>
        /// Read and written only through get_set_WebCastThreadStatus; the value Processing makes
        /// StartWebCast ignore a second Webcast_Start.
        /// </summary>
        static private FeedStatus webCastThreadStatus = FeedStatus.Unkown;

        /// <summary>
        /// Recreated by each Start_SE_Thread; Stop_SE_Thread treats null as "no task was ever
        /// started".
        /// </summary>
        static private CancellationTokenSource SE_Thread_tokenSource;
        static public Task SE_Thread_Task { get; private set; }

        /// <summary>
        /// Exits with -1 when no working-directory argument is given; otherwise blocks in
        /// Server_Start until the console loop ends or the process is terminated.
        /// </summary>
        static void Main(string[] args)
        {
            processArgs(args);
            Server_Start();
        }

        static void processArgs(string[] Arguments)
        {
            if (Arguments.Length > 0)
            {
                WDirectory = Arguments[0];
                Settings_FName = WDirectory + "\\PlugInParams.ini";
                Server_LogFolder = WDirectory + "\\PlugInLogs\\";
                // CreateDirectory does nothing when the folder already exists, so restarts do not
                // fail here.
                Directory.CreateDirectory(Server_LogFolder);
                return;
            }
            else
            {
                Console.WriteLine("PARAMS NOT RECEIVED!");
                System.Environment.Exit(-1);
            }
        }

        static void Server_Start()
        {
            // The order matters: settings must be loaded before the publish library is built with
            // the chosen URL, and the library must exist before Server_Boot assigns its PLGServer.
            try
            {
                if (Server_Config())
                {
                    Server_SetMode();
                    Server_Logger.Info("Plugin configuration completed");
                    if (Server_Boot() == true)
                    {
                        StartFind_ES_Process_Timer();
                        Server_Logger.Info("Plugin Server booted");
                        Server_Logger.InfoFormat("Running as {0}", WindowsIdentity.GetCurrent().Name);
                        // Server_Loop blocks this thread; timer ticks and TCP events run on other
                        // threads in the meantime.
                        Server_Loop();
                    }
                    else
                    {
                        Server_Logger.Fatal("Server boot failed");
                    }
                }
                else
                {
                    // Logging may not be configured when Server_Config fails, so this failure goes
                    // to the console.
                    Console.WriteLine("Server boot failed");
                }
            }
            catch (System.Exception exc)
            {
                Console.WriteLine("EXCEPTION - Server_Start: " + exc.ToString());
            }
        }

        static void Start_SE_Thread()
        {
            try
            {
                // Resetting the slot to WAITING stops the new task from sending a message left
                // READY by an earlier session; its json and uniqueId stay until the next
                // SendMessage overwrites them.
                lock (messageToProcess)
                {
                    messageToProcess.status = MessageStatus.WAITING;
                }
                SE_Thread_tokenSource = new CancellationTokenSource();
                CancellationToken token = SE_Thread_tokenSource.Token;

                // The token goes both to the Task constructor and to the body, which polls it in
                // its main loop and in both of its inner wait loops.
                SE_Thread_Task = new Task(() => SE_Thread_ForES(token), token);
                SE_Thread_Task.Start();
            }
            catch (Exception exc)
            {
                Server_Logger.Fatal("Start_SE_Thread - EXCEPTION: " + exc.ToString());
                System.Environment.Exit(-1);
            }
        }

        static void Stop_SE_Thread()
        {
            if (SE_Thread_tokenSource == null)
            {
                return;
            }
            try
            {
                // Cancel only signals. Wait then blocks until the task body notices the token and
                // returns, so the task is finished before anything else touches the client.
                SE_Thread_tokenSource.Cancel();

                SE_Thread_Task.Wait();
                SE_Thread_Task.Dispose();
            }
            catch (Exception exc)
            {
                Server_Logger.Fatal("Stop_SE_Thread - EXCEPTION: " + exc.ToString());
                System.Environment.Exit(-1);
            }
        }

        static bool Server_Config()
        {
            try
            {
                // Settings are loaded first so that the logger uses the folder, file name and
                // threshold from the INI. Server_LoadSettings catches its own exceptions, so a bad
                // value still gives true here, with the keys read before it applied.
                Server_LoadSettings();
                Server_InitLogger();
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine("EXCEPTION - Server_Config: " + exc.ToString());
                return false;
            }
        }

        static string getPublishSEUrl()
        {
            // The flag can change at runtime through Webcast_Start, so this is called again before
            // each webcast start, not only at startup.
            if(Server_Test_Environment == true)
            {
                Server_Logger.Info("#ENVIRONMENT: Test Mode");
                return Server_SE_Test_Url;
            }
            Server_Logger.Info("#ENVIRONMENT: Production Mode");
            return Server_SE_Production_Url;
        }

        static void Server_SetMode()
        {
            // Built once with the startup URL; later webcasts change the port and URL through
            // ChangeWebCastPort and ChangeWebCastUrl rather than rebuilding the library.
            SE_PublishAPI_library = new PlugIn_SE_PublishAPI_Library(Server_Logger, getPublishSEUrl(), SE_WebCast_Port, WebCast_AppName);
        }

        static void Server_LoadSettings()
        {
            try
            {
                INI_File iniInputFile = new INI_File(Settings_FName);
                // When the file exists, a non-empty value replaces the default and an empty one
                // causes the default to be written. Example: SERVER_PORT=50500 sets Server_Port to
                // 50500, while an empty SERVER_PORT writes 50400.
                if (File.Exists(iniInputFile.FilePath))
                {
                    // Int32.Parse throws on a non-numeric port, which jumps to the catch and
                    // leaves every later key unread and at its default.
                    if (iniInputFile.Read("SERVER_CONFIG", "SERVER_PORT") != "") { Server_Port = Int32.Parse(iniInputFile.Read("SERVER_CONFIG", "SERVER_PORT")); }else{ iniInputFile.Write("SERVER_CONFIG", "SERVER_PORT", Server_Port.ToString()); }
                    if (iniInputFile.Read("SERVER_CONFIG", "PASSWORD") != "") { Server_Password = iniInputFile.Read("SERVER_CONFIG", "PASSWORD"); }else{ iniInputFile.Write("SERVER_CONFIG", "PASSWORD", Server_Password); }
                    if (iniInputFile.Read("SERVER_CONFIG", "LOG_FOLDER") != "") { Server_LogFolder = iniInputFile.Read("SERVER_CONFIG", "LOG_FOLDER"); }else{ iniInputFile.Write("SERVER_CONFIG", "LOG_FOLDER", Server_LogFolder); }
                    if (iniInputFile.Read("SERVER_CONFIG", "LOG_FNAME") != "") { Server_LogFName = iniInputFile.Read("SERVER_CONFIG", "LOG_FNAME"); }else{ iniInputFile.Write("SERVER_CONFIG", "LOG_FNAME", Server_LogFName); }
                    // The key name is LOG_THRESOLD in both the read and the write, so existing
                    // files must use that exact spelling.
                    if (iniInputFile.Read("SERVER_CONFIG", "LOG_THRESOLD") != "") { Server_LogThreshold = iniInputFile.Read("SERVER_CONFIG", "LOG_THRESOLD"); }else{ iniInputFile.Write("SERVER_CONFIG", "LOG_THRESOLD", Server_LogThreshold); }
                    // Convert.ToBoolean accepts "True" or "False" in any letter case; any other
                    // text throws into the catch below.
                    if (iniInputFile.Read("SERVER_CONFIG", "SERVER_TEST_ENVIRONMENT") != "") { Server_Test_Environment = Convert.ToBoolean(iniInputFile.Read("SERVER_CONFIG", "SERVER_TEST_ENVIRONMENT")); }else{ iniInputFile.Write("SERVER_CONFIG", "SERVER_TEST_ENVIRONMENT", Convert.ToString(Server_Test_Environment)); }
                    if (iniInputFile.Read("SERVER_CONFIG", "SE_TEST_URL") != "") { Server_SE_Test_Url = iniInputFile.Read("SERVER_CONFIG", "SE_TEST_URL"); }else{ iniInputFile.Write("SERVER_CONFIG", "SE_TEST_URL", Server_SE_Test_Url); }
                    if (iniInputFile.Read("SERVER_CONFIG", "SE_PRODUCTION_URL") != "") { Server_SE_Production_Url = iniInputFile.Read("SERVER_CONFIG", "SE_PRODUCTION_URL"); }else{ iniInputFile.Write("SERVER_CONFIG", "SE_PRODUCTION_URL", Server_SE_Production_Url); }
                    if (iniInputFile.Read("SERVER_CONFIG", "APP_NAME") != "") { WebCast_AppName = iniInputFile.Read("SERVER_CONFIG", "APP_NAME"); }
                }
                else
                { 
                    // With no file, every default except APP_NAME is written, so the next start
                    // finds a complete file.
                    iniInputFile.Write("SERVER_CONFIG", "SERVER_PORT", Server_Port.ToString());
                    iniInputFile.Write("SERVER_CONFIG", "PASSWORD", Server_Password);
                    iniInputFile.Write("SERVER_CONFIG", "LOG_FOLDER", Server_LogFolder);
                    iniInputFile.Write("SERVER_CONFIG", "LOG_FNAME", Server_LogFName);
                    iniInputFile.Write("SERVER_CONFIG", "LOG_THRESOLD", Server_LogThreshold);
                    iniInputFile.Write("SERVER_CONFIG", "SERVER_TEST_ENVIRONMENT", Convert.ToString(Server_Test_Environment));
                    iniInputFile.Write("SERVER_CONFIG", "SE_TEST_URL", Server_SE_Test_Url);
                    iniInputFile.Write("SERVER_CONFIG", "SE_PRODUCTION_URL", Server_SE_Production_Url);
                }
            }
            catch (Exception exc)
            {
                // The logger is not configured yet at this point, so the error goes to the
                // console.
                Console.WriteLine("EXCEPTION - Server_LoadSettings: " + exc.ToString());
            }
        }

        static void Server_InitLogger()
        {
            try
            {
                // The level is looked up by name in the repository's LevelMap, e.g. "ALL" or
                // "INFO".
                ChangeLogThreshold(Server_LogThreshold);
                // Folder and file name are joined by plain concatenation, so LOG_FOLDER must end
                // with a separator; the default built in processArgs does.
                ChangeLogFileName(Server_LogFolder + Server_LogFName);
            }
            catch (System.Exception exc)
            {
                Console.WriteLine("EXCEPTION - Server_InitLogger: " + exc.ToString());
            }
        }

        static void ChangeLogThreshold(string threshold)
        {
            log4net.Repository.ILoggerRepository repository = LogManager.GetRepository();
            // The repository threshold filters every logger in the default repository, not only
            // Server_Logger.
            repository.Threshold = repository.LevelMap[threshold];
        }

        static void ChangeLogFileName(string newFullFilPath)
        {
            foreach (log4net.Appender.IAppender Appender in log4net.LogManager.GetRepository().GetAppenders())
            {
                // Only FileAppender and its subclasses are redirected; other appenders keep their
                // targets. ActivateOptions is what makes the new File value take effect.
                if (Appender is log4net.Appender.FileAppender)
                {
                    (Appender as log4net.Appender.FileAppender).File = Path.GetFullPath(newFullFilPath);
                    (Appender as log4net.Appender.FileAppender).ActivateOptions();
                }
            }
            //Save change in config file 
            Log4Net_Helper log4NetHelper = new Log4Net_Helper(Utilities.GetExecutingDirectory());
            // The path is saved exactly as given, while the live appender received the
            // Path.GetFullPath form of it.
            log4NetHelper.UpdateConfiguration(Log4Net_Helper.Log4NetConfigItem.RollingFileAppender_FileOutput, newFullFilPath);
        }

        static bool Server_Boot()
        {
            try
            {
                Server_Logger.Info("PlugIn Server Params: " + IPAddress.Loopback.ToString() + " Port: " + Server_Port.ToString());
                // Binding to IPAddress.Loopback means only clients on the same machine can
                // connect.
                ServerPlugin = new SimpleTcpServer().Start(IPAddress.Loopback, Server_Port, Encoding.UTF8);
                ServerPlugin.StringEncoder = Encoding.UTF8;
                // Each incoming command must end with CR LF; DelimiterDataReceived fires once per
                // complete line, so each line carries one JSON command.
                ServerPlugin.Delimiter = "\r\n";
                ServerPlugin.DelimiterDataReceived += PluginServer_DelimiterDataReceived;
                ServerPlugin.ClientConnected += ServerPlugin_ClientConnected;
                ServerPlugin.ClientDisconnected += ServerPlugin_ClientDisconnected;

                SE_PublishAPI_library.PLGServer = ServerPlugin;

                // Boot succeeds only if the ping timer can also be created and started.
                return StartPingServerPluginClients();
            }
            catch (System.Exception exc)
            {
                Server_Logger.Error("Server BOOT Error:" + exc.Message);
                return false;
            }
        }

        static private void ServerPlugin_ClientDisconnected(object sender, System.Net.Sockets.TcpClient e)
        {
            Server_Logger.Info("ServerPlugin: Client Disconnected!");
        }

        static private void ServerPlugin_ClientConnected(object sender, System.Net.Sockets.TcpClient e)
        {
            Server_Logger.Info("ServerPlugin: Client Connected!");
            // Replays lastWebcastStatus. BroadcastLine goes to every connected client, so clients
            // that were already connected receive it again.
            updateWebCastStatus(lastWebcastStatus);
        }

        static bool StartPingServerPluginClients()
        {
            try
            {
                // A 10000 ms interval gives one ping every 10 seconds; AutoReset keeps the timer
                // firing until the process exits.
                PingerTimer = new System.Timers.Timer(10000);
                PingerTimer.Elapsed += PingerTimer_Elapsed;
                PingerTimer.AutoReset = true;

                PingerTimer.Start();

                return true;
            }
            catch (System.Exception exc)
            {
                Server_Logger.Error("StartPingClients: " + exc.ToString());
                return false;
            }
        }

        static bool StartFind_ES_Process_Timer()
        {
            try
            {
                // Uses the same 10-second period. This timer is started only after a successful
                // boot, so a failed boot never runs the process check.
                Find_ES_Process_Timer = new System.Timers.Timer(10000);
                Find_ES_Process_Timer.Elapsed += ES_Process_Timer_Elapsed;
                Find_ES_Process_Timer.AutoReset = true;

                Find_ES_Process_Timer.Start();

                return true;
            }
            catch (System.Exception exc)
            {
                Server_Logger.Error("StartPingClients: " + exc.ToString());
                return false;
            }
        }

        static private void ES_Process_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // On any tick where the named process is not found, TerminateImmediately stops the
                // publish task and exits with code 0.
                if (!IsES_ProcessRunning())
                {
                    TerminateImmediately();
                }
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("ES_Process_Timer_Elapsed: " + exc.ToString());
            }
        }

        static bool IsES_ProcessRunning()
        {
            // The process is looked up by name through Utilities.isProcessRunning.
            if (Utilities.isProcessRunning("Scoresheet"))
            {
                return true;
            }

            Server_Logger.Info("ES not running..");
            return false;
        }

        static private void PingerTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // timestampdate is sent through DateTime.ToString(), so it uses the current
                // culture's format.
                Ping IA_Plugin_Ping = new Ping() { timestampdate = DateTime.Now };

                Send_PingToES(IA_Plugin_Ping);
                Server_Logger.Debug("*** SEND PING EVENT ***");
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("PingerTimer_Elapsed: " + exc.ToString());
            }
        }

        static void PluginServer_DelimiterDataReceived(object sender, Message e)
        {
            try
            {
                string gameKey = "";

                // The expected input is a PluginCommand with a Command name and a list of
                // ParamName/ParamValue pairs. When a required parameter is missing, Find returns
                // null and the ParamValue access throws; the outer catch then drops the command.
                PluginCommand Command = JsonConvert.DeserializeObject<PluginCommand>(e.MessageString);
                switch (Command.Command)
                {
                    case "StopPlugIn":
                        Server_Logger.Info(">> RECEIVED STOP Plugin");
                        // The process exits here, so no further commands are handled.
                        TerminateImmediately();
                        break;

                    case "Echo":
                        Server_Logger.Info(">> RECEIVED Echo message");
                        SendBackMessage(Command.Parameters.Find(x => x.ParamName == "value").ParamValue);
                        break;

                    //WEBCAST
                    case "Webcast_Start":
                        Server_Logger.Info(">> RECEIVED WEBCAST START");
                        gameKey = Command.Parameters.Find(x => x.ParamName == "gamekey").ParamValue;
                        // The game key and port are required. If either is missing, or the port is
                        // not an integer, the exception happens before any field changes. Example:
                        // port "8001" with testEnv "false" switches to port 8001 and the
                        // production URL.
                        SE_WebCast_Port = Int32.Parse(Command.Parameters.Find(x => x.ParamName == "port").ParamValue);

                        try
                        {
                            Server_Test_Environment = bool.Parse(Command.Parameters.Find(x => x.ParamName == "testEnv").ParamValue);
                        }
                        catch(Exception exc)
                        {
                            Server_Logger.Error("Error parsing WEBCAST START Command: " + exc.Message);
                            Server_Test_Environment = true;   // for backward compatibility, assume that a START command without the testEnv paramter means test connectivity
                        }

                        Server_Logger.Info("GameKey =  " + gameKey);
                        Server_Logger.Info("Port =  " + SE_WebCast_Port);

                        // The port and URL are applied to the library even when StartWebCast then
                        // ignores the command because a task is already running.
                        SE_PublishAPI_library.ChangeWebCastPort(SE_WebCast_Port);
                        SE_PublishAPI_library.ChangeWebCastUrl(getPublishSEUrl());

                        StartWebCast(gameKey);
                        break;

                    case "Webcast_Stop":
                        Server_Logger.Info(">> RECEIVED WEBCAST STOP");
                        // Safe to receive without a running webcast, because Stop_SE_Thread
                        // returns early when no task was ever started.
                        StopWebCast();
                        break;

                    case "SendMessage":
                        //saching message from ES to process at publisch (transmit) thread
                        string json = Command.Parameters.Find(x => x.ParamName == "json").ParamValue;
                        string uniqueId = Command.Parameters.Find(x => x.ParamName == "uniqueId").ParamValue;
                        Server_Logger.Info(">> RECEIVED GAME ACTION");
                        Server_Logger.Info(e.MessageString);
                        // Only one message is held: a SendMessage that arrives before the publish
                        // task has picked up the previous READY message replaces it.
                        lock (messageToProcess)
                        {
                            messageToProcess.status = MessageStatus.WAITING;
                            messageToProcess.json = json;
                            messageToProcess.uniqueId = uniqueId;
                            messageToProcess.status = MessageStatus.READY;
                        }
                        break;

                    default:
                        Server_Logger.Info(">> RECEIVED UNKOWN MESSAGE");
                        Server_Logger.Info(e.MessageString);
                        break;
                }
            }
            catch (System.Exception exc)
            {
                // Failures in any command, including JSON parse errors, go to the console together
                // with the raw line, not to the log.
                Console.WriteLine("EXCEPTION - Server_Loop: " + exc.ToString());
                Console.WriteLine(e.MessageString);
            }
        }

        private static void StartWebCast(string key)
        {
            Server_Logger.Info("#WebCast# StartWebcast Received");

            //prevent to restart an already running WebCast
            if (get_set_WebCastThreadStatus(0, FeedStatus.Unkown) == FeedStatus.Processing)
            {
                Server_Logger.Error("#WebCast# Command ignored - The Thread is already running!");
                // Resends the last status so the client learns the current state even though its
                // start was ignored.
                updateWebCastStatus(lastWebcastStatus);
                return;
            }

            // Marked Processing before the thread starts. Start_SE_Thread ends the process on
            // failure, so the flag is never left Processing without a thread.
            get_set_WebCastThreadStatus(1, FeedStatus.Processing);
            // The task copies currentGameKey once when it begins, so the key must be set before
            // Start_SE_Thread.
            SE_PublishAPI_library.currentGameKey = key;

            Start_SE_Thread();
        }

        private static void StopWebCast()
        {
            // The task is joined first, so it is no longer using the client when
            // LiveStreamClient_Close(true) runs.
            Stop_SE_Thread();
            
            try
            {
                // A failure to close is only logged; the status is still set to Stopped below.
                SE_PublishAPI_library.LiveStreamClient_Close(true);
            }
            catch(Exception exc)
            {
                Server_Logger.Error("StopWebCast - Error while closing previous connections: " + exc.Message);
            }

            // Stopped is set after the thread has been joined and the client closed, so a
            // following Webcast_Start can start a fresh thread.
            get_set_WebCastThreadStatus(1, FeedStatus.Stopped);
            Server_Logger.Info("#WebCast# Send_IAWebCastStatusComplete");
        }

        /// <summary>
        /// Broadcasts an Ack_Message command carrying the uniqueId to every connected client; if
        /// the server was never created, it only logs an error.
        /// </summary>
        static public void Send_AckMessage(string UniqueId)
        {
            if (ServerPlugin == null)
            {
                Server_Logger.Error("Send_AckMessage: ServerPlugin == null");
                return;
            }

            try
            {
                PluginCommand PluginAction = new PluginCommand();
                PluginAction.Source = "PLG";
                PluginAction.Destination.Add("ES");
                PluginAction.Command = "Ack_Message";
                PluginAction.Parameters.Add(new PluginCommandParameters() { ParamName = "uniqueId", ParamValue = UniqueId });

                // SerializeObject writes single-line JSON by default, which matches the line-based
                // framing used by the server.
                ServerPlugin.BroadcastLine(JsonConvert.SerializeObject(PluginAction));
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("Send_AckMessage: " + exc.ToString());
            }
        }

        /// <summary>
        /// Answers the Echo command by sending the same value back under the command EchoBack.
        /// </summary>
        static public void SendBackMessage(string value)
        {
            if (ServerPlugin == null)
            {
                Server_Logger.Error("SendBackMessage: ServerPlugin == null");
                return;
            }

            try
            {
                PluginCommand PluginAction = new PluginCommand();
                PluginAction.Source = "PLG";
                PluginAction.Destination.Add("ES");
                PluginAction.Command = "EchoBack";
                PluginAction.Parameters.Add(new PluginCommandParameters() { ParamName = "value", ParamValue = value });


                Server_Logger.Info("Send back echo message");
                ServerPlugin.BroadcastLine(JsonConvert.SerializeObject(PluginAction));
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("SendBackMessage: " + exc.ToString());
            }
        }

        /// <summary>
        /// Unlike Send_AckMessage, returns silently when there is no server.
        /// </summary>
        static public void Send_Webcast_Error(string errorType, string error)
        {
            if (ServerPlugin == null)
            {
                return;
            }

            try
            {
                PluginCommand PluginAction = new PluginCommand();
                PluginAction.Source = "PLG";
                PluginAction.Destination.Add("ES");
                PluginAction.Command = "Webcast_Error";
                PluginAction.Parameters.Add(new PluginCommandParameters() { ParamName = "error", ParamValue = error });
                PluginAction.Parameters.Add(new PluginCommandParameters() { ParamName = "errorType", ParamValue = errorType });

                ServerPlugin.BroadcastLine(JsonConvert.SerializeObject(PluginAction));
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("Send_Webcast_Error: " + exc.ToString());
            }
        }

        /// <summary>
        /// Clears the mailbox and marks it SENT before broadcasting RequestMessage with the given
        /// id. The publish task sends only READY messages, so it cannot send the cleared content.
        /// </summary>
        static public void Send_RequestMessage(string MessageID)
        {
            if (ServerPlugin == null)
            {
                return;
            }

            try
            {
                lock (messageToProcess)
                {
                    messageToProcess.status = MessageStatus.SENT;
                    messageToProcess.json = "";
                    messageToProcess.uniqueId = "";
                }

                PluginCommand PluginAction = new PluginCommand();
                PluginAction.Source = "PLG";
                PluginAction.Destination.Add("ES");
                PluginAction.Command = "RequestMessage";
                PluginAction.Parameters.Add(new PluginCommandParameters() { ParamName = "messageId", ParamValue = MessageID });

                ServerPlugin.BroadcastLine(JsonConvert.SerializeObject(PluginAction));
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("Send_RequestMessage: " + exc.ToString());
            }
        }

        static void Send_WebcastStatusChanged(string WebCastStatus)
        {
            // Any exception while building or broadcasting is logged and swallowed, so a status
            // update never throws into the publish task or the connect handler.
            try
            {
                PluginCommand Command = new PluginCommand();
                Command.Source = "PLG";
                Command.Destination.Add("ES");
                Command.Command = "WebcastStatusChanged";
                Command.Parameters.Add(new PluginCommandParameters() { ParamName = "status", ParamValue = WebCastStatus });

                ServerPlugin.BroadcastLine(JsonConvert.SerializeObject(Command));
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("Send_WebcastStatusChanged: " + exc.ToString());
            }
        }

        /// <summary>
        /// Synchronized on a static method locks on the class's Type object, so this method and
        /// updateWebCastStatus never run at the same time as each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static FeedStatus get_set_WebCastThreadStatus(int operation, FeedStatus status)
        {
            // Operation 1 writes the status and returns it; any other value only reads.
            if (operation == 1)
            {
                webCastThreadStatus = status;
            }
            return webCastThreadStatus;
        }

        /// <summary>
        /// Synchronized keeps the update of lastWebcastStatus and the broadcast in the same order
        /// when the publish task, the connect handler and StartWebCast report at the same moment.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void updateWebCastStatus(ESWebcastStatus status)
        {
            // Enum values without a case, such as Unkown, are sent as UNKNOWN.
            string webCastStatus = "UNKNOWN";

            switch (status)
            {
                case ESWebcastStatus.Initialized:
                    webCastStatus = "INITIALIZED";
                    break;
                case ESWebcastStatus.Connected:
                    webCastStatus = "CONNECTED";
                    break;
                case ESWebcastStatus.Disconnected:
                    webCastStatus = "DISCONNECTED";
                    break;
                case ESWebcastStatus.Connecting:
                    webCastStatus = "CONNECTING";
                    break;
                case ESWebcastStatus.Stopped:
                    webCastStatus = "STOPPED";
                    break;
                default:
                    break;
            }

            lastWebcastStatus = status;
            Send_WebcastStatusChanged(webCastStatus);
        }

        /// <summary>
        /// Called every 10 seconds from PingerTimer_Elapsed.
        /// </summary>
        static void Send_PingToES(Ping IA_Plugin_Ping)
        {
            try
            {
                PluginCommand PluginAction = new PluginCommand();
                PluginAction.Source = "PLG";
                PluginAction.Destination.Add("ES");
                PluginAction.Command = "ping";

                PluginCommandParameters Param = new PluginCommandParameters();
                Param.ParamName = "timestampdate";
                Param.ParamValue = IA_Plugin_Ping.timestampdate.ToString();

                PluginAction.Parameters.Add(Param);

                ServerPlugin.BroadcastLine(JsonConvert.SerializeObject(PluginAction));
            }
            catch (System.Exception exc)
            {
                Server_Logger.Fatal("Send_PingToES: " + exc.ToString());
            }
        }

        static void Server_Loop()
        {
            Boolean KeyPress_Enable = false;
            ConsoleKeyInfo Console_Key = default(ConsoleKeyInfo);

            try
            {
                // Console.KeyAvailable throws InvalidOperationException when there is no console
                // or input is redirected; that exception is how service mode is detected here.
                if (Console.KeyAvailable) { Server_Logger.Info("Console Mode ON"); } //TEST IS CONSOLE 
                KeyPress_Enable = true; //IN CASE CODE RUN WITHOUT ERROR , CONSOLE MODE IS ON
            }
            catch (System.Exception)
            {
                //PROBABLY WINDOWS SERVICE 
                Server_Logger.Info("Console mode OFF");
            }

            Server_Logger.Info("*** Starting Plugin Server");

            if (KeyPress_Enable)
            {
                do
                {
                    try
                    {
                        // ReadKey blocks until a key is pressed. The loop ends on Escape, after
                        // which the TCP server is stopped and Main returns.
                        Console_Key = Console.ReadKey(); //EXIT ON ESCAPE KEY
                    }
                    catch (System.Exception exc)
                    {
                        Console.WriteLine("EXCEPTION - Server_Loop: " + exc.ToString());
                    }

                    Server_Logger.Info("Console Check Done");
                    System.Threading.Thread.Sleep(300);
                }
                while (Console_Key.Key != ConsoleKey.Escape);
            }
            else
            {
                // Service mode has no exit from this loop of its own; the process ends through
                // Environment.Exit in TerminateImmediately, called by the StopPlugIn command or
                // the process-check timer.
                bool bServieRunnning = true;
                do
                {
                    System.Threading.Thread.Sleep(300);
                }
                while (bServieRunnning);
            }

            // Reached only in console mode, after Escape has been pressed.
            ServerPlugin.Stop();
        }

        static void TerminateImmediately()
        {
            // The publish task is stopped first so that it has returned before Exit;
            // Stop_SE_Thread itself exits with -1 if joining the task throws.
            Stop_SE_Thread();
            System.Environment.Exit(0);
        }
        /// <summary>
        /// Runs on the task started by Start_SE_Thread until its token is cancelled. Each pass
        /// either sends one pending message, when the remote connection is up and no
        /// acknowledgement is outstanding, or closes and reopens the connection.
        /// </summary>
        static void SE_Thread_ForES(CancellationToken Token)
        {
            try
            {
                Server_Logger.Info("SE_Thread - ENTER");
                Stopwatch ackStopWatch = new Stopwatch();
                bool forceClientReset = false;
                // Read once, so changing currentGameKey later affects only the next task.
                String gameKey = SE_PublishAPI_library.currentGameKey;                
                while (true)
                { 
                    if (Token.IsCancellationRequested)
                    {
                        Server_Logger.Info("#WebCast# SE_Thread - Canceling");
                        break;
                    }
                    // forceClientReset sends an otherwise connected client through the reconnect
                    // branch after an acknowledgement timeout.
                    if (SE_PublishAPI_library.isCompletlyConnected() && !forceClientReset)
                    {
                        if (SE_PublishAPI_library.isWaitingAck())
                        {
                            // ackStopWatch restarts on each successful send. If isWaitingAck still
                            // holds after 30000 ms (roughly 3000 polls of 10 ms), the connection
                            // is reset; the stopwatch is stopped here, not reset.
                            if (ackStopWatch.ElapsedMilliseconds > 30000)
                            {
                                ackStopWatch.Stop();
                                forceClientReset = true;
                                Server_Logger.Warn("SE_Thread - reset Connection due to ACK Timeout");
                                // The continue skips the sleep at the end of the loop, so the next
                                // pass goes straight to the reconnect branch.
                                continue;
                            }
                            Thread.Sleep(10);
                            continue;
                        }
                        lock (messageToProcess)
                        {
                            if (messageToProcess.status == MessageStatus.READY)
                            {
                                // No outstanding ACK's so it's safe to send next message
                                messageToProcess.status = MessageStatus.SENDING;
                         
                                // The message is marked SENDING before the call so it cannot be
                                // picked up twice. If sendGeneric returns false, it stays SENDING
                                // and this loop does not retry it. The lock is held during the
                                // call, so a concurrent SendMessage waits until it returns.
                                if (SE_PublishAPI_library.sendGeneric(messageToProcess))
                                {
                                    ackStopWatch.Restart();
                                }
                            }
                        }
                    }
                    else
                    { 
                        if (!forceClientReset)
                        {
                            Server_Logger.Info("SE_Thread - Connecting - Not fully connected");
                        }
                        else
                        {
                            Server_Logger.Info("SE_Thread - Connecting - reset Requested");
                        }

                        // Broadcast on every reconnect attempt, including the first one after the
                        // task starts.
                        updateWebCastStatus(ESWebcastStatus.Connecting);

                        //Fix for multi - reconnect (may occur after canceling a currently ongoing websocket connection attempt)
                        bool forceCleanup = false;

                        try
                        { 
                            // Close(false) is retried every 10 ms until it returns true or
                            // cancellation is requested; after a cancellation break, the code
                            // still goes on to Open below.
                            while (!SE_PublishAPI_library.LiveStreamClient_Close(false))
                            {
                                Thread.Sleep(10);
                                if (Token.IsCancellationRequested)
                                {
                                    break;
                                }
                            }
                        }
                        catch(Exception exc)
                        {
                            forceCleanup = true;
                            Server_Logger.Error("SE_Thread - Error while closing previous connections: " + exc.Message);
                        }

                        if(forceCleanup)
                        {
                            // Runs only when closing threw.
                            SE_PublishAPI_library.forceCleanup();
                        }

                        SE_PublishAPI_library.LiveStreamClient_Open(gameKey);
                        Server_Logger.Debug("SE_Thread - Connection Thread #1");

                        // Wait while we are connecting: we either succeed or timeout
                        Stopwatch stopWatch = new Stopwatch();
                        stopWatch.Start();
                        Server_Logger.Debug("SE_Thread - Connection Thread #2");
                        // Waits at most 70000 ms, about 7000 polls of 10 ms. On timeout or
                        // cancellation it simply moves on; the next outer pass then either
                        // reconnects again or exits on the cancelled token.
                        while (!SE_PublishAPI_library.isCompletlyConnected())
                        {
                            Thread.Sleep(10);
                            if (Token.IsCancellationRequested || stopWatch.ElapsedMilliseconds > 70000)
                            {
                                break;
                            }
                        }
                        stopWatch.Stop();
                        Server_Logger.Debug("SE_Thread - Connection Thread #3");

                        // Cleared whatever the outcome; the outer isCompletlyConnected check
                        // decides whether another reconnect follows.
                        forceClientReset = false;

                        Server_Logger.Debug("SE_Thread - Connection Thread #4");
                    }
                    // Keeps the outer loop from spinning at full speed when there is nothing to
                    // send.
                    Thread.Sleep(10);
                }
                // Reached only through cancellation. An exception reports STOPPED in the catch
                // below and marks the thread Stopped, so a later Webcast_Start starts afresh.
                updateWebCastStatus(ESWebcastStatus.Stopped);
                Server_Logger.Info("SE_Thread - Canceled");
            }
            catch (Exception e)
            {
                Server_Logger.Info("SE_Thread - ERROR: " + e.Message);
                get_set_WebCastThreadStatus(1, FeedStatus.Stopped);
                updateWebCastStatus(ESWebcastStatus.Stopped);
            }
        }
    }

}

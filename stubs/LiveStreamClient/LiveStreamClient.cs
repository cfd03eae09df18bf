// Stand-in for the live-stream client library, which no registry serves here: a publisher that
// talks to the live-stream server over TCP, one JSON object a line. It sends
// {"type":"publish","gameKey","role","application"} and then {"type":"message","message":{...}};
// the server answers {"type":"authenticated"}, {"type":"refused","reason"},
// {"type":"resend","messageId"} and {"type":"ack","messageId"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GeniusSports.LiveStats.DataWarehouse.LiveStream.DataContracts;
using GeniusSports.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeniusSports.LiveStats.DataWarehouse.LiveStream.DataContracts
{
    /// <summary>
    /// A message with its id; every other member of its JSON is kept as it came and sent with it.
    /// </summary>
    public abstract class IdMessageBase
    {
        [JsonProperty("messageId")]
        public int MessageId { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Members { get; set; } = new Dictionary<string, JToken>();
    }
}

namespace GeniusSports.LiveStats.Utils.Extensions
{
    public static class IntExtensions
    {
        public static TimeSpan Seconds(this int seconds)
        {
            return TimeSpan.FromSeconds(seconds);
        }
    }
}

namespace GeniusSports.LiveStats.DataWarehouse.LiveStream.Client
{
    public class FixtureMessageEventArgs : EventArgs
    {
        public FixtureMessageEventArgs(int messageId, string fixtureId)
        {
            MessageId = messageId;
            FixtureId = fixtureId;
        }

        public int MessageId { get; private set; }
        public string FixtureId { get; private set; }
    }

    public class DisconnectEventArgs : EventArgs
    {
        public DisconnectEventArgs(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Why the link failed, was refused or was lost.
        /// </summary>
        public string Message { get; private set; }
    }

    public interface ILiveStreamClient
    {
        int LastSentMessageId { get; }
    }

    /// <summary>
    /// A line link to host:port. Close may come from another thread at any time, also before Open.
    /// </summary>
    public class SocketConnection
    {
        private readonly string host;
        private readonly int port;
        private readonly TcpClient client = new TcpClient();
        private StreamReader reader;
        private StreamWriter writer;

        public SocketConnection(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        public void Open(TimeSpan timeout)
        {
            IAsyncResult connecting = client.BeginConnect(host, port, null, null);
            if (!connecting.AsyncWaitHandle.WaitOne(timeout))
            {
                throw new TimeoutException("No connection to " + host + ":" + port + " within " + timeout);
            }
            client.EndConnect(connecting);
            Encoding utf8 = new UTF8Encoding(false);
            reader = new StreamReader(client.GetStream(), utf8);
            writer = new StreamWriter(client.GetStream(), utf8) { AutoFlush = true, NewLine = "\n" };
        }

        /// <summary>
        /// Gives null once the other side has closed the link.
        /// </summary>
        public string ReadLine()
        {
            return reader.ReadLine();
        }

        public void WriteLine(JObject line)
        {
            lock (client)
            {
                writer.WriteLine(line.ToString(Formatting.None));
            }
        }

        public void Close()
        {
            client.Close();
        }
    }

    /// <summary>
    /// Connect returns once the server has accepted or refused the publisher, or the link failed;
    /// the link is read on a background thread, and events are raised there at once, so the owner
    /// subscribes before Connect. Disconnected is raised only for a link that the owner did not
    /// close.
    /// </summary>
    public class LiveStreamClient : ILiveStreamClient, IDisposable
    {
        private readonly SocketConnection connection;
        private readonly TimeSpan timeout;
        private readonly string gameKey;
        private readonly string role;
        private readonly string applicationName;
        private volatile bool closedByOwner;
        private readonly ManualResetEvent answered = new ManualResetEvent(false);

        public LiveStreamClient(SocketConnection connection, TimeSpan timeout, string gameKey, string role, string applicationName)
        {
            this.connection = connection;
            this.timeout = timeout;
            this.gameKey = gameKey;
            this.role = role;
            this.applicationName = applicationName;
        }

        public bool Authenticated { get; private set; }
        public int LastSentMessageId { get; private set; }

        public event EventHandler<EventArgs> Connected;
        public event EventHandler<DisconnectEventArgs> Disconnected;
        public event EventHandler<FixtureMessageEventArgs> MessageAcknowledged;
        public event EventHandler<FixtureMessageEventArgs> MessageResendingRequested;
        public event EventHandler<FixtureMessageEventArgs> OutgoingMessagesQueued;

        public void Connect()
        {
            new Thread(Run) { IsBackground = true }.Start();
            answered.WaitOne();
        }

        public void SendMessages(params IdMessageBase[] messages)
        {
            foreach (IdMessageBase message in messages)
            {
                connection.WriteLine(new JObject { ["type"] = "message", ["message"] = JObject.FromObject(message) });
                LastSentMessageId = message.MessageId;
                OutgoingMessagesQueued?.Invoke(this, new FixtureMessageEventArgs(message.MessageId, gameKey));
            }
        }

        /// <summary>
        /// Authenticated turns false once the background thread sees the link closed.
        /// </summary>
        public void Disconnect()
        {
            closedByOwner = true;
            connection.Close();
        }

        public void Dispose()
        {
            Disconnect();
        }

        private void Run()
        {
            string reason = "The server closed the link";
            try
            {
                connection.Open(timeout);
                connection.WriteLine(new JObject { ["type"] = "publish", ["gameKey"] = gameKey, ["role"] = role, ["application"] = applicationName });
                LoggerManager.Info("Publishing " + gameKey + " as " + applicationName);
                string line;
                while (!closedByOwner && (line = connection.ReadLine()) != null)
                {
                    JObject reply = JObject.Parse(line);
                    switch ((string)reply["type"])
                    {
                        case "authenticated":
                            Authenticated = true;
                            Connected?.Invoke(this, EventArgs.Empty);
                            answered.Set();
                            break;
                        case "resend":
                            MessageResendingRequested?.Invoke(this, new FixtureMessageEventArgs((int)reply["messageId"], gameKey));
                            break;
                        case "ack":
                            MessageAcknowledged?.Invoke(this, new FixtureMessageEventArgs((int)reply["messageId"], gameKey));
                            break;
                        case "refused":
                            throw new IOException("Refused by the server: " + reply["reason"]);
                    }
                }
            }
            catch (Exception exc)
            {
                reason = exc.Message;
            }
            // Read before Authenticated turns false, which makes the owner close the client.
            bool lost = !closedByOwner;
            Authenticated = false;
            connection.Close();
            if (lost)
            {
                LoggerManager.Warn("Link for " + gameKey + " lost: " + reason);
                Disconnected?.Invoke(this, new DisconnectEventArgs(reason));
            }
            answered.Set();
        }
    }
}

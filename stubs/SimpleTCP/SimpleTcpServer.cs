// Stand-in for the SimpleTCP package, which NuGet does not serve here: a delimited line server on
// a TcpListener, with only the members that the plug-in calls.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SimpleTCP
{
    /// <summary>
    /// One delimited line from a client, without its delimiter.
    /// </summary>
    public class Message
    {
        public Message(string messageString, TcpClient tcpClient)
        {
            MessageString = messageString;
            TcpClient = tcpClient;
        }

        public string MessageString { get; private set; }
        public TcpClient TcpClient { get; private set; }
    }

    /// <summary>
    /// Serves several clients at once, each on a background thread of its own; events are raised
    /// on the thread of the client they concern.
    /// </summary>
    public class SimpleTcpServer
    {
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener;

        public Encoding StringEncoder { get; set; } = Encoding.UTF8;
        public string Delimiter { get; set; } = "\n";

        public event EventHandler<Message> DelimiterDataReceived;
        public event EventHandler<TcpClient> ClientConnected;
        public event EventHandler<TcpClient> ClientDisconnected;

        public SimpleTcpServer Start(IPAddress address, int port, Encoding encoding)
        {
            StringEncoder = encoding;
            listener = new TcpListener(address, port);
            listener.Start();
            new Thread(AcceptClients) { IsBackground = true }.Start();
            return this;
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }

        /// <summary>
        /// Sends the text and the delimiter to every connected client.
        /// </summary>
        public void BroadcastLine(string data)
        {
            byte[] bytes = StringEncoder.GetBytes(data + Delimiter);
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    try
                    {
                        client.GetStream().Write(bytes, 0, bytes.Length);
                    }
                    catch (Exception)
                    {
                        // A client that is gone is dropped by its own reader.
                    }
                }
            }
        }

        private void AcceptClients()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    new Thread(() => ReadLines(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void ReadLines(TcpClient client)
        {
            ClientConnected?.Invoke(this, client);
            Decoder decoder = StringEncoder.GetDecoder();
            byte[] buffer = new byte[4096];
            string pending = "";
            try
            {
                NetworkStream stream = client.GetStream();
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    char[] chars = new char[decoder.GetCharCount(buffer, 0, read)];
                    decoder.GetChars(buffer, 0, read, chars, 0);
                    pending += new string(chars);
                    int end;
                    while ((end = pending.IndexOf(Delimiter, StringComparison.Ordinal)) >= 0)
                    {
                        string line = pending.Substring(0, end);
                        pending = pending.Substring(end + Delimiter.Length);
                        DelimiterDataReceived?.Invoke(this, new Message(line, client));
                    }
                }
            }
            catch (Exception)
            {
                // The link was closed.
            }
            lock (clients)
            {
                clients.Remove(client);
            }
            client.Close();
            ClientDisconnected?.Invoke(this, client);
        }
    }
}

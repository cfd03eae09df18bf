// Stand-in for the live-stream server: on 127.0.0.1 and the port given, it accepts a publisher for
// a game key, asks it for the message id it expects next for that game (1 for a new game), prints
// and ACKs that message when it comes, and asks again for the expected id when another id comes.
// The wire format is the one of the live-stream client stand-in, one JSON object a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StreamServer
{
    class StreamServer
    {
        static readonly Dictionary<string, int> expectedIds = new Dictionary<string, int>();

        static void Main(string[] args)
        {
            int port = Int32.Parse(args[0]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Stream server listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            try
            {
                Encoding utf8 = new UTF8Encoding(false);
                StreamReader reader = new StreamReader(client.GetStream(), utf8);
                StreamWriter writer = new StreamWriter(client.GetStream(), utf8) { AutoFlush = true, NewLine = "\n" };
                JObject hello = JObject.Parse(reader.ReadLine());
                string gameKey = (string)hello["gameKey"];
                if ((string)hello["type"] != "publish" || String.IsNullOrEmpty(gameKey))
                {
                    Console.WriteLine("Publisher refused: no game key");
                    Send(writer, new JObject { ["type"] = "refused", ["reason"] = "a publisher needs a game key" });
                    return;
                }
                Console.WriteLine("Publisher " + hello["application"] + " accepted for game " + gameKey);
                Send(writer, new JObject { ["type"] = "authenticated" });
                lock (expectedIds)
                {
                    if (!expectedIds.ContainsKey(gameKey))
                    {
                        expectedIds[gameKey] = 1;
                    }
                    Send(writer, new JObject { ["type"] = "resend", ["messageId"] = expectedIds[gameKey] });
                }
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JObject message = (JObject)JObject.Parse(line)["message"];
                    int messageId = (int)message["messageId"];
                    lock (expectedIds)
                    {
                        if (messageId == expectedIds[gameKey])
                        {
                            Console.WriteLine(message.ToString(Formatting.None));
                            expectedIds[gameKey] = messageId + 1;
                            Send(writer, new JObject { ["type"] = "ack", ["messageId"] = messageId });
                        }
                        else
                        {
                            Console.WriteLine("Message " + messageId + " while " + expectedIds[gameKey] + " is expected");
                            Send(writer, new JObject { ["type"] = "resend", ["messageId"] = expectedIds[gameKey] });
                        }
                    }
                }
                Console.WriteLine("Publisher for game " + gameKey + " left");
            }
            catch (Exception exc)
            {
                Console.WriteLine("Publisher link lost: " + exc.Message);
            }
            finally
            {
                client.Close();
            }
        }

        static void Send(StreamWriter writer, JObject line)
        {
            writer.WriteLine(line.ToString(Formatting.None));
        }
    }
}

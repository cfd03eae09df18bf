// Stand-in for the scoresheet, the host that starts and drives the plug-in: connects to the
// plug-in on 127.0.0.1 and the port given (50400 when none), retrying until it listens, sends
// each line of its input with CRLF and prints each line it receives. It keeps running after its
// input ends, until it is stopped, since the plug-in exits once no Scoresheet process runs.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Scoresheet
{
    class Scoresheet
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? Int32.Parse(args[0]) : 50400;
            TcpClient plugIn = null;
            while (plugIn == null)
            {
                try
                {
                    plugIn = new TcpClient("127.0.0.1", port);
                }
                catch (SocketException)
                {
                    Thread.Sleep(500);
                }
            }
            Console.Error.WriteLine("Connected to the plug-in on 127.0.0.1:" + port);
            NetworkStream stream = plugIn.GetStream();
            new Thread(() => PrintLines(stream)) { IsBackground = true }.Start();

            string input;
            while ((input = Console.ReadLine()) != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(input + "\r\n");
                stream.Write(bytes, 0, bytes.Length);
            }
            Thread.Sleep(Timeout.Infinite);
        }

        static void PrintLines(NetworkStream stream)
        {
            try
            {
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Console.WriteLine(line);
                }
            }
            catch (IOException)
            {
            }
            Console.Error.WriteLine("The plug-in closed the link");
        }
    }
}

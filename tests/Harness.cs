using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

// The plug-in keeps static state and ends its process, and its watchdog looks for any process
// named Scoresheet, so each test runs its own processes, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The lines a process prints, read in order: each wait goes on after the line the last one
    /// matched.
    /// </summary>
    public class Output
    {
        /// <summary>
        /// Filled by the reader threads and scanned by WaitFor; the list is both the lock and the
        /// monitor that Add pulses and WaitFor waits on.
        /// </summary>
        private readonly List<string> lines = new List<string>();
        /// <summary>
        /// Index of the first line no WaitFor has looked at; it also moves past lines that did not
        /// match, so with a, b, c printed, WaitFor("c") leaves next at 3 and a later WaitFor("a")
        /// waits for a new line.
        /// </summary>
        private int next;

        /// <summary>
        /// Another process's output, shown too when a wait fails.
        /// </summary>
        public Output Context;

        public void Add(string line)
        {
            lock (lines)
            {
                lines.Add(line);
                // Wakes any WaitFor blocked in Monitor.Wait so it rescans from next.
                Monitor.PulseAll(lines);
            }
        }

        /// <summary>
        /// Runs on its own thread until the stream ends; standard output and error feed the same
        /// Output.
        /// </summary>
        public void ReadFrom(StreamReader stream)
        {
            string line;
            while ((line = stream.ReadLine()) != null)
            {
                Add(line);
            }
        }

        public string WaitFor(Func<string, bool> match, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            lock (lines)
            {
                while (true)
                {
                    for (; next < lines.Count; next++)
                    {
                        if (match(lines[next]))
                        {
                            return lines[next++];
                        }
                    }
                    // Checked only after a scan, so a line already printed is found even with no
                    // time left; on failure the assertion shows every line and those of Context.
                    TimeSpan left = end - DateTime.Now;
                    Assert.True(left > TimeSpan.Zero, "Not printed within " + seconds + " s; printed:\n" + string.Join("\n", lines)
                        + (Context == null ? "" : "\nand beside it:\n" + string.Join("\n", Context.Lines())));
                    // Releases the lock so Add can append, and returns at the latest when the
                    // remaining time is up.
                    Monitor.Wait(lines, left);
                }
            }
        }

        public string WaitFor(string text, int seconds = 15)
        {
            return WaitFor(line => line.Contains(text), seconds);
        }

        public string[] Lines()
        {
            lock (lines)
            {
                return lines.ToArray();
            }
        }

        public bool Printed(string text)
        {
            // Looks at all lines, before and after next, and leaves next unchanged.
            lock (lines)
            {
                return lines.Any(line => line.Contains(text));
            }
        }
    }

    /// <summary>
    /// The plug-in with a working folder of its own, and the stand-ins around it, as the README
    /// starts them; all are ended on Dispose.
    /// </summary>
    public class Session : IDisposable
    {
        static readonly string TestBin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        static readonly string Configuration = Path.GetFileName(Path.GetDirectoryName(TestBin));
        static readonly string Root = Path.GetFullPath(Path.Combine(TestBin, "..", "..", "..", ".."));

        public static readonly string PlugInExe = Path.Combine(TestBin, "DataWarehouse.exe");
        static readonly string StreamServerExe = Path.Combine(Root, "stubs", "StreamServer", "bin", Configuration, "net48", "StreamServer.exe");
        static readonly string ScoresheetExe = Path.Combine(Root, "stubs", "Scoresheet", "bin", Configuration, "net10.0", "Scoresheet");

        private readonly List<Process> processes = new List<Process>();

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "plugin-" + Guid.NewGuid().ToString("N"));
        public int Port = FreePort();
        public int StreamPort = FreePort();
        public Process PlugIn;
        private Process scoresheet;
        private Process streamServer;
        public Output PlugInOutput;
        public Output Scoresheet;
        public Output StreamServer;

        /// <summary>
        /// Writes PlugInParams.ini with the port and the given [SERVER_CONFIG] lines; with null,
        /// the plug-in makes its own.
        /// </summary>
        public Session(params string[] settings)
        {
            Directory.CreateDirectory(Folder);
            // A call with no arguments still writes the file with only the header and SERVER_PORT;
            // only an explicit null skips it.
            if (settings != null)
            {
                File.WriteAllLines(IniPath, new[] { "[SERVER_CONFIG]", "SERVER_PORT=" + Port }.Concat(settings));
            }
        }

        public string IniPath
        {
            get { return Path.Combine(Folder, "PlugInParams.ini"); }
        }

        public static int FreePort()
        {
            // Port 0 makes the system pick an unused port, which is read back and released so a
            // process started later can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts a program with its output read into output; it is ended on Dispose.
        /// </summary>
        public Process Run(string file, string arguments, Output output)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process process = Process.Start(start);
            // Threads of their own: Mono's thread pool is slow to grow for several blocking reads.
            foreach (StreamReader stream in new[] { process.StandardOutput, process.StandardError })
            {
                // stream is a fresh variable on each pass of foreach, so each thread reads its own
                // stream.
                new Thread(() => output.ReadFrom(stream)) { IsBackground = true }.Start();
            }
            processes.Add(process);
            return process;
        }

        public Session StartPlugIn()
        {
            PlugInOutput = new Output();
            PlugIn = Run("mono", "\"" + PlugInExe + "\" \"" + Folder + "\"", PlugInOutput);
            WaitUntilListening();
            return this;
        }

        public Session StartScoresheet()
        {
            // Context is taken from PlugInOutput now, so failed Scoresheet waits show the
            // plug-in's output only when StartPlugIn ran first.
            Scoresheet = new Output { Context = PlugInOutput };
            scoresheet = Run(ScoresheetExe, Port.ToString(), Scoresheet);
            return this;
        }

        public Session StartStreamServer()
        {
            StreamServer = new Output();
            streamServer = Run("mono", "\"" + StreamServerExe + "\" " + StreamPort, StreamServer);
            StreamServer.WaitFor("listening");
            return this;
        }

        public void StopScoresheet()
        {
            // WaitForExit makes sure no Scoresheet process is left when this returns, which the
            // plug-in's watchdog looks for.
            scoresheet.Kill();
            scoresheet.WaitForExit();
        }

        public void StopStreamServer()
        {
            streamServer.Kill();
            streamServer.WaitForExit();
        }

        /// <summary>
        /// Types a PluginCommand line into the Scoresheet stand-in.
        /// </summary>
        public void Send(string command, params string[] parameters)
        {
            JArray list = new JArray();
            // parameters alternate name and value: Send("X", "a", "1") gives Parameters
            // [{"ParamName":"a","ParamValue":"1"}]; an odd count makes the last parameters[i + 1]
            // throw.
            for (int i = 0; i < parameters.Length; i += 2)
            {
                list.Add(new JObject { ["ParamName"] = parameters[i], ["ParamValue"] = parameters[i + 1] });
            }
            SendLine(new JObject { ["Source"] = "ES", ["Command"] = command, ["Parameters"] = list }.ToString(Newtonsoft.Json.Formatting.None));
        }

        public void SendLine(string line)
        {
            scoresheet.StandardInput.WriteLine(line);
            scoresheet.StandardInput.Flush();
        }

        public void Status(string status)
        {
            // The status is matched with its quotes, so waiting for "On" does not accept a line
            // carrying "NotOn".
            Scoresheet.WaitFor(l => l.Contains("WebcastStatusChanged") && l.Contains("\"" + status + "\""));
        }

        /// <summary>
        /// Waits for the plug-in's next command of that name, and the value of its parameter.
        /// </summary>
        public string Received(string command, string parameter, int seconds = 15)
        {
            // Matching the text "Command":"name" needs the line printed as compact JSON; First
            // throws when the command lacks that parameter.
            string line = Scoresheet.WaitFor(l => l.Contains("\"Command\":\"" + command + "\""), seconds);
            return (string)JObject.Parse(line)["Parameters"].First(p => (string)p["ParamName"] == parameter)["ParamValue"];
        }

        public string Log()
        {
            // ReadWrite and Delete sharing let the log be read while the plug-in still holds it
            // open for writing.
            using (FileStream log = new FileStream(Path.Combine(Folder, "PlugInLogs", "ServerPlugin.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                return new StreamReader(log).ReadToEnd();
            }
        }

        private void WaitUntilListening()
        {
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    // Gives up after 150 failed tries 100 ms apart, about 15 s, showing what the
                    // plug-in printed; each probe connection is closed at once.
                    Assert.True(tries < 150, "Nothing listens on " + Port + "; the plug-in printed:\n" + string.Join("\n", PlugInOutput.Lines()));
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                try
                {
                    // Kill on a process that has already exited can throw
                    // InvalidOperationException, caught below, so the remaining processes are
                    // still ended.
                    process.Kill();
                    process.WaitForExit();
                }
                catch (InvalidOperationException)
                {
                    // It has ended already.
                }
            }
            // Deleted only after every process has been ended, since the plug-in writes its logs
            // inside the folder.
            Directory.Delete(Folder, true);
        }
    }
}

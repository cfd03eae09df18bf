/*
 * Launches the plug-in under mono in several ways and checks its startup. It checks the exit code
 * without a folder argument and the settings file and log it creates in a new folder. It also
 * checks how given settings override the defaults and that Escape typed into a terminal shuts it
 * down.
 */
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Xunit;

namespace Tests
{
    public class PlugInStartTests
    {
        [Fact]
        public void WithoutAFolderItSaysSoAndExitsWithMinusOne()
        {
            using (Session session = new Session())
            {
                Output output = new Output();
                Process plugIn = session.Run("mono", "\"" + Session.PlugInExe + "\"", output);
                Assert.True(plugIn.WaitForExit(30000));
                // The call without a timeout also waits for the redirected output to be read to
                // its end, so the text checked below is complete.
                plugIn.WaitForExit();
                // Unix exit statuses are 8 bits, so -1 arrives as 255, and the sbyte cast turns
                // 255 back into -1.
                Assert.Equal(-1, (sbyte)plugIn.ExitCode);
                output.WaitFor("PARAMS NOT RECEIVED!");
            }
        }

        [Fact]
        public void WithANewFolderItWritesTheDefaultsLogsAndListensOn50400()
        {
            using (Session session = new Session(null) { Port = 50400 })
            {
                session.StartPlugIn();
                session.PlugInOutput.WaitFor("Plugin Server booted");

                string ini = File.ReadAllText(session.IniPath);
                Assert.Contains("[SERVER_CONFIG]", ini);
                Assert.Contains("SERVER_PORT=50400", ini);
                Assert.Contains("PASSWORD=<SERVER_PASSWORD>", ini);
                // The log folder is written with backslashes under the session folder, whatever
                // separator the host uses.
                Assert.Contains("LOG_FOLDER=" + session.Folder + "\\PlugInLogs\\", ini);
                Assert.Contains("LOG_FNAME=ServerPlugin.log", ini);
                Assert.Contains("LOG_THRESOLD=ALL", ini);
                Assert.Contains("SERVER_TEST_ENVIRONMENT=True", ini);
                Assert.Contains("SE_TEST_URL=stream.ci.volleyball.example", ini);
                Assert.Contains("SE_PRODUCTION_URL=stream.volleyball.example", ini);
                Assert.Contains("Plugin Server booted", session.Log());
            }
        }

        [Fact]
        public void SettingsOverrideTheDefaultsAndEmptyKeysAreWrittenBack()
        {
            using (Session session = new Session("PASSWORD=", "LOG_FNAME=custom.log", "LOG_THRESOLD=WARN"))
            {
                session.StartPlugIn().StartScoresheet();
                // The plug-in logs the connection at INFO before it sends the status.
                session.Received("WebcastStatusChanged", "status");

                // PASSWORD was given empty and is written back with the default placeholder.
                Assert.Contains("PASSWORD=<SERVER_PASSWORD>", File.ReadAllText(session.IniPath));
                string logFile = session.Folder + "\\PlugInLogs\\custom.log";
                // With the threshold at WARN, the INFO lines about the connection leave the custom
                // log empty and keep "Client Connected!" off the console.
                Assert.Equal("", File.ReadAllText(Path.Combine(session.Folder, "PlugInLogs", "custom.log")));
                Assert.False(session.PlugInOutput.Printed("Client Connected!"));
                // The chosen log path is also written into the executable's own .config file.
                Assert.Contains("<file value=\"" + logFile + "\" />", File.ReadAllText(Session.PlugInExe + ".config"));
            }
        }

        [Fact]
        public void EscapeInATerminalStopsTheServer()
        {
            using (Session session = new Session(new string[0]))
            {
                Output terminal = new Output();
                // script gives the plug-in a pseudo-terminal, so it can read a single keystroke
                // from standard input.
                Process plugIn = session.Run("script", "-qfec \"mono '" + Session.PlugInExe + "' '" + session.Folder + "'\" /dev/null", terminal);
                terminal.WaitFor("Starting Plugin Server");

                plugIn.StandardInput.Write("\u001b");
                plugIn.StandardInput.Flush();

                Assert.True(plugIn.WaitForExit(15000));
                // Once the process has gone, nothing listens on the port and the connection is
                // refused.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", session.Port));
            }
        }
    }
}

/*
 * Drives webcasts through the plug-in against a local stream server. The plug-in relays scoresheet
 * commands to that server and reports status changes, message requests, acks and errors back over
 * the scoresheet link. Connected points only the chosen environment at the local server, so any
 * success shows the plug-in took the address matching testEnv.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class WebcastTests
    {
        // The address of the other environment leads nowhere, so a wrong pick shows.
        static Session Connected(bool testEnv, string gameKey = "G1")
        {
            // Names under .invalid never resolve, so a connection to the wrong environment fails.
            Session session = testEnv
                ? new Session("SE_TEST_URL=127.0.0.1", "SE_PRODUCTION_URL=production.invalid")
                : new Session("SE_TEST_URL=test.invalid", "SE_PRODUCTION_URL=127.0.0.1");
            session.StartStreamServer().StartPlugIn().StartScoresheet();
            // The command's arguments follow as name and value pairs, and testEnv is passed as
            // True or False.
            session.Send("Webcast_Start", "gamekey", gameKey, "port", session.StreamPort.ToString(), "testEnv", testEnv.ToString());
            return session;
        }

        // A link lost while the publisher still waits for it to connect is opened again only
        // after that wait, 70 s.
        static void LeftTheConnectWait(Session session)
        {
            session.PlugInOutput.WaitFor("SE_Thread - Connection Thread #4");
        }

        [Fact]
        public void StartConnectsAndPassesOnTheIdTheServerExpects()
        {
            using (Session session = Connected(false))
            {
                session.Status("CONNECTING");
                session.Status("CONNECTED");
                // Once connected, the plug-in passes on the server's request for message 1, the
                // first in sequence.
                Assert.Equal("1", session.Received("RequestMessage", "messageId"));
                session.StreamServer.WaitFor("accepted for game G1");
                LeftTheConnectWait(session);

                session.Send("Webcast_Start", "gamekey", "G2", "port", session.StreamPort.ToString(), "testEnv", "false");
                // A second start while the publisher runs is refused, so G2 never reaches the
                // server, as the last assert checks.
                session.PlugInOutput.WaitFor("Command ignored - The Thread is already running!");
                // The new port closes the link; the running publisher opens it again for G1.
                Assert.Equal("1", session.Received("RequestMessage", "messageId"));
                session.StreamServer.WaitFor("accepted for game G1");
                Assert.False(session.StreamServer.Printed("game G2"));
            }
        }

        [Fact]
        public void MessagesReachTheServerWholeAndTheirAcksComeBack()
        {
            using (Session session = Connected(true))
            {
                Assert.Equal("1", session.Received("RequestMessage", "messageId"));

                string teams = "{\"type\":\"teams\",\"messageId\":1,\"gameSet\":0,\"teams\":[{\"teamNumber\":1,\"players\":[{\"pno\":7}]}]}";
                session.Send("SendMessage", "json", teams, "uniqueId", "u1");
                Assert.Equal("u1", session.Received("Ack_Message", "uniqueId"));
                string printed = session.StreamServer.WaitFor("\"type\":\"teams\"");
                // The JSON is compared as a tree, so changed spacing or key order along the way
                // does not fail the test.
                Assert.True(JToken.DeepEquals(JObject.Parse(teams), JObject.Parse(printed)));

                session.Send("SendMessage", "json", "{\"type\":\"action\",\"messageId\":3}", "uniqueId", "u3");
                // Sending message 3 while 2 is still missing makes the server request 2.
                Assert.Equal("2", session.Received("RequestMessage", "messageId"));

                session.Send("SendMessage", "json", "{\"type\":\"standings\",\"messageId\":2}", "uniqueId", "u2");
                // A standings message under id 2 is answered with MSG_ERROR rather than an ack.
                Assert.Equal("MSG_ERROR", session.Received("Webcast_Error", "errorType"));

                session.Send("SendMessage", "json", "{\"type\":\"action\",\"messageId\":2,\"value\":{\"$type\":\"System.IO.FileInfo, mscorlib\",\"fileName\":\"x\"}}", "uniqueId", "u2");
                // A payload with a $type naming an unrelated framework class is refused too, and
                // the server never prints it.
                Assert.Equal("MSG_ERROR", session.Received("Webcast_Error", "errorType"));

                session.Send("SendMessage", "json", "{\"$type\":\"DataWarehouse.LiveStream.StreamingProtocol.ExtendedJson.SetupMessage, DataWarehouse\",\"type\":\"setup\",\"messageId\":2}", "uniqueId", "u2");
                // A $type naming the protocol's own setup message is accepted and acknowledged.
                Assert.Equal("u2", session.Received("Ack_Message", "uniqueId"));
                Assert.False(session.StreamServer.Printed("FileInfo"));
            }
        }

        [Fact]
        public void ALostLinkIsReportedAndThePublisherConnectsAgain()
        {
            using (Session session = Connected(true))
            {
                session.Received("RequestMessage", "messageId");
                LeftTheConnectWait(session);
                session.StopStreamServer();

                // One error for the lost link and, with the server gone, one for the new attempt.
                string[] errors = { session.Received("Webcast_Error", "error"), session.Received("Webcast_Error", "error") };
                // At least one error carries the refusal from the stopped server, and neither
                // error is empty.
                Assert.Contains(errors, error => error.Contains("refused"));
                Assert.DoesNotContain("", errors);
                // The scoresheet must also have been told the link is DISCONNECTED.
                Assert.True(session.Scoresheet.Printed("\"DISCONNECTED\""));
            }
        }

        [Fact]
        public void ARefusedLinkIsReportedWithTheReason()
        {
            // An empty game key makes the server refuse the link.
            using (Session session = Connected(true, ""))
            {
                session.Status("DISCONNECTED");
                // The server's reason for the refusal is passed on in the error text, which names
                // the game key.
                Assert.Contains("game key", session.Received("Webcast_Error", "error"));
            }
        }

        [Fact]
        public void StopReportsStoppedAndALaterStartConnectsAfresh()
        {
            using (Session session = Connected(true))
            {
                session.Received("RequestMessage", "messageId");
                session.Send("Webcast_Stop");
                session.Status("STOPPED");
                // The server sees the publisher leave after the stop.
                session.StreamServer.WaitFor("left");

                session.Send("Webcast_Start", "gamekey", "G1", "port", session.StreamPort.ToString(), "testEnv", "true");
                session.Status("CONNECTING");
                session.Status("CONNECTED");
                // The new start begins a fresh sequence, so the server asks for message 1 again.
                Assert.Equal("1", session.Received("RequestMessage", "messageId"));
            }
        }
    }
}

/*
 * Starts the plug-in with a scoresheet link and checks the exchange over it: the first status and
 * periodic pings, echo, the stop command, shutdown once the scoresheet goes away, and recovery
 * from bad input.
 */
using System;
using Xunit;

namespace Tests
{
    public class ScoresheetLinkTests
    {
        [Fact]
        public void AScoresheetGetsTheLastStatusAtOnceAndAPingEvery10Seconds()
        {
            using (Session session = new Session(new string[0]).StartPlugIn().StartScoresheet())
            {
                // The status arrives right after connecting, before any webcast has run, so it is
                // UNKNOWN.
                Assert.Equal("UNKNOWN", session.Received("WebcastStatusChanged", "status", 5));
                DateTime stamp;
                // A wait of 15 leaves room past the 10-second ping period, and the timestamp only
                // has to parse as a date.
                Assert.True(DateTime.TryParse(session.Received("ping", "timestampdate", 15), out stamp));
            }
        }

        [Fact]
        public void EchoComesBackWithTheSameValue()
        {
            using (Session session = new Session(new string[0]).StartPlugIn().StartScoresheet())
            {
                session.Send("Echo", "value", "hello 42");
                Assert.Equal("hello 42", session.Received("EchoBack", "value"));
            }
        }

        [Fact]
        public void StopPlugInEndsThePlugInWithZero()
        {
            using (Session session = new Session(new string[0]).StartPlugIn().StartScoresheet())
            {
                session.Send("StopPlugIn");
                Assert.True(session.PlugIn.WaitForExit(15000));
                Assert.Equal(0, session.PlugIn.ExitCode);
            }
        }

        [Fact]
        public void ThePlugInExitsOnceNoScoresheetRuns()
        {
            using (Session session = new Session(new string[0]).StartPlugIn().StartScoresheet())
            {
                // Waiting for a ping first shows the plug-in stays up while a scoresheet is
                // linked.
                session.Received("ping", "timestampdate", 15);
                Assert.False(session.PlugIn.HasExited);

                session.StopScoresheet();
                // The exit may take up to 25 seconds after the scoresheet stops and must end with
                // code zero, as with StopPlugIn.
                Assert.True(session.PlugIn.WaitForExit(25000));
                Assert.Equal(0, session.PlugIn.ExitCode);
            }
        }

        [Fact]
        public void UnknownCommandsAndMalformedLinesLeaveThePlugInServing()
        {
            using (Session session = new Session(new string[0]).StartPlugIn().StartScoresheet())
            {
                session.Send("Bogus");
                session.SendLine("not a command");
                session.PlugInOutput.WaitFor("RECEIVED UNKOWN MESSAGE");
                // A line that is not a command is printed back exactly as received.
                session.PlugInOutput.WaitFor(line => line == "not a command");

                // A working echo afterwards shows that neither input ended the link.
                session.Send("Echo", "value", "still here");
                Assert.Equal("still here", session.Received("EchoBack", "value"));
            }
        }
    }
}

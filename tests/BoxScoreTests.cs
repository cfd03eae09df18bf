/*
 * Checks BoxScore_TeamTotal and BoxScore_Player against the same counts and expected rates, and
 * checks that a fresh instance of each reads zero on every public property. AssertRates takes its
 * argument as dynamic, so one body sets and reads the members of both unrelated types, bound at
 * run time.
 */
using System.Reflection;
using DataObjects;
using Xunit;

namespace Tests
{
    public class BoxScoreTests
    {
        [Fact]
        public void TeamAndPlayerRatesFollowTheirFormulasAndGiveZeroOnAZeroDivisor()
        {
            AssertRates(new BoxScore_TeamTotal());
            AssertRates(new BoxScore_Player());
            AssertAllRatesZero(new BoxScore_TeamTotal());
            AssertAllRatesZero(new BoxScore_Player());
        }

        static void AssertRates(dynamic box)
        {
            // A member that either type lacks fails only when this runs, with a
            // RuntimeBinderException, not at compile time.
            box.sAttacks = 30; box.sPointsFromAttack = 12; box.sAttackBlocked = 2; box.sAttackError = 3;
            box.sBlocks = 6m; box.sPointsFromBlock = 4.5m; box.sBlockPositive = 1; box.sBlockInvasion = 1; box.sBlockError = 1;
            box.sDigs = 10; box.sDigPositive = 4; box.sDigError = 1;
            box.sFreeBalls = 7; box.sFreeBallPerfect = 3; box.sFreeBallPositive = 2; box.sFreeBallVeryPoor = 1; box.sFreeBallError = 1;
            box.sReceives = 20; box.sReceiveError = 2; box.sReceivePerfect = 5; box.sReceivePositive = 5;
            box.sServes = 30; box.sServeError = 3; box.sPointsFromServe = 3; box.sServePositive = 4; box.sServeVeryPositive = 2;
            box.sSets = 40; box.sSetAssist = 15; box.sSetPerfect = 10; box.sSetPositive = 8; box.sSetError = 2; box.sSetVeryPoor = 4;

            // Expected values are compared as exact decimals: 7m / 30 and 10m / 7 carry every
            // digit decimal division yields, which the computed rate must match, and 0.429m
            // accepts only a value equal to 0.429.
            Assert.Equal(7m / 30, box.sAttackEfficiency);
            Assert.Equal(7m / 30, box.sAttackPercentage);
            Assert.Equal(5m, box.sAttackErrorTotal);
            Assert.Equal(0.4m, box.sAttackPositivity);
            Assert.Equal(0.25m, box.sBlockEfficiency);
            Assert.Equal(0.3m, box.sDigEfficiency);
            Assert.Equal(0.429m, box.sFreeBallEfficiency);
            Assert.Equal(18, box.sReceive0);
            Assert.Equal(10m / 7, box.sReceiveEfficiency);
            Assert.Equal(0.25m, box.sReceiveExcellentPercentage);
            Assert.Equal(0.5m, box.sReceivePositivePercentage);
            Assert.Equal(0.9m, box.sReceivePercentage);
            Assert.Equal(0.3m, box.sServeEfficiency);
            Assert.Equal(0.9m, box.sServePercentage);
            Assert.Equal(0.1m, box.sServePositivity);
            Assert.Equal(0.375m, box.sSetPercentage);
            Assert.Equal(0.3m, box.sSetEfficiency);
        }

        static void AssertAllRatesZero(object box)
        {
            // Every public property, counts as well as rates, is read from a fresh instance;
            // Convert.ToDecimal turns a null into 0, and a value with no decimal conversion
            // throws.
            foreach (PropertyInfo rate in box.GetType().GetProperties())
            {
                Assert.Equal(0m, System.Convert.ToDecimal(rate.GetValue(box)));
            }
        }
    }
}

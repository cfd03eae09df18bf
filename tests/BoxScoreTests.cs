using DataObjects;
using Xunit;

namespace Tests
{
    public class BoxScoreTests
    {
        [Fact]
        public void Smoke()
        {
            Assert.Equal(0m, new BoxScore_TeamTotal().sAttackEfficiency);
        }
    }
}

/*
 * Records 500 seeds from the shared randomiser, then checks that the next 500 repeat them in
 * order.
 */
using Xunit;

namespace DarkForest.Tests
{
    /// <summary>
    /// Tests in the same collection run serially, so no other test can advance the shared
    /// randomiser mid-test.
    /// </summary>
    [Collection("Game")]
    public class RandomiserTests
    {
        [Fact]
        public void SeedSequenceRepeatsAfter500Calls()
        {
            byte[] first = new byte[500];
            for (int i = 0; i < 500; i++)
            {
                first[i] = Randomiser.Instance.GetSeed();
            }

            for (int i = 0; i < 500; i++)
            {
                Assert.Equal(first[i], Randomiser.Instance.GetSeed());
            }
        }
    }
}

using Xunit;

namespace DarkForest.Tests
{
    [Collection("Game")]
    public class NamePlateTests
    {
        readonly GameFixture fixture;

        public NamePlateTests(GameFixture f)
        {
            fixture = f;
        }

        [Fact]
        public void SetPercentageScalesClampsAndHidesBar()
        {
            NamePlate plate = new NamePlate(fixture.Graphics);
            plate.SetPercentage(50);
            Assert.Equal(11, plate.GetFrontDrawRect().Height);
            plate.SetPercentage(250);
            Assert.Equal(20, plate.GetFrontDrawRect().Height);
            plate.SetPercentage(0);
            Assert.Equal(0, plate.GetFrontDrawRect().Height);
            plate.SetPercentage(-5);
            Assert.Equal(0, plate.GetFrontDrawRect().Height);
        }

        [Fact]
        public void SetNumberSourceRectPicksDigitOrUnhappyFace()
        {
            NamePlate plate = new NamePlate(fixture.Graphics);
            plate.SetNumberSourceRect(4, true);
            Assert.Equal(30, plate.GetNumberSourceRect().X);
            plate.SetNumberSourceRect(4, false);
            Assert.Equal(90, plate.GetNumberSourceRect().X);
        }
    }
}

using Microsoft.Xna.Framework;
using Xunit;

namespace DarkForest.Tests
{
    [Collection("Game")]
    public class NodeTests
    {
        [Fact]
        public void IsCodeForcesTeamAndHealthByType()
        {
            Node node = new Node(Vector3.Zero, 0, "0", "2");
            Assert.Equal(2, node.IsTeam);

            node.IsCode = 9040;
            Assert.Equal(1, node.IsTeam);
            Assert.True(node.SetHealth(-298));
            Assert.False(node.SetHealth(-1));

            node.IsCode = 9050;
            Assert.Equal(2, node.IsTeam);
            node.IsCode = 9057;
            Assert.Equal(0, node.IsTeam);
            node.IsCode = 9010;
            Assert.Equal(0, node.IsTeam);
            Assert.True(node.SetHealth(-1));
            Assert.False(node.SetHealth(-1));

            node.IsCode = 9000;
            Assert.False(node.SetHealth(-1));
        }

        [Fact]
        public void IsCodeCapsAndResetsCashAndClearsOccupied()
        {
            Node node = new Node(Vector3.Zero, 9000, "0", "0");
            node.IsCash = 3500;
            Assert.Equal(3000, node.IsCash);
            node.IsCode = 9087;
            node.IsCash = 3500;
            Assert.Equal(3500, node.IsCash);
            node.IsCode = 9077;
            Assert.Equal(0, node.IsCash);
            node.IsCash = 10;
            node.IsCode = 9082;
            Assert.Equal(0, node.IsCash);

            node.IsCode = 9074;
            node.IsOccupied = true;
            node.IsCode = 9075;
            Assert.False(node.IsOccupied);
            node.IsOccupied = true;
            node.IsCode = 9076;
            Assert.True(node.IsOccupied);
        }

        [Theory]
        [InlineData("1.57", 1.57f)]
        [InlineData("3.14", 3.14f)]
        [InlineData("-1.57", 4.71f)]
        [InlineData("2", 0f)]
        public void RotationTextSetsY(string rot, float y)
        {
            Node node = new Node(new Vector3(1, 2, 3), 0, rot, "0");
            Assert.Equal(y, node.GetRotation().Y);
            Assert.Equal(new Vector3(1, 2, 3), node.GetWorldMartix().Translation);
        }

        [Fact]
        public void CreateTrapCodeWithAndWithoutTrap()
        {
            Node node = new Node(Vector3.Zero, 0, "0", "0");
            Assert.Equal(-1, node.CreateTrapCode());
            node.isTrapCode = new Trap(5, false);
            Assert.Equal(5, node.CreateTrapCode());
            node.isTrapCode = new Trap(6, true);
            Assert.Equal(1, node.CreateTrapCode());
            node.isTrapCode = new Trap(2, false);
            Assert.Equal(1, node.CreateTrapCode());
        }
    }
}

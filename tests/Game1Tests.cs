using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace DarkForest.Tests
{
    [Collection("Game")]
    public class Game1Tests
    {
        readonly GameFixture fixture;
        readonly Game1 game;

        public Game1Tests(GameFixture f)
        {
            fixture = f;
            game = f.Game;
            game.SetMenu(0);
        }

        /// <summary>
        /// Clicks inside the draw rectangle of the button that Content/Menus.txt places at
        /// (menu, code), on the current menu, then runs a frame.
        /// </summary>
        void Click(int menu, int code)
        {
            string[] parts = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Content", "Menus.txt"))
                .First(line => line.StartsWith(menu + " " + code + " ")).Split(' ');
            Vector2 cursor = new Vector2(float.Parse(parts[2]) * 1024 / 811 + 2, float.Parse(parts[3]) * 768 / 634 + 2);
            game.menuController.CheckClickLocation(cursor, Guide.IsTrialMode);
            game.RunOneFrame();
        }

        [Fact]
        public void StartGoesThroughLoadingToTitle()
        {
            Assert.Equal(22, fixture.FirstMenu);
            Assert.True(fixture.LoadingFrames > 5);
            Assert.Equal(0, fixture.MenuAfterLoading);
        }

        [Fact]
        public void CampaignOpensMenu10AndTrialLocksFullVersionButtons()
        {
            Click(0, 17);
            Assert.Equal(0, game.menu);
            Click(0, 1);
            Assert.Equal(10, game.menu);
            Click(10, 19);
            Assert.Equal(10, game.menu);
        }

        [Fact]
        public void MapAndStartOpenGameWithSkirmishPauseMenu()
        {
            Click(0, 2);
            Click(11, 23);
            Assert.Equal(11, game.menu);
            Click(11, 20);
            Assert.Equal(1, game.menu);
            Assert.Equal(3, game.level);
            Assert.False(game.campaign);

            game.SetMenu(3);
            Click(3, 5);//Save game, moved up into Campaign's place
            Assert.Equal(8, game.menu);
        }

        [Fact]
        public void SavedSlotLoadsTheSameGame()
        {
            Guide.IsTrialMode = false;
            try
            {
                Click(0, 1);
                Click(10, 19);
                Click(12, 44);
                Assert.Equal(1, game.menu);
                game.SetMenu(3);
                Click(3, 36);
                Click(8, 14);
                Assert.Equal("5 True", File.ReadAllLines(Path.Combine(fixture.DataFolder, "DarkForest", "saves.txt"))[2]);

                Click(8, 5);
                Click(3, 4);
                Click(0, 2);
                Click(11, 21);
                Click(11, 20);
                Assert.Equal(1, game.level);

                game.SetMenu(0);
                Click(0, 17);
                Click(7, 8);
                Assert.Equal(7, game.menu);
                Click(7, 10);
                Assert.Equal(1, game.menu);
                Assert.Equal(5, game.level);
                Assert.True(game.campaign);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}

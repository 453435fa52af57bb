using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace DarkForest.Tests
{
    /// <summary>
    /// One Game1 for the whole run, started frame by frame through its loading screen, with its
    /// save slots in a folder of its own; every test class shares it through one collection, so
    /// none runs in parallel with another.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public Game1 Game { get; }
        public GraphicsDeviceManager Graphics { get; }
        public string DataFolder { get; } = Directory.CreateTempSubdirectory().FullName;

        public int FirstMenu { get; }//menu shown after the first frame
        public int LoadingFrames { get; }//frames until the menu changed
        public int MenuAfterLoading { get; }

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            Game = new Game1();
            Graphics = (GraphicsDeviceManager)Game.Services.GetService(typeof(IGraphicsDeviceManager));
            Game.IsFixedTimeStep = false;//one Update a frame, however slow the frame
            Game.RunOneFrame();
            FirstMenu = Game.menu;
            while (Game.menu == 22 && LoadingFrames < 100)
            {
                Game.RunOneFrame();
                LoadingFrames++;
            }
            MenuAfterLoading = Game.menu;
        }

        public Texture2D Texture(int width, int height)
        {
            return new Texture2D(Game.GraphicsDevice, width, height);
        }

        /// <summary>
        /// A silent sound of the given length, played through OpenAL.
        /// </summary>
        public static SoundEffect Sound(int seconds = 1)
        {
            return new SoundEffect(new byte[22050 * 2 * seconds], 22050, AudioChannels.Mono);
        }

        public void Dispose()
        {
            Game.Dispose();
            Directory.Delete(DataFolder, true);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace DarkForest.Tests
{
    /// <summary>
    /// One MonoGame Game for the whole run, for a real GraphicsDevice; every test class shares
    /// it through one collection, so none runs in parallel with another.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public Game Game { get; } = new Game();
        public GraphicsDeviceManager Graphics { get; }

        public GameFixture()
        {
            Graphics = new GraphicsDeviceManager(Game);
            Game.RunOneFrame();
        }

        public Texture2D Texture(int width, int height)
        {
            return new Texture2D(Graphics.GraphicsDevice, width, height);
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
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}

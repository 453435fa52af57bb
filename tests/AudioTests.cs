using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace DarkForest.Tests
{
    [Collection("Game")]
    public class AudioTests
    {
        /// <summary>
        /// Audio with every Load method run, one sound for each parameter.
        /// </summary>
        static Audio LoadedAudio()
        {
            SoundEffect s = GameFixture.Sound();
            Audio audio = new Audio();
            audio.LoadConstantAudioFiles(s, s, s, s, s, s);
            audio.LoadMenuSounds(s, s);
            audio.LoadWorkSounds(s, s, s);
            audio.LoadFallSounds(s, s, s, s, s, s, s, s, s, s, s);
            audio.LoadAttackSounds(s, s, s, s, s, s, s, s, s, s, s);
            audio.LoadSpellSounds(s, s, s, s, s, s);
            audio.LoadProjectileSounds(s, s, s, s, s, s, s, s);
            audio.LoadTrapSounds(s, s);
            return audio;
        }

        static SoundState State(Audio audio, string list, int index)
        {
            SoundEffectInstance[] instances = (SoundEffectInstance[])typeof(Audio).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(audio);
            return instances[index].State;
        }

        [Theory]
        [InlineData("fallEffectStorage")]
        [InlineData("combatEffectStorage")]
        public void FallAndFightPlayOnlyAfterMoreThan300Updates(string list)
        {
            Audio audio = LoadedAudio();
            System.Action<int> add = list == "fallEffectStorage" ? audio.AddFallSound : audio.AddCharacterFightSound;
            for (int i = 0; i < 300; i++)
            {
                audio.Update();
            }
            add(0);
            Assert.Equal(SoundState.Stopped, State(audio, list, 0));

            audio.Update();
            add(0);
            Assert.Equal(SoundState.Playing, State(audio, list, 0));

            add(1);
            Assert.Equal(SoundState.Stopped, State(audio, list, 1));
            audio.UnloadAudio();
        }

        [Fact]
        public void OneShotSoundIsNotRestartedWhilePlaying()
        {
            Audio audio = LoadedAudio();
            SoundEffectInstance instance = GameFixture.Sound().CreateInstance();
            audio.PlayStaticSound(instance);
            Assert.Equal(SoundState.Playing, instance.State);
            instance.Pause();
            audio.PlayStaticSound(instance);
            Assert.Equal(SoundState.Paused, instance.State);
            audio.UnloadAudio();
        }

        [Fact]
        public void ProjectileCode10PlaysTheFireSound()
        {
            Audio audio = LoadedAudio();
            audio.AddProjectileSoundSound(10);
            Assert.Equal(SoundState.Playing, State(audio, "projectileAudioList", 2));
            audio.UnloadAudio();
        }

        [Fact]
        public void SpellTrapAndProjectileCallsAfterUnloadDoNothing()
        {
            Audio audio = LoadedAudio();
            audio.UnloadAudio();
            audio.AddSpellSoundSound(3);
            audio.AddTrapSoundSound(1);
            audio.AddProjectileSoundSound(1);
        }
    }
}

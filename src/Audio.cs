/*
 * Holds every game sound as a reusable SoundEffectInstance and plays the sounds on request. The
 * Load methods create the instances and set their volumes, and each one must run before the
 * matching play calls, because an unloaded field or slot is still null. Single effects go through
 * PlayStaticSound, which drops a trigger while that sound is still playing. Combat and fall sounds
 * are also rate-limited by counters that Update advances once per call. UnloadAudio disposes
 * everything, and after that spell, trap and projectile requests return without playing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DarkForest
{
    /// <summary>
    /// Each sound has one instance that is created once and then reused, so a sound can never
    /// overlap itself: a second trigger during playback is ignored, not layered.
    /// </summary>
    public class Audio
    {
        /// <summary>
        /// StartBackGroundMusic plays this instance and StopAllAudio stops it; both need
        /// LoadConstantAudioFiles to have created it first.
        /// </summary>
        SoundEffectInstance backgroundMusicInstance;
        SoundEffectInstance floorCapMusicInstance;
        SoundEffectInstance tilePlaceMusicInstance;
        SoundEffectInstance tileSoldMusicInstance;
        SoundEffectInstance treeCuttingMusicInstance;
        SoundEffectInstance pickUpMusicInstance;
        SoundEffectInstance menuButtonClickMusicInstance;
        SoundEffectInstance gameButtonClickMusicInstance;
        SoundEffectInstance workMusicInstance;
        SoundEffectInstance researchMusicInstance;
        SoundEffectInstance eatingMusicInstance;

        /// <summary>
        /// Six slots indexed by spell code, in the parameter order of LoadSpellSounds.
        /// </summary>
        SoundEffectInstance[] spellAudioList;
        /// <summary>
        /// Eight slots filled by LoadProjectileSounds; AddProjectileSoundSound also accepts code
        /// 10, which it maps onto slot 2.
        /// </summary>
        SoundEffectInstance[] projectileAudioList;
        /// <summary>
        /// Two slots, 0 and 1, in the parameter order of LoadTrapSounds.
        /// </summary>
        SoundEffectInstance[] trapAudioList;

        /// <summary>
        /// Eleven slots each. LoadAttackSounds and LoadFallSounds take their sounds in the same
        /// parameter order, so one key selects the matching sound in both arrays.
        /// </summary>
        SoundEffectInstance[] combatEffectStorage;
        SoundEffectInstance[] fallEffectStorage;

        System.Random rnd;

        /// <summary>
        /// Counts Update calls since the last combat or fall sound started. One counter serves all
        /// eleven slots of its array, so a combat sound for any key holds back the combat sounds
        /// for every other key until the count passes 300 again.
        /// </summary>
        int combatCount, fallCount;

        /// <summary>
        /// Initialises all aspects of the music object and sets all reference to NULL
        /// </summary>
        public Audio()
        {
            // These sizes must match the number of slots each Load method fills, because
            // UnloadAudio walks the full length and disposes every slot.
            trapAudioList = new SoundEffectInstance[2];
            spellAudioList = new SoundEffectInstance[6];
            projectileAudioList = new SoundEffectInstance[8];
            combatEffectStorage = new SoundEffectInstance[11];
            fallEffectStorage = new SoundEffectInstance[11];
            // The counters start at zero, so no combat or fall sound can play until Update has
            // been called 301 times.
            combatCount = 0;
            fallCount = 0;

            // Seeded with the shared Randomiser seed.
            rnd = new System.Random(Randomiser.Instance.GetSeed());
        }

        /// <summary>
        /// There is only a setter, and it ignores the assigned value: writing true or false both
        /// trigger the sound. The other sound-trigger properties below work the same way.
        /// </summary>
        public bool IsGameButtonClick
        {
            set { PlayStaticSound(gameButtonClickMusicInstance); }
        }

        public bool IsMenuButtonClick
        {
            set { PlayStaticSound(menuButtonClickMusicInstance); }
        }

        public bool IsEating
        {
            set { PlayStaticSound(eatingMusicInstance); }
        }

        public bool IsWork
        {
            set { PlayStaticSound(workMusicInstance); }
        }

        public bool IsResearch
        {
            set { PlayStaticSound(researchMusicInstance); }
        }

        public bool IsFloorCap
        {
            set { PlayStaticSound(floorCapMusicInstance); }
        }

        public bool IsTreeCutting
        {
            set { PlayStaticSound(treeCuttingMusicInstance); }
        }

        public bool IsCharacterPickedUp
        {
            set { PlayStaticSound(pickUpMusicInstance); }
        }

        public bool IsTilesPlaced
        {
            set { PlayStaticSound(tilePlaceMusicInstance); }
        }

        public bool IsTilesSold
        {
            set { PlayStaticSound(tileSoldMusicInstance); }
        }

        /// <summary>
        /// Each sound gets its own instance at half volume; SoundEffectInstance volume runs from 0
        /// to 1.
        /// </summary>
        public void LoadWorkSounds(SoundEffect work, SoundEffect research, SoundEffect eat)
        {
            workMusicInstance = work.CreateInstance();
            workMusicInstance.Volume = 0.5f;

            researchMusicInstance = research.CreateInstance();
            researchMusicInstance.Volume = 0.5f;

            eatingMusicInstance = eat.CreateInstance();
            eatingMusicInstance.Volume = 0.5f;
        }

        /// <summary>
        /// Loads all audio files that have constant need the need of on demand loading
        /// </summary>
        public void LoadConstantAudioFiles(SoundEffect bgM, SoundEffect floorCapM, SoundEffect placetileM,
                                          SoundEffect treeM, SoundEffect soldM, SoundEffect pickM)
        {
            backgroundMusicInstance = bgM.CreateInstance();
            // Looping makes the track start over when it ends, so it plays until StopAllAudio. It
            // keeps the default volume of 1.
            backgroundMusicInstance.IsLooped = true;

            // All five one-shot effects share a volume of 0.6, louder than the work, spell, fall
            // and combat sounds.
            floorCapMusicInstance = floorCapM.CreateInstance();
            floorCapMusicInstance.Volume = 0.6f;

            tilePlaceMusicInstance = placetileM.CreateInstance();
            tilePlaceMusicInstance.Volume = 0.6f;

            treeCuttingMusicInstance = treeM.CreateInstance();
            treeCuttingMusicInstance.Volume = 0.6f;

            tileSoldMusicInstance = soldM.CreateInstance();
            tileSoldMusicInstance.Volume = 0.6f;

            pickUpMusicInstance = pickM.CreateInstance();
            pickUpMusicInstance.Volume = 0.6f;
        }

        /// <summary>
        /// Loads audio files associated with the players falling into tarps used to keeping them spread out by being a deterrant
        /// </summary>
        public void LoadFallSounds(SoundEffect treeling, SoundEffect golum, SoundEffect mini, SoundEffect cent, SoundEffect bucket,
                                    SoundEffect hob, SoundEffect doc, SoundEffect shade, SoundEffect snake, SoundEffect vodo, SoundEffect ghoul)
        {
            // AddFallSound uses the caller's key directly as the slot index, so keys run from 0 to
            // 10 in this parameter order.
            fallEffectStorage[0] = treeling.CreateInstance();
            // Every fall sound plays at 0.3.
            fallEffectStorage[0].Volume = 0.3f;

            fallEffectStorage[1] = golum.CreateInstance();
            fallEffectStorage[1].Volume = 0.3f;

            fallEffectStorage[2] = mini.CreateInstance();
            fallEffectStorage[2].Volume = 0.3f;

            fallEffectStorage[3] = cent.CreateInstance();
            fallEffectStorage[3].Volume = 0.3f;

            fallEffectStorage[4] = bucket.CreateInstance();
            fallEffectStorage[4].Volume = 0.3f;

            fallEffectStorage[5] = hob.CreateInstance();
            fallEffectStorage[5].Volume = 0.3f;

            fallEffectStorage[6] = doc.CreateInstance();
            fallEffectStorage[6].Volume = 0.3f;

            fallEffectStorage[7] = shade.CreateInstance();
            fallEffectStorage[7].Volume = 0.3f;

            fallEffectStorage[8] = snake.CreateInstance();
            fallEffectStorage[8].Volume = 0.3f;

            fallEffectStorage[9] = vodo.CreateInstance();
            fallEffectStorage[9].Volume = 0.3f;

            fallEffectStorage[10] = ghoul.CreateInstance();
            fallEffectStorage[10].Volume = 0.3f;
        }

        /// <summary>
        /// Loads an array of attack effects
        /// </summary>
        public void LoadAttackSounds(SoundEffect treeling, SoundEffect golum, SoundEffect mini, SoundEffect cent, SoundEffect bucket,
                                    SoundEffect hob, SoundEffect doc, SoundEffect shade, SoundEffect snake, SoundEffect vodo, SoundEffect ghoul)
        {
            // At 0.1, combat sounds are the quietest effects. Slots 0 to 10 follow the parameter
            // order, the same order as LoadFallSounds.
            combatEffectStorage[0] = treeling.CreateInstance();
            combatEffectStorage[0].Volume = 0.1f;

            combatEffectStorage[1] = golum.CreateInstance();
            combatEffectStorage[1].Volume = 0.1f;

            combatEffectStorage[2] = mini.CreateInstance();
            combatEffectStorage[2].Volume = 0.1f;

            combatEffectStorage[3] = cent.CreateInstance();
            combatEffectStorage[3].Volume = 0.1f;

            combatEffectStorage[4] = bucket.CreateInstance();
            combatEffectStorage[4].Volume = 0.1f;

            combatEffectStorage[5] = hob.CreateInstance();
            combatEffectStorage[5].Volume = 0.1f;

            combatEffectStorage[6] = doc.CreateInstance();
            combatEffectStorage[6].Volume = 0.1f;

            combatEffectStorage[7] = shade.CreateInstance();
            combatEffectStorage[7].Volume = 0.1f;

            combatEffectStorage[8] = snake.CreateInstance();
            combatEffectStorage[8].Volume = 0.1f;

            combatEffectStorage[9] = vodo.CreateInstance();
            combatEffectStorage[9].Volume = 0.1f;

            combatEffectStorage[10] = ghoul.CreateInstance();
            combatEffectStorage[10].Volume = 0.1f;
        }

        /// <summary>
        /// Loads an array of spell sounds
        /// </summary>
        public void LoadSpellSounds(SoundEffect treeling, SoundEffect battleCry, SoundEffect fists, SoundEffect heal, SoundEffect meteor, SoundEffect cash)
        {
            // The slot index is the spell code that AddSpellSoundSound receives, so this parameter
            // order must stay in step with the codes callers pass.
            spellAudioList[0] = treeling.CreateInstance();
            spellAudioList[0].Volume = 0.3f;

            spellAudioList[1] = battleCry.CreateInstance();
            spellAudioList[1].Volume = 0.3f;

            spellAudioList[2] = fists.CreateInstance();
            spellAudioList[2].Volume = 0.3f;

            spellAudioList[3] = heal.CreateInstance();
            spellAudioList[3].Volume = 0.3f;

            spellAudioList[4] = meteor.CreateInstance();
            spellAudioList[4].Volume = 0.3f;

            spellAudioList[5] = cash.CreateInstance();
            spellAudioList[5].Volume = 0.3f;
        }

        /// <summary>
        /// Loads an array of projectile sounds
        /// </summary>
        public void LoadProjectileSounds(SoundEffect arrow, SoundEffect water, SoundEffect fire, SoundEffect hand, SoundEffect heal, SoundEffect cta, SoundEffect meteor, SoundEffect fireBall)
        {
            // The slot index is the projectile code. The fire parameter goes into slot 2, which
            // code 10 also uses.
            projectileAudioList[0] = arrow.CreateInstance();
            projectileAudioList[0].Volume = 0.3f;

            projectileAudioList[1] = water.CreateInstance();
            projectileAudioList[1].Volume = 0.3f;

            projectileAudioList[2] = fire.CreateInstance();
            projectileAudioList[2].Volume = 0.3f;

            projectileAudioList[3] = hand.CreateInstance();
            projectileAudioList[3].Volume = 0.3f;

            projectileAudioList[4] = heal.CreateInstance();
            projectileAudioList[4].Volume = 0.3f;

            projectileAudioList[5] = cta.CreateInstance();
            projectileAudioList[5].Volume = 0.3f;

            projectileAudioList[6] = meteor.CreateInstance();
            projectileAudioList[6].Volume = 0.3f;

            projectileAudioList[7] = fireBall.CreateInstance();
            projectileAudioList[7].Volume = 0.3f;
        }

        /// <summary>
        /// Stops all audio possible in the game which is infact only background music
        /// </summary>
        public void StopAllAudio()
        {
            // Only the background track is stopped; one-shot effects that are already playing run
            // to their end. LoadConstantAudioFiles must have run first, since the field starts
            // null.
            backgroundMusicInstance.Stop();
        }

        /// <summary>
        /// Creates an array of traps used to keep characters roaming around the game
        /// </summary>
        public void LoadTrapSounds(SoundEffect horn, SoundEffect pit)
        {
            // Index 0 and index 1 are the trap codes that AddTrapSoundSound receives.
            trapAudioList[0] = horn.CreateInstance();
            trapAudioList[0].Volume = 0.3f;

            trapAudioList[1] = pit.CreateInstance();
            trapAudioList[1].Volume = 0.3f;
        }

        /// <summary>
        /// Unloads all instance of loaded music to clear alocated memory
        /// </summary>
        public void UnloadAudio()
        {
            // Slot 0 shows whether the whole array was loaded. A Load method fills every slot,
            // while an unloaded array is all null, so each loop runs only after its matching Load
            // call.
            if(combatEffectStorage[0] != null)
            {
                for (int i = 0; i < combatEffectStorage.Length; i++)
                {
                    combatEffectStorage[i].Dispose();
                }
            }

            if (fallEffectStorage[0] != null)
            {
                for (int i = 0; i < fallEffectStorage.Length; i++)
                {
                    fallEffectStorage[i].Dispose();
                }
            }

            if (trapAudioList[0] != null)
            {
                for (int i = 0; i < trapAudioList.Length; i++)
                {
                    trapAudioList[i].Dispose();
                }
            }

            if (spellAudioList[0] != null)
            {
                for (int i = 0; i < spellAudioList.Length; i++)
                {
                    spellAudioList[i].Dispose();
                }
            }

            if (projectileAudioList[0] != null)
            {
                for (int i = 0; i < projectileAudioList.Length; i++)
                {
                    projectileAudioList[i].Dispose();
                }
            }

            // Each single instance is checked on its own, so a sound whose Load method never ran
            // is skipped. Disposed fields keep their references, which is why the play methods
            // test IsDisposed instead of null.
            if (backgroundMusicInstance != null)
            {
                backgroundMusicInstance.Dispose();
            }

            if (floorCapMusicInstance != null)
            {
                floorCapMusicInstance.Dispose();
            }

            if (tilePlaceMusicInstance != null)
            {
                tilePlaceMusicInstance.Dispose();
            }

            if (tileSoldMusicInstance != null)
            {
                tileSoldMusicInstance.Dispose();
            }

            if (treeCuttingMusicInstance != null)
            {
                treeCuttingMusicInstance.Dispose();
            }

            if (pickUpMusicInstance != null)
            {
                pickUpMusicInstance.Dispose();
            }

            if (workMusicInstance != null)
            {
                workMusicInstance.Dispose();
            }

            if (researchMusicInstance != null)
            {
                researchMusicInstance.Dispose();
            }

            if (eatingMusicInstance != null)
            {
                eatingMusicInstance.Dispose();
            }

            if (menuButtonClickMusicInstance != null)
            {
                menuButtonClickMusicInstance.Dispose();
            }

            if (gameButtonClickMusicInstance != null)
            {
                gameButtonClickMusicInstance.Dispose();
            }
        }

        /// <summary>
        /// Loads the two mouse clicks used
        /// </summary>
        public void LoadMenuSounds(SoundEffect menuClick, SoundEffect gameClick)
        {
            // The click sounds keep the default volume of 1. Together with the background track,
            // they are the only instances left at full volume.
            menuButtonClickMusicInstance = menuClick.CreateInstance();
            gameButtonClickMusicInstance = gameClick.CreateInstance();
        }

        /// <summary>
        /// Plays background music
        /// </summary>
        public void StartBackGroundMusic()
        {
            // The instance is created by LoadConstantAudioFiles, so that method must run first.
            backgroundMusicInstance.Play();
        }

        /// <summary>
        /// Begins playing a fall audio
        /// </summary>
        public void AddFallSound(int key)
        {
            // Both conditions must hold: more than 300 Update calls since the last fall sound, and
            // this slot not already playing. For example, once a sound starts and the count resets
            // to 0, the next one needs 301 more Update calls, whatever its key. A blocked request
            // is dropped, not queued.
            if (fallCount > 300 && fallEffectStorage[key].State == SoundState.Stopped)
            {
                fallEffectStorage[key].Play();
                // The count resets only when a sound actually starts, so rejected requests do not
                // lengthen the wait.
                fallCount = 0;
            }
        }

        /// <summary>
        /// Begins playing a combat audio
        /// </summary>
        public void AddCharacterFightSound(int key)
        {
            // This is the same gate as AddFallSound but with its own counter, so combat and fall
            // sounds are throttled independently of each other.
            if (combatCount > 300 && combatEffectStorage[key].State == SoundState.Stopped)
            {
                combatEffectStorage[key].Play();
                combatCount = 0;
            }
        }

        /// <summary>
        /// Advances the counters that limit how often combat and fall audio can play
        /// </summary>
        public void Update()
        {
            // The 300 threshold counts calls to this method, not elapsed time, so the gap between
            // sounds depends on how often the caller invokes Update. If Update is never called,
            // combat and fall sounds never play.
            combatCount++;
            fallCount++;
        }

        /// <summary>
        /// The request is ignored unless the instance is Stopped, so a sound that is paused or
        /// still playing is not restarted.
        /// </summary>
        public void PlayStaticSound(SoundEffectInstance effect)
        {
            if (effect.State == SoundState.Stopped)
              effect.Play();
        }

        /// <summary>
        /// Begins playing a spell audio
        /// </summary>
        public void AddSpellSoundSound(int spellCode)
        {
            // Skips instances already released by UnloadAudio, which allows late calls during
            // teardown. The trap and projectile paths check this too.
            if (spellAudioList[spellCode].IsDisposed)
                return;

            // A spell sound that is still playing is not restarted; the new request is simply
            // lost.
            if (spellAudioList[spellCode].State == SoundState.Stopped)
               spellAudioList[spellCode].Play();
        }

        /// <summary>
        /// Begins playing a trap audio
        /// </summary>
        public void AddTrapSoundSound(int trapCode)
        {
            if (trapAudioList[trapCode].IsDisposed)
                return;

            // Trap codes must be 0 or 1, the only two slots in the array.
            if (trapAudioList[trapCode].State == SoundState.Stopped)
               trapAudioList[trapCode].Play();
        }

        /// <summary>
        /// Begins playing a projectile audio
        /// </summary>
        public void AddProjectileSoundSound(int projectileCode)
        {
            // Code 10 is sent to slot 2, the sound passed as the fire parameter. Both codes then
            // share one instance and cannot sound at the same time. Codes other than 0 to 7 and 10
            // fall outside the array.
            if (projectileCode == 10)
                projectileCode = 2;

            if (projectileAudioList[projectileCode].IsDisposed)
                return;

            if(projectileAudioList[projectileCode].State == SoundState.Stopped)
               projectileAudioList[projectileCode].Play();
        }
    }
}

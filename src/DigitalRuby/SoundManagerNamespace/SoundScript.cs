/*
 * Holds two inspector-filled arrays of audio sources, one for effects and one for music, and
 * offers public methods to play, stop, pause, resume and mute them. Awake stores the component in
 * the static Instance and keeps its object alive across scene loads, so other scripts, such as the
 * player's swipe handling, reach it through Instance. Each public underscored method forwards to a
 * private method for the same action, and the index picks which source in the array is used.
 */
using UnityEngine;


namespace DigitalRuby.SoundManagerNamespace
{
    public class SoundScript : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake, so the last instance to wake replaces any earlier one.
        /// </summary>
        public static SoundScript Instance { get; set; } 
        public AudioSource[] SoundAudioSources;
        public AudioSource[] MusicAudioSources;

            private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

        void PlaySound(int index)
        {
            // Plays the source's own assigned clip through the managed one-shot extension; an
            // index outside the array throws.
            SoundAudioSources[index].PlayOneShotSoundManaged(SoundAudioSources[index].clip);
        }

        void PlayMusic(int index)
        {
            MusicAudioSources[index].PlayLoopingMusicManaged(1.0f, 1.0f,true);
           
        }

        void StopMusic(int index)
        {
            MusicAudioSources[index].Stop();
        }

        void PauseMusic(int index)
        {
            MusicAudioSources[index].Pause();
        }

        void ResumeMusic(int index)
        {
            MusicAudioSources[index].UnPause();
        }


        void MuteMusic()
            {

           for (int i=0;i<MusicAudioSources.Length;i++)
                {
                    MusicAudioSources[i].mute = true;
                }
            }

            /// <summary>
            /// Only unmutes every music source; volume levels are left as they are.
            /// </summary>
            void VolumeMusic()
            {
              for (int i = 0; i < MusicAudioSources.Length; i++)
                {
                    MusicAudioSources[i].mute = false;
                }
            }

            void MuteSound()
            {

         for (int i = 0; i < SoundAudioSources.Length; i++)
         {
            SoundAudioSources[i].mute = true;
         }
            }

            void VolumeSound()
            {
       for (int i = 0; i < SoundAudioSources.Length; i++)
       {
           SoundAudioSources[i].mute = false;
         }
            }


           public void Play_S(int index)
           {

             PlaySound(index);

           }

            public void Play_M(int index)
            {

             PlayMusic(index);

            }

            public void Stop_M(int index)
            {

             StopMusic(index);

            }

            public void Pause_M(int index)
            {

             PauseMusic(index);

            }

            public void Resume_M(int index)
            {

             ResumeMusic(index);

            }

            public void Mute_M()
            {
               MuteMusic();
            }


            public void Volume_M()
            {

             VolumeMusic();

            }

            public void Mute_S()
            {
               MuteSound();
            }


            public void Volume_S()
            {

               VolumeSound();

            }

        }

   }

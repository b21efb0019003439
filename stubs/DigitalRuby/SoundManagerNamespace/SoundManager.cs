// Stand-in for the sound manager's AudioSource extensions that SoundScript calls, written from
// their callers: one plays a clip once on the source, the other plays the source's clip looping.
using UnityEngine;

namespace DigitalRuby.SoundManagerNamespace
{
    public static class SoundManager
    {
        public static void PlayOneShotSoundManaged(this AudioSource source, AudioClip clip)
        {
            source.PlayOneShot(clip);
        }

        public static void PlayLoopingMusicManaged(this AudioSource source, float volumeScale, float fadeSeconds, bool persist)
        {
            source.loop = true;
            source.Play();
        }
    }
}

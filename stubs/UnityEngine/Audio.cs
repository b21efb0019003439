// Stand-in for Unity's AudioSource and AudioClip: no sound is made; what a person would hear
// start, stop or fall silent is printed as one line.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Unity's AudioClip has no public constructor, and clips come from assets or
        /// AudioClip.Create; this stub makes one from a name.
        /// </summary>
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        private bool isMute, paused;

        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public bool mute
        {
            get { return isMute; }
            set
            {
                if (isPlaying && value != isMute) Engine.Print(clip.name + (value ? " muted" : " unmuted"));
                isMute = value;
            }
        }

        public void Play()
        {
            isPlaying = true;
            paused = false;
            Engine.Print(clip.name + " plays" + (loop ? " looping" : "") + (mute ? ", muted" : ""));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Engine.Print("sound " + oneShot.name + (mute ? ", muted" : ""));
        }

        public void Stop()
        {
            if (isPlaying || paused) Engine.Print(clip.name + " stops");
            isPlaying = paused = false;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            paused = true;
            Engine.Print(clip.name + " pauses");
        }

        public void UnPause()
        {
            if (!paused) return;
            isPlaying = true;
            paused = false;
            Engine.Print(clip.name + " resumes");
        }
    }
}

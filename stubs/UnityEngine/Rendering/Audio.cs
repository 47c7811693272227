// Stand-in for the Unity engine types UnityEngine.AudioClip and UnityEngine.AudioSource: no
// sound is made; an AudioSource keeps its clip, volume and play position, which advances with
// real time (as in Unity, timeScale does not touch audio) while it plays and stops at the end of
// the clip.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private readonly float clipLength;

        public AudioClip()
        {
        }

        /// <summary>Host: a clip with a name and a length in seconds.</summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            clipLength = length;
        }

        /// <summary>The length in seconds.</summary>
        public float length
        {
            get { return clipLength; }
        }
    }

    public class AudioSource : Behaviour
    {
        private AudioClip currentClip;
        private float currentVolume = 1f;

        private bool playing;
        private bool paused;
        // Position at runningSince (a Time.realtimeSinceStartup), or the fixed position while not
        // running.
        private float position;
        private float runningSince;

        public AudioClip clip
        {
            get { return currentClip; }
            set
            {
                if (!ReferenceEquals(value, currentClip))
                {
                    // Unity stops the source when its clip is changed.
                    playing = false;
                    paused = false;
                    position = 0f;
                }
                currentClip = value;
            }
        }

        /// <summary>Between 0 and 1.</summary>
        public float volume
        {
            get { return currentVolume; }
            set { currentVolume = Mathf.Clamp01(value); }
        }

        /// <summary>The play position in seconds.</summary>
        public float time
        {
            get
            {
                Advance();
                return Running ? Clamp(position + (Time.realtimeSinceStartup - runningSince)) : position;
            }
            set
            {
                Advance();
                position = Clamp(value);
                runningSince = Time.realtimeSinceStartup > runningSince ? Time.realtimeSinceStartup : runningSince;
            }
        }

        public bool isPlaying
        {
            get
            {
                Advance();
                return playing && !paused;
            }
        }

        /// <summary>Plays from the start (or resumes, when paused).</summary>
        public void Play()
        {
            PlayDelayed(0f);
        }

        /// <summary>Plays from the start after delay seconds; isPlaying is true meanwhile.</summary>
        public void PlayDelayed(float delay)
        {
            if (currentClip == null)
            {
                return;
            }
            if (paused && delay <= 0f)
            {
                UnPause();
                return;
            }
            playing = true;
            paused = false;
            position = 0f;
            runningSince = Time.realtimeSinceStartup + (delay > 0f ? delay : 0f);
        }

        public void Pause()
        {
            Advance();
            if (!playing || paused)
            {
                return;
            }
            position = time;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused)
            {
                return;
            }
            paused = false;
            runningSince = Time.realtimeSinceStartup;
        }

        private bool Running
        {
            get { return playing && !paused && Time.realtimeSinceStartup > runningSince; }
        }

        private float Clamp(float t)
        {
            float length = currentClip == null ? 0f : currentClip.length;
            return t < 0f ? 0f : (t > length ? length : t);
        }

        // Ends the clip once its length has played.
        private void Advance()
        {
            if (!playing || paused || currentClip == null)
            {
                return;
            }
            float length = currentClip.length;
            float at = position + (Time.realtimeSinceStartup - runningSince);
            if (Time.realtimeSinceStartup <= runningSince || at < length)
            {
                return;
            }
            playing = false;
            position = 0f;
        }
    }
}

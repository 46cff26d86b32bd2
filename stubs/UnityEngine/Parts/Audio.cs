// Stand-in for Unity's audio (AudioSource, AudioClip) and legacy Animation: they keep play state; nothing is heard or animated.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour { }
}

// Stand-in for Unity's AudioClip and AudioSource: nothing is heard; the source keeps what it plays.
namespace UnityEngine
{
    // The sounds are missing: a clip is a placeholder that has only its name.
    public sealed class AudioClip : Object
    {
        internal AudioClip(string name) { this.name = name; }
        // What Resources.Load<T>(path) finds: a clip named after its file; nothing of other types.
        internal static T Placeholder<T>(string path) where T : Object =>
            typeof(T) == typeof(AudioClip) ? (T)(Object)new AudioClip(path.Substring(path.LastIndexOf('/') + 1)) : null;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        // Not in Unity: the last clip given to PlayOneShot, for tests.
        public AudioClip lastOneShot;

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }
}

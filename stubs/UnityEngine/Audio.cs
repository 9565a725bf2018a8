// Stand-in for Unity's AudioClip and AudioSource: nothing is heard; the source prints what it plays.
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

        public void Play() { isPlaying = clip != null; System.Console.WriteLine("audio: play " + clip?.name); }
        public void Stop() { isPlaying = false; System.Console.WriteLine("audio: stop"); }
        public void PlayOneShot(AudioClip clip) => System.Console.WriteLine("audio: one-shot " + clip.name);
    }
}

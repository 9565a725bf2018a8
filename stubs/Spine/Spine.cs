// Stand-in for the Spine runtime: one animation per track in simulated time. The skeleton data is
// art, so each animation lasts a placeholder 0.3 s and the skeleton has no slots.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public string Name { get; internal set; }
        public const float PlaceholderSeconds = 0.3f;
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public bool Loop { get; internal set; }
        internal float time;
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class AnimationState
    {
        static readonly List<AnimationState> all = new List<AnimationState>();
        internal readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();
        internal UnityEngine.Component owner;
        public float TimeScale = 1f;
        public event TrackEntryDelegate Complete;

        internal AnimationState(UnityEngine.Component owner) { this.owner = owner; all.Add(this); }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            // Any name is taken here; Spine's SetAnimation throws when the skeleton data has no
            // animation of that name.
            var entry = new TrackEntry { Animation = new Animation { Name = animationName }, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        // One frame of every live skeleton: Complete fires when an animation ends, on each pass of a loop.
        internal static void Advance()
        {
            all.RemoveAll(s => s.owner == null);
            foreach (var state in all.ToArray())
                foreach (var entry in new List<TrackEntry>(state.tracks.Values))
                {
                    if (entry.time >= Animation.PlaceholderSeconds && !entry.Loop) continue;
                    entry.time += UnityEngine.Time.deltaTime * state.TimeScale;
                    if (entry.time < Animation.PlaceholderSeconds) continue;
                    if (entry.Loop) entry.time -= Animation.PlaceholderSeconds;
                    state.Complete?.Invoke(entry);
                }
        }
    }

    public class Slot { }

    public class Skeleton
    {
        public Slot FindSlot(string slotName) => null;
        /// <summary>
        /// Both names are ignored here; Spine's SetAttachment throws when the slot or the
        /// attachment is not found.
        /// </summary>
        public void SetAttachment(string slotName, string attachmentName) { }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        AnimationState animationState;
        public AnimationState state => animationState ??= new AnimationState(this);
        public Skeleton skeleton { get; } = new Skeleton();
        public bool loop;
        public string AnimationName => state.tracks.TryGetValue(0, out var e) ? e.Animation.Name : null;
    }
}

/*
 * Holds a set of GameFeature segments and a set of string feature ids, compared as unordered sets.
 * The constructor copies its inputs into hash sets, Merge builds a new union, and Overlaps tests
 * for any shared member. Equals and GetHashCode both ignore order and duplicates, so two profiles
 * with the same members behave as the same dictionary key.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Segmentation.API
{
    public class SegmentationProfile : System.IEquatable<SegmentationProfile>
    {
        public static readonly SegmentationProfile Empty = new SegmentationProfile(System.Array.Empty<GameFeature>(), System.Array.Empty<string>());

        private readonly HashSet<GameFeature> _segments;
        private readonly HashSet<string> _features;

        public SegmentationProfile(IEnumerable<GameFeature> segments, IEnumerable<string> features)
        {
            // Null inputs become empty sets and duplicates collapse, so segments (4, 4) store a
            // single Reminders.
            _segments = new HashSet<GameFeature>(segments ?? System.Array.Empty<GameFeature>());
            _features = new HashSet<string>(features ?? System.Array.Empty<string>());
        }

        public IReadOnlyCollection<GameFeature> Segments => _segments;

        public IReadOnlyCollection<string> Features => _features;

        public bool Contains(GameFeature value) => _segments.Contains(value);
        public bool Contains(string value) => _features.Contains(value);

        public bool Overlaps(SegmentationProfile other)
        {
            if (other == null)
            {
                return false;
            }

            // Null gives false; one shared segment or one shared feature id is enough for true.
            return _segments.Overlaps(other._segments) || _features.Overlaps(other._features);
        }
        public SegmentationProfile Merge(SegmentationProfile other)
        {
            if (other == null)
            {
                return this;
            }

            // Returns a new profile holding the union and leaves both inputs as they were; members
            // found in both drop to one copy.
            return new SegmentationProfile(_segments.Concat(other._segments), _features.Concat(other._features));
        }

        public bool Equals(SegmentationProfile other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
                return true;

            return _segments.SetEquals(other._segments) && _features.SetEquals(other._features);
        }

        public override bool Equals(object obj) => Equals(obj as SegmentationProfile);

        public override int GetHashCode()
        {
            var segmentsHash = 0;
            foreach (var segment in _segments)
                segmentsHash ^= segment.GetHashCode();

            var featuresHash = 0;
            foreach (var feature in _features)
                featuresHash ^= EqualityComparer<string>.Default.GetHashCode(feature);

            // XOR over the elements makes each half independent of order, matching SetEquals. For
            // example, segments {Reminders=4, Tournamania=5} give 4^5=1, and the result is 1*397 ^
            // featuresHash. Empty hashes to 0.
            return (segmentsHash * 397) ^ featuresHash;
        }
    }
}

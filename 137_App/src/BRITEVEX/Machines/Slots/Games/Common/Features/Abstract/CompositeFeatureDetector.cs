// Written from the program's callers (the feature sets of 125 and 126): a detector made of other detectors, which finds the feature when all of them do, or when any does.
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    /// <summary>
    /// Combines child detectors into one verdict. CustomDetect needs any child to detect the
    /// feature when the mode is AnyReturnsTrue, and every child for any other mode. OnInitialize
    /// passes the same context to each child, so the children are initialized along with the
    /// composite.
    /// </summary>
    public class CompositeFeatureDetector : FeatureDetectorBase
    {
        /// <summary>
        /// Kept in the order given. Any and All stop at the first child that settles the result, so
        /// later children may not be asked.
        /// </summary>
        private readonly FeatureDetectorBase[] _detectors;
        private readonly ConditionMode _mode;

        /// <summary>
        /// The params form defaults to AllReturnTrue. For example, new CompositeFeatureDetector(a,
        /// b) detects the feature only when a and b both do.
        /// </summary>
        public CompositeFeatureDetector(params FeatureDetectorBase[] detectors) : this(detectors, ConditionMode.AllReturnTrue) { }

        /// <summary>
        /// The array is stored as passed, not copied, so later changes the caller makes to it show
        /// here.
        /// </summary>
        public CompositeFeatureDetector(FeatureDetectorBase[] detectors, ConditionMode mode)
        {
            _detectors = detectors;
            _mode = mode;
        }

        /// <summary>
        /// The detectors and mode come in the opposite order from the array form, and the arguments
        /// are reordered for it.
        /// </summary>
        public CompositeFeatureDetector(ConditionMode conditionMode, params FeatureDetectorBase[] featureDetectors) : this(featureDetectors, conditionMode) { }

        public CompositeFeatureDetector(FeatureDetectorBase first, ConditionMode mode) : this(new[] { first }, mode) { }

        public CompositeFeatureDetector(FeatureDetectorBase first, FeatureDetectorBase second, ConditionMode mode) : this(new[] { first, second }, mode) { }

        public CompositeFeatureDetector(FeatureDetectorBase first, FeatureDetectorBase second, FeatureDetectorBase third, ConditionMode mode)
            : this(new[] { first, second, third }, mode) { }

        public CompositeFeatureDetector(FeatureDetectorBase first, FeatureDetectorBase second, FeatureDetectorBase third, FeatureDetectorBase fourth, ConditionMode mode)
            : this(new[] { first, second, third, fourth }, mode) { }

        /// <summary>
        /// With an empty array, All gives true and Any gives false. So an empty composite returns
        /// true here in every mode but AnyReturnsTrue.
        /// </summary>
        protected override bool CustomDetect(IResponseFeatureContext featureContext) =>
            _mode == ConditionMode.AnyReturnsTrue
                ? _detectors.Any(d => d.Detect(featureContext))
                : _detectors.All(d => d.Detect(featureContext));

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            foreach (var detector in _detectors)
                detector.Initialize(featureInitializeContext);
        }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.ExpandingWildFeatureSet is used here but not held by this program. Its id is the one its callers find it by (the builder finds its sets by id).

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild
{
    public partial class ExpandingWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.ExpandingWildFeatureId;
        public ExpandingWildFeatureSet() { }
        public virtual bool Combinations { get; set; }
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected override global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        public virtual int ExpandedIconId { get; set; }
        public virtual int ExpandingIconId { get; set; }
        public ExpandingWildFeatureSet(int expandingIconId, int expandedIconId, int reelEngineId)
        {
            ExpandingIconId = expandingIconId;
            ExpandedIconId = expandedIconId;
            ReelEngineId = reelEngineId;
        }
        /// <summary>Machine 443's form (by the names it calls with): the expanding wild icon, the one outside free spins, the replacement
        /// icon, the popup scene of the icon location and whether it animates; stored only.</summary>
        public ExpandingWildFeatureSet(int expandingWildIconId, int expandingWildNotFsIconId, int replacementIcon, string iconLocationPopupName, bool useAnimation)
        {
            ExpandingIconId = expandingWildIconId;
            ExpandingWildNotFsIconId = expandingWildNotFsIconId;
            ReplacementIcon = replacementIcon;
            ResourcePath = iconLocationPopupName;
            UseAnimation = useAnimation;
        }
        public int ExpandingWildNotFsIconId { get; }
        public int ReplacementIcon { get; }
        public bool UseAnimation { get; }
        /// <summary>Machine 490's form: its last flag (named isSoundsEnables) is stored only; nullable only to set this form apart
        /// from the one above (the two differ in that name alone).</summary>
        public ExpandingWildFeatureSet(int expandingIconId, int expandedIconId, int reelEngineId, string resourcePath, bool? isSoundsEnables)
            : this(expandingIconId, expandedIconId, reelEngineId)
        {
            ResourcePath = resourcePath;
            IsSoundsEnabled = isSoundsEnables ?? false;
        }
        public bool IsSoundsEnabled { get; }
        public virtual int ReelEngineId { get; set; }
        public virtual string ResourcePath { get; set; }
    }
}

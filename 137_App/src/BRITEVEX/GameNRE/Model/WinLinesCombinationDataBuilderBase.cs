// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.WinLinesCombinationDataBuilderBase is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class WinLinesCombinationDataBuilderBase : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public WinLinesCombinationDataBuilderBase() { }
        /// <summary>
        /// The three Add methods are virtual with empty bodies, so in this class they leave the
        /// data item and the icons as they are; a subclass that overrides them decides what gets
        /// added.
        /// </summary>
        public virtual void AddAdditionalIconsBatches(global::ReelsEngine.BaseGame.AnimationLinesDataItem animationLinesDataItem, global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> icons, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) { }
        public virtual void AddIconsAnimations(global::ReelsEngine.BaseGame.AnimationLinesDataItem dataItem, global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> icons, dynamic arg2) { }
        public virtual void AddIconsFrames(global::ReelsEngine.BaseGame.AnimationLinesDataItem withoutLineDataItem, global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> icons, dynamic arg2, bool arg3) { }
        /// <summary>
        /// Takes the per-line data items and the single all-lines item; this version returns null.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto BuildWinLineDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext, global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.AnimationLinesDataItem> onlyLinesAnimationDataItems, global::ReelsEngine.BaseGame.AnimationLinesDataItem allLinesAnimationDataItem) => default;
        /// <summary>
        /// Both overrides of the feature base return null here. The model DTO built by the first
        /// override is the value the second one receives.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => default;
        /// <summary>
        /// excludedLineIndex is the index of a line to leave out; this version returns null
        /// whatever it is given.
        /// </summary>
        public virtual global::ReelsEngine.BaseGame.AnimationLinesDataItem GetAnimationLinesDataItem(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> icons, int excludedLineIndex) => default;
        /// <summary>
        /// Returns false for every line here, so no line counts as special unless a subclass
        /// overrides this.
        /// </summary>
        public virtual bool IsSpecialLine(global::BRITEVEX.Machines.Networking.Infos.CombinationInfo winLine) => default;
        /// <summary>
        /// LineModel is dynamic, so members used on it are bound only at run time.
        /// </summary>
        public virtual dynamic LineModel { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParams { get; set; }
        /// <summary>
        /// Neither constructor body sets anything, so LineModel and SlotParams keep their defaults
        /// until they are assigned.
        /// </summary>
        public WinLinesCombinationDataBuilderBase(global::BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract.IIconsProvider iconsOnGeneralWin) { }
    }
}
